using UnityEngine;

/// <summary>
/// Opens the ProfileWindow as a window on UIManager's stack; Escape closes it while on top.
/// </summary>
public class AchievementsUI : MonoBehaviour
{
    public static AchievementsUI Instance;

    public ProfileWindow profileWindow;

    private Canvas canvas;

    void Awake()
    {
        Instance = this;
        canvas = profileWindow.GetComponent<Canvas>();
        profileWindow.gameObject.SetActive(false);
    }

    void Update()
    {
        if (profileWindow.gameObject.activeSelf && UIManager.isTopWindow(canvas) && Input.GetKeyDown(KeyCode.Escape))
        {
            Close();
        }
    }

    public void ShowProfileWindow()
    {
        UIManager.SetToFront(canvas);
        profileWindow.gameObject.SetActive(true);
        profileWindow.Setup();
    }

    public void Close()
    {
        profileWindow.gameObject.SetActive(false);
        UIManager.Remove(canvas);
    }
}
