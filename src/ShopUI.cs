/*
 * Runs the shop window as a lazily found singleton. Show brings its canvas to the front, switches
 * to MAIN, which rebuilds the item buttons, and pauses the app. Close removes the canvas and hides
 * the main window. BuyItem hands the purchase to Shop; on success it plays a sound, rebuilds the
 * list with the new gold amount and shows a notification.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour {	
	private const string PREFAB_NAME = "ShopUI";	

	public RectTransform              mainWindow;
	public RectTransform              itemsContainer;
	public ShopItemButton             shopItemButtonPrefab;
	public AudioClip                  success;
	public AudioClip                  error;
	public Text                       currentGold;


	private static ShopUI _instance;
	public static ShopUI Instance{
		get{			
			// Unity's overloaded null check also treats a destroyed instance as null, so the
			// lookup runs again. It first reuses a ShopUI already in the scene, and only if none
			// exists does it instantiate the prefab from Resources.
			if (_instance == null) {
				ShopUI _tmpInstance = FindObjectOfType<ShopUI>();				
				if (_tmpInstance != null)
					_instance = _tmpInstance;
				else{  
					_tmpInstance = Resources.Load<ShopUI>(PREFAB_NAME);  
					_instance = Instantiate(_tmpInstance);
				}
			}				
		return _instance;
		}
	}

	public ShopUIState state;
	private Canvas canvas;
	void Awake(){	
		// The cached canvas is what Show, Close and Update pass to UIManager, so the same
		// GameObject must carry a Canvas.
		canvas = GetComponent<Canvas>();
	}

	// Use this for initialization
	void Start () {
	}

	public void Show(){
		UIManager.SetToFront(canvas);
		ChangeState(ShopUIState.MAIN);
		AppInfo.Instance.Pause = true;
	}

	public void Close(){
		UIManager.Remove(canvas);
		ChangeState(ShopUIState.NOVIS);
	}

	public void BuyItem(ShopItem item)
	{
		Shop.Instance.BuyItem(item, (_item) => {

			SoundPlayer.Instance.Play (success);
			UpdateShopUI ();									
			UINotificationParameters unpUp = new UINotificationParameters (new Vector2 (400, 100),
				UINotificationParameters.NotificationAchor.TOP, 
				UINotificationParameters.AnimationType.FROMTOP);

			// The text joins the localized purchase message and the localized item name on two
			// lines.
			UINotification.ShowNotification (item.icon, XLocalization.Get ("The item was bought") + "\n" + XLocalization.Get(_item.name), 0f, true, null, unpUp);
		}, 
			() => {
			// Failure
			SoundPlayer.Instance.Play (error);
		});	

	}

	private void UpdateShopUI(){
		currentGold.text = AchievementsManager.CurrentGold.ToString ();
		// The old buttons are collected before new ones are created, so only the previous set is
		// destroyed.
		ShopItemButton[] children = itemsContainer.GetComponentsInChildren<ShopItemButton> ();

		if (children.Length > 0) {
			for (int i = 0; i < children.Length; i++) {
				Destroy (children [i].gameObject);
			}
		}


		if (Shop.Instance.items.Count > 0) {
			for (int i = 0; i < Shop.Instance.items.Count; i++) {
				ShopItem s_item = Shop.Instance.items [i];
				if (CheckUseItem (s_item)) {
					ShopItemButton button = Instantiate (shopItemButtonPrefab);
					// The button is reparented, then its scale is reset so the container's scale
					// does not distort it.
					button.transform.SetParent (itemsContainer);
					button.transform.localScale = Vector3.one;
					button.Setup (s_item);
				}
			}
		}

	}

	void Update(){
		if (UIManager.isTopWindow (canvas)) {
			// Escape closes the shop only while its canvas is the top window, so an overlay above
			// it handles the key first.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Close ();	
			}
		}		
	}

	private void ChangeState (ShopUIState state){		
		this.state = state;
		mainWindow.gameObject.SetActive (state == ShopUIState.MAIN);

		switch (state){					
		case ShopUIState.NOVIS:
			break;
		case ShopUIState.MAIN:
			UpdateShopUI ();
			break;
		}
	}

	/// <summary>
	/// An item is listed only if its payment type is switched on in Shop. NONE and any unlisted
	/// type are hidden.
	/// </summary>
	private bool CheckUseItem(ShopItem item){
		if (item.paymentType == ShopItemPaymentType.NONE)
			return false;

		if (item.paymentType == ShopItemPaymentType.GOLD)
			return Shop.Instance.useGold;

		if (item.paymentType == ShopItemPaymentType.INAPP)
			return Shop.Instance.useInApps;

		if (item.paymentType == ShopItemPaymentType.SHARING)
			return Shop.Instance.useSharing;

		if (item.paymentType == ShopItemPaymentType.VIDEOADS)
			return Shop.Instance.useAds;

		return false;
	}

	public enum ShopUIState{
		NOVIS,
		MAIN,
	}
}
