/*
 * Fills one achievement row: the localized name, a "progress / goal" text and, where present, a
 * fill bar and a done mark.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One achievement row in the ProfileWindow.
/// </summary>
public class AchievementPanel : MonoBehaviour
{
    public Text nameText;
    public Text progressText;
    public Image progressBar;
    public GameObject doneMark;

    public void Setup(Achievement ach)
    {
        nameText.text = XLocalization.Get(ach.name);
        progressText.text = ach.Progress + " / " + ach.goal;
        if (progressBar != null)
            progressBar.fillAmount = Mathf.Clamp01(ach.Progress / (float)ach.goal);
        if (doneMark != null)
            doneMark.SetActive(ach.Done);
    }
}
