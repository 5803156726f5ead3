/*
 * Shows the chosen monster's stats in the lab preview and animates its first two frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MonsterPreview : MonoBehaviour {
  public Image icon;
  public Text klass, speed, weight, dna;
  MonsterInfo monsterInfo;

  bool isSelected {
    get { return Laboratory.monstersToPlay.Contains (monsterInfo); }
  }

  void OnEnable () {
    icon.GetComponent<ImageAnimator> ().Play ("Idle");
  }

  public void Setup (MonsterInfo info) {
    monsterInfo = info;
    klass.text = info.type.ToString ();
    speed.text = info.moveSpeed.ToString ();
    weight.text = info.weight.ToString ();
    dna.text = info.DNACost.ToString ();
    // Overwrites the preview's first animation in place, so info.anim needs at least two frames.
    icon.GetComponent<ImageAnimator> ().animations[0].frames[0] = info.anim[0];
    icon.GetComponent<ImageAnimator> ().animations[0].frames[1] = info.anim[1];
  }

}
