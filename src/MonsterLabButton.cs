/*
 * One button in the lab grid. Setup loads its monster by id and shows the icon, a locked or
 * buy-needed sprite, and a roster marker; clicks go to the lab's SelectMonster.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MonsterLabButton : MonoBehaviour, IPointerClickHandler {
  public int id;
  public MonsterInfo monsterInfo;
  public Image monsterIcon;
  public Image selectImage;
  public Sprite lockedSprite;
  public Sprite needBuySprite;

  #region IPointerClickHandler implementation

  bool isSelected {
    get { return Laboratory.monstersToPlay.Exists (x => x.id == monsterInfo.id); }
  }

  public void Setup () {
    monsterInfo = MonsterManager.Instance.GetMonsterByID (id);
    monsterIcon.sprite = monsterInfo.icon;
    selectImage.gameObject.SetActive (isSelected);
    // The locked sprite takes precedence over the unbought sprite.
    if (!monsterInfo.unlocked)
      monsterIcon.sprite = lockedSprite;
    else if (!monsterInfo.hasBough)
      monsterIcon.sprite = needBuySprite;
  }


  public void OnPointerClick (PointerEventData eventData) {
    Laboratory.Instance.SelectMonster (monsterInfo, this);
  }

  #endregion
}
