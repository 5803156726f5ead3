/*
 * A clickable monster slot: Setup fills its icon, DNA-cost label and id, and a click passes that
 * id and this object's Button to the monster selector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MonsterButton : MonoBehaviour, IPointerClickHandler {

	public Image icon;
    public Image overlayImage;
    public Text dnaCost;
    public int id;
    public MonsterInfo info;
    public float spawnTimer;

    /// <summary>
    /// Must run before any click, because the click reports the id stored here.
    /// </summary>
    public void Setup(MonsterInfo m, int id) {
        icon.sprite = m.icon;
        this.id = id;
        this.info = m;
        dnaCost.text = m.DNACost.ToString();
    }

	// Update is called once per frame
	void Update () {
		
	}

    public void OnPointerClick(PointerEventData eventData) {
        MonsterSelector.Instance.SelectMonster(id, GetComponent<Button>());
    }
}
