using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MonsterSelector : MonoBehaviour
{
    public static MonsterSelector Instance;

	public MonsterInfo currentMonster;
	public Button buttonPrefab;
	public Transform container;

	public  List<Button> buttons;
	public Color selectColor;
	public Color unselectColor;

    void Awake() {
		Instance = this;
    }

	void Start () {
		if (Laboratory.monstersToPlay.Count > 0) {
			for (int i = 0; i < Laboratory.monstersToPlay.Count; i++) {
				Button b =  Instantiate(buttonPrefab);
				b.transform.SetParent(container);
				// SetParent keeps the world transform, so scale and position are reset to the
				// panel's local space.
				b.transform.localScale = Vector3.one;
				b.GetComponent<RectTransform>().localPosition = Vector3.zero;
				b.GetComponent<MonsterButton >().Setup (Laboratory.monstersToPlay [i],i);
				buttons.Add (b);
			}
		}
		// Makes the first creature current; needs at least one button.
		SelectMonster (0, buttons[0]);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameController.Instance.state != GameController.GameState.Game)return;
	}

	/// <summary>
	/// index is a position in monstersToPlay, in button order; button gets the highlight after all buttons are reset.
	/// </summary>
	public void SelectMonster(int index,Button button){
		for (int i = 0; i < buttons.Count; i++) {
			buttons [i].GetComponent<Image> ().color = unselectColor;
		}
		currentMonster = Laboratory.monstersToPlay [index];
		button.GetComponent<Image>().color = selectColor;
	}
}
