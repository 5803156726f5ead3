/*
 * Every frame, copies two laborants' substance levels, the first laborant's DNA and the game's
 * fusion progress into the fill amounts of four UI bars.
 */
using UnityEngine;
using UnityEngine.UI;



public class GameUI : MonoBehaviour {

	public Image DNABar;
    public Image FusionBar;

    public Image substanceBar1;
    public Image substanceBar2;
    public Laborant lab1;
    public Laborant lab2;

	// Use this for initialization
	void Start () {
		// Sizes LeanTween for up to 800 simultaneous tweens before any run.
		LeanTween.init (800);
	}
	
	// Update is called once per frame
	void Update () {
        substanceBar1.fillAmount = (float)lab1.currentSubstance / lab1.maxSubstance;
        substanceBar2.fillAmount = (float)lab2.currentSubstance / lab2.maxSubstance;

        DNABar.fillAmount = (float)lab1.currentDNA / lab1.maxDNA;

        FusionBar.fillAmount = (float)GameController.Instance.currentFusion / GameController.Instance.maxFusion;
    }
}
