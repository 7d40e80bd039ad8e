/*
 * Runs the UI for one play session: vehicle selection, coin shop, free cash, discount, pause,
 * level complete, rate and share popups, plus the air time readout and the gas bar. Every button
 * routes through OnButtonClick, which switches on the shared StaticVariables.mGameState, so one
 * button name can act differently on each page. Show and close coroutines set the state to None
 * while popups animate, which mutes clicks until a page takes over. Purchases, ads and shares go
 * through ExternalInterfaceHandler, and OnInAppReturn receives the results that unlock vehicles or
 * add coins. Unlocks are stored as one character per vehicle in
 * StaticVariables.strUnlockedVehicles, where "1" means unlocked and the index is the car number
 * minus one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InGameUIHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, set again in OnEnable if it is null, and cleared in OnDisable, so other
	/// scripts can reach the handler only while this object is enabled.
	/// </summary>
	public static InGameUIHandler Instance;
	/// <summary>
	/// Each time the object is enabled, this material's main texture is set to a random entry from
	/// _textures.
	/// </summary>
	public Material _mat;
	public Texture[] _textures;

	/// <summary>
	/// Holds the page that opened the shop. Only VehicleSelection is ever recorded, so Back in the
	/// shop reopens vehicle selection only when the shop was opened from there.
	/// </summary>
	eGameState mPrevState;

	[Header ("STORE BUTTONS:")]
	public GameObject btn_UnlockVehicles_VS;
	public GameObject btn_UnlockVehicles_LC;

	[Header ("FADE ::")]
	public Image _img;

	[Header ("PAGES ::")]
	public GameObject obj_Rate;
	public GameObject obj_Share;
	public GameObject obj_VS;
	public GameObject obj_Shop;
	public GameObject obj_CC;
	public GameObject obj_InGame;
	public GameObject obj_FreeCash;
	public GameObject obj_CoinShop;
	public GameObject obj_Free500;
	public GameObject obj_Pause;
	public GameObject obj_LC;
	public GameObject obj_Discount;

	[Header ("SOCIAL BUTTONS:")]
	public GameObject btn_Rate;
	public GameObject btn_FC_FB;
	public GameObject btn_FC_INSTA;
	public GameObject btn_FC_TWEET;
	public GameObject btn_FC_YOUTUBE;
	public GameObject obj_PlusButton;
	public Text txt_Rewards;
	/// <summary>
	/// Coins granted for the last finished run. ShowLCPage sets it, and on2XSuccess grants the same
	/// amount a second time.
	/// </summary>
	int rewards;
	public Text txt_AirTimeLC;

	public GameObject _2XButton;
	public GameObject obj_bestScore;

	[HideInInspector]
	public float WantedDelay;
	[HideInInspector]
	public bool GasStationDelayOn;

	[Header ("VC:")]
	public GameObject obj_Locked;
	public GameObject obj_Unlocked;
	public GameObject obj_BuyBtn;
	public GameObject obj_ShareUnlockBtn;
	public GameObject obj_VideoUnlockBtn;
	GameObject obj_SelectedVehicle;
	public CameraSmoothFollow _camScript;
	public Text txt_BuyVal;
	public Text txt_VideoVal;
	public GameObject _Player;

	/// <summary>
	/// Static, so it survives scene reloads. Start increments it on every load, and
	/// CheckForDiscount opens the discount page when it reaches a multiple of 3.
	/// </summary>
	public static int discountpagecount;

	public Text txt_Rate;
	public Text txt_Share;
	public Text txt_AirTimeVal;
	public GameObject Airtime_val;
	/// <summary>
	/// The last value passed to UpdateAirTime. ShowLCPage turns it into the coin reward.
	/// </summary>
	float i_AirtimeVal;

	/// <summary>
	/// One-based car number from the last car trigger entered. It stays -1 until a trigger fires,
	/// and the unlock code subtracts one to get the index.
	/// </summary>
	int selectedCarNo = -1;

	/// <summary>
	/// Current alpha of the fade image. It starts at 1, so the FadeOut in Awake runs from opaque to
	/// transparent.
	/// </summary>
	float alphaVal = 1;
	public Image _GasImg;

	void Awake ()
	{
		Instance = this;
		// With the state at None, every click is ignored until the vehicle selection popup's entry
		// animation moves the state on.
		StaticVariables.mGameState = eGameState.None;
		FadeOut ();
	}

	void OnEnable ()
	{
		if (Instance == null) {
			Instance = this;
		}
     
		// Applies the stored sound setting as the global listener volume for this scene.
		AudioListener.volume = StaticVariables.iSoundStatus;
		// The int overload of Random.Range excludes its upper bound, so the index falls between 0
		// and Length - 1.
		int rand = Random.Range(0, _textures.Length);
		_mat.mainTexture = _textures [rand];
	}

	void OnDisable ()
	{
		if (Instance) {
			Instance = null;
		}
	}

	void Start ()
	{
		SetUnlockButtonVisibility ();
		SetSocialButtonVisibility ();
		StartCoroutine (ShowVehicleSelectionPage ());
		// Runs 2.25 s later, after the vehicle selection popup has started opening. The counter is
		// incremented first, so this load is included in the check.
		Invoke ("CheckForDiscount", 2.25f);
		discountpagecount++;
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound (eBGSoundSource.GamePlay);
			// The gameplay track is selected and then stopped at once, so the background stays
			// silent from here on.
			SoundsHandler.Instance._BGSoundsource.Stop ();
		}

	}

	/// <summary>
	/// Any click made while the state is None, or in a state with no case, only plays the button
	/// sound. This blocks double taps while pages are switching.
	/// </summary>
	public void OnButtonClick (string _btnName)
	{
		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.Button);
		}

		Debug.Log ("::" + _btnName);
		switch (StaticVariables.mGameState) {
		case eGameState.VehicleSelection:
			if (_btnName.Equals ("Play")) {
				// Setting the state to None right away means a second Play tap during the 0.5 s
				// before OnPlayClick runs does nothing.
				StaticVariables.mGameState = eGameState.None;
				Invoke ("OnPlayClick", 0.5f);
			} else if (_btnName.Equals ("CoinShop")) {
				mPrevState = eGameState.VehicleSelection;
				StaticVariables.mGameState = eGameState.None;
				// The shop starts opening at 0.03 s, and vehicle selection is hidden at 0.05 s, so
				// the two pages overlap briefly.
				StartCoroutine (CloseVehicleSelectionPage (0.05f));
				StartCoroutine (ShowShopPage (0.03f));

			} else if (_btnName.Equals ("Free500")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName.Equals ("MoreGames")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName.Equals ("FreeCash")) {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseVehicleSelectionPage (0.05f));
				StartCoroutine (ShowFreeCashPage (0.03f));

			} else if (_btnName.Equals ("Buy")) {
				OnBuyClick ();
			} else if (_btnName.Equals ("VideoUnlock")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CharacterUnlockVideoAds, OnInAppReturn);
			} else if (_btnName.Equals ("ShareUnlock")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare, OnInAppReturn);
			} else if (_btnName.Equals ("UnlockVehicles")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllUpgrades, OnInAppReturn);
			} else if (_btnName.Equals ("Menu")) {
				// The target scene name is set before the loading scene opens. Retry and
				// LoadNextScene leave str_SceneToLoad at whatever value it already holds.
				StaticVariables.str_SceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");
			}
			break;

		case eGameState.FreeCash:
			if (_btnName.Equals ("Free500")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName.Equals ("MoreGames")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName.Equals ("Back")) {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseFreeCashPage (0.1f));
				StartCoroutine (ShowVehicleSelectionPage (0.02f));

			} else if (_btnName.Equals ("FreeCashLike")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_FB, null);
				// One second later the social buttons are checked again, so a button is hidden
				// once its action is reported done.
				Invoke ("SetSocialButtonVisibility", 1);
			} else if (_btnName.Equals ("FreeCashInsta")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_Insta, null);
				Invoke ("SetSocialButtonVisibility", 1);
			} else if (_btnName.Equals ("FreeCashTweet")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_twitter, null);
				Invoke ("SetSocialButtonVisibility", 1);
			} else if (_btnName.Equals ("FreeCashYoutube")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FreeCash_Youtube, null);
				Invoke ("SetSocialButtonVisibility", 1);
			} else if (_btnName.Equals ("FreeCashVideo")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShopVideoAds, OnInAppReturn);
			}
			break;
		case eGameState.Discount:

			if (_btnName.Equals ("BuyDiscount")) {
				// The discount page closes right away. It does not wait for the purchase callback.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Discount, OnInAppReturn);
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseDiscountPage (0.1f));
				StartCoroutine (ShowVehicleSelectionPage (0.02f));
			} else if (_btnName.Equals ("Back")) {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseDiscountPage (0.1f));
				StartCoroutine (ShowVehicleSelectionPage (0.02f));
			}
			break;
		case eGameState.Shop:
			if (_btnName.Equals ("Buy1")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack1, OnInAppReturn);
			} else if (_btnName.Equals ("Buy2")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack2, OnInAppReturn);
			} else if (_btnName.Equals ("Buy3")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack3, OnInAppReturn);
			} else if (_btnName.Equals ("Buy4")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack4, OnInAppReturn);
			} else if (_btnName.Equals ("Buy5")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinPack5, OnInAppReturn);
			} else if (_btnName.Equals ("FreeVideo")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.ShopVideoAds, OnInAppReturn);
			} else if (_btnName.Equals ("Free500")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName.Equals ("MoreGames")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName.Equals ("Back")) {
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (CloseShopPage (0.1f));
				// If the shop was opened from anywhere else, the shop closes and no other page is
				// shown.
				if (mPrevState == eGameState.VehicleSelection) {
					StartCoroutine (ShowVehicleSelectionPage (0.1f));
				}
			}
			break;

		case eGameState.GamePlay:
			if (_btnName.Equals ("Pause")) {
				// ShowPausePage sets the Pause state after a zero-length wait, which is at least
				// one frame later.
				StaticVariables.mGameState = eGameState.None;
				StartCoroutine (ShowPausePage ());
			} else if (_btnName.Equals ("Camera")) {
				_camScript.OnCameraButtonChnageCameraPoint ();
			}
			break;
		case eGameState.Pause:
			if (_btnName.Equals ("Resume")) {
				ClosePausePage ();
			} else if (_btnName.Equals ("Menu")) {
				// Pause set the time scale to 0. It must go back to 1 here, or the next scene
				// starts frozen.
				Time.timeScale = 1;
				StaticVariables.str_SceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName.Equals ("Retry")) {
				Time.timeScale = 1;
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName.Equals ("MoreGames")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			}
			break;
		case eGameState.LevelWin:
			if (_btnName.Equals ("Menu")) {
				StaticVariables.str_SceneToLoad = "MenuScene";
				SceneManager.LoadScene ("LoadingScene");
			} else if (_btnName.Equals ("Play")) {
				OnNextClick ();
			} else if (_btnName.Equals ("MoreGames")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.MoreGames, null);
			} else if (_btnName.Equals ("WhatsAppShare")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.WhatsAppShare, null);
			} else if (_btnName.Equals ("FBShare")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare, null);
			} else if (_btnName.Equals ("Free500")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if (_btnName.Equals ("UnlockVehicles")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.UnlockAllUpgrades, OnInAppReturn);
			} else if (_btnName.Equals ("2X")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.RewardVideoAds, OnInAppReturn);
			}
			break;
		case eGameState.Rate:
			if (_btnName.Equals ("RateNow")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.Rate, null);
				// The scene loads one second later whether the player chose Rate or Later.
				Invoke ("LoadNextScene", 1);
			} else if (_btnName.Equals ("RateLater")) {
				Invoke ("LoadNextScene", 1);
			}
			break;
		case eGameState.Share:
			if (_btnName.Equals ("ShareNow")) {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame (eBUTTON_CALL_STATE.FBShare, null);
				Invoke ("LoadNextScene", 1);
			} else if (_btnName.Equals ("ShareLater")) {
				Invoke ("LoadNextScene", 1);
			}
			break;
		}
	}

	/// <summary>
	/// Callback for the external calls that pass it. Only the four states below do anything here,
	/// so coin packs, Discount and UnlockAllUpgrades change nothing in this method.
	/// </summary>
	public void OnInAppReturn (eBUTTON_CALL_STATE mState)
	{
		switch (mState) {

		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			OnVideoSuccess ();
			break;
		case eBUTTON_CALL_STATE.FBShare:
			// A share unlocks only car 2. The level complete FBShare button passes a null
			// callback, so sharing from that page unlocks nothing.
			OnShareSuccess ();
			break;
		case eBUTTON_CALL_STATE.RewardVideoAds:
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Rewards Doubled Successfully..!!");
			on2XSuccess ();
			break;

		case eBUTTON_CALL_STATE.ShopVideoAds:
			// A shop video adds the fixed _WatchVideoShop amount straight to the coin total.
			StaticVariables.iTotalCoins += StaticVariables._WatchVideoShop;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations!" + StaticVariables._WatchVideoShop + " Coins Added Successfully..!!");
			break;
		}
	}

	/// <summary>
	/// The unlock string is compared with the reference string, and a match means every vehicle is
	/// unlocked. The buttons are only ever hidden here, never shown again, and the achievement
	/// check runs on every call.
	/// </summary>
	public void SetUnlockButtonVisibility ()
	{
		bool allUnlocked = false;

		if (StaticVariables.strUnlockedVehicles == StaticVariables.strUnlockedVehiclesRef) {
			allUnlocked = true;
		}

		if (allUnlocked) {
			btn_UnlockVehicles_VS.SetActive (false);
			btn_UnlockVehicles_LC.SetActive (false);
		}

		AchievementHandler.Instance.AchUnlock ();
	}

	public void FadeIn ()
	{
		// The tween starts from the current alpha, so an interrupted fade carries on from where it
		// stopped. OnValueChange is called by name on each update over 0.25 s.
		iTween.ValueTo (gameObject, iTween.Hash ("from", alphaVal, "to", 1f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "OnValueChange", "onupdatetarget", gameObject));
	}

	public void FadeOut ()
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", alphaVal, "to", 0f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "OnValueChange", "onupdatetarget", gameObject));
	}

	public void OnValueChange (float valChange)
	{
		alphaVal = valChange;
		// Only the alpha changes. The image keeps its RGB values.
		_img.color = new Color (_img.color.r, _img.color.g, _img.color.b, alphaVal);
	}

	/// <summary>
	/// A button is only hidden once ExternalInterfaceHandler reports its action done. Otherwise it
	/// keeps the visibility it already has.
	/// </summary>
	void SetSocialButtonVisibility () {
		if (ExternalInterfaceHandler.Instance.getSocialButtonStatus (eBUTTON_CALL_STATE.FreeCash_FB)) {
			btn_FC_FB.SetActive (false);
		}

		if (ExternalInterfaceHandler.Instance.getSocialButtonStatus (eBUTTON_CALL_STATE.FreeCash_Insta)) {
			btn_FC_INSTA.SetActive (false);
		}

		if (ExternalInterfaceHandler.Instance.getSocialButtonStatus (eBUTTON_CALL_STATE.FreeCash_twitter)) {
			btn_FC_TWEET.SetActive (false);
		}

		if (ExternalInterfaceHandler.Instance.getSocialButtonStatus (eBUTTON_CALL_STATE.FreeCash_Youtube)) {
			btn_FC_YOUTUBE.SetActive (false);
		}
	}

	void SetPlusButtonState (bool Visibility) {
		obj_PlusButton.SetActive (Visibility);
		// The same flag also toggles ButtonClickAnimation on the plus button's parent, so that
		// parent must carry this component.
		obj_PlusButton.transform.parent.GetComponent <ButtonClickAnimation> ().enabled = Visibility;
	}

	IEnumerator ShowShopPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		// The state stays None here. The only place eGameState.Shop is used besides the click
		// switch is the argument passed to EntryAnimation below.
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (false);
		obj_Shop.SetActive (true);
		StartCoroutine (obj_Shop.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.Shop));
	}

	IEnumerator CloseShopPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Shop.GetComponent<PopUpAnimationHandler> ().ExitAnimation ());
	}

	IEnumerator ShowPausePage (float delay = 0)
	{
		// This wait uses scaled time, and setting the scale to 0 below stops all Invoke calls and
		// WaitForSeconds waits until ClosePausePage restores it.
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.Pause;
		obj_Pause.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Resuming has no animation. It restores time at once and puts the state straight back to
	/// GamePlay.
	/// </summary>
	void ClosePausePage (float delay = 0)
	{
		Time.timeScale = 1;
		obj_Pause.SetActive (false);
		StaticVariables.mGameState = eGameState.GamePlay;
	}

	/// <summary>
	/// Hides the HUD and opens the level complete popup, waits 0.5 s, then pays out. Example: an
	/// air time of 3.456 s gives CeilToInt(345.6) + 100 = 446 coins, shown as "03.456 sec". The
	/// coins are added at once, and the tween only counts the text up from 0 to 446 over 1.5 s.
	/// </summary>
	public IEnumerator ShowLCPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay + WantedDelay);
		StaticVariables.mGameState = eGameState.None;
		obj_InGame.SetActive (false);
		Airtime_val.SetActive (false);
		obj_LC.SetActive (true);
		obj_CoinShop.SetActive (true);
		obj_Free500.SetActive (true);
		SetPlusButtonState (false);
		StartCoroutine (obj_LC.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.LevelWin));
		yield return new WaitForSeconds (0.5f);
		txt_AirTimeLC.text = "" + i_AirtimeVal.ToString ("00.000") + " sec";
		rewards = Mathf.CeilToInt (i_AirtimeVal * 100) + 100;
		StaticVariables.iTotalCoins += rewards;
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to", rewards, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeRewards", "onupdatetarget", gameObject));
		// Counts finished runs in PlayerPrefs under the key held in StaticVariables.RampsPlayed.
		PlayerPrefs.SetInt (StaticVariables.RampsPlayed, PlayerPrefs.GetInt (StaticVariables.RampsPlayed) + 1);

		if (SoundsHandler.Instance) {
			SoundsHandler.Instance._BGSoundsource.Stop ();
			SoundsHandler.Instance.OnPlayEffect (eEffectSoundSource.LevelComplete);
		}

		// The best score is the coin reward, not the air time. GetInt returns 0 for a missing key,
		// and every reward is at least 100, so the first finished run always sets a new best.
		if (rewards > PlayerPrefs.GetInt ("NEWBEST")) {
			obj_bestScore.SetActive (true);
			PlayerPrefs.SetInt ("NEWBEST", rewards);
			ExternalInterfaceHandler.Instance.OnPGSRelatedCalls (eBUTTON_CALL_STATE.SubmitScore, rewards);
		}
		AchievementHandler.Instance.AchUnlock ();
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.LevelComplete, StaticVariables.iTotalAttempt);
	}

	/// <summary>
	/// Rounds the tweened value up, so the counter ends exactly on the whole reward.
	/// </summary>
	void ChangeRewards (float Val)
	{
		txt_Rewards.text = "" + Mathf.CeilToInt (Val);
	}
	/// <summary>
	/// Adds the reward again and counts the text up from rewards to twice that. For example, 446
	/// counts up to 892. The button is hidden, so the reward can be doubled only once on this
	/// screen.
	/// </summary>
	void on2XSuccess ()
	{
		_2XButton.SetActive (false);
		StaticVariables.iTotalCoins += rewards;
		iTween.ValueTo (gameObject, iTween.Hash ("from", rewards, "to", rewards * 2, "time", 1.5f, "easetype", iTween.EaseType.linear, "onupdate", "ChangeRewards", "onupdatetarget", gameObject));
	}

	/// <summary>
	/// The rate popup takes priority over the share popup. If neither is due, the loading scene
	/// opens at once.
	/// </summary>
	void OnNextClick ()
	{
		if (ExternalInterfaceHandler.Instance.getRateShareStatus (eBUTTON_CALL_STATE.Rate, StaticVariables.iTotalAttempt)) {
			StartCoroutine (ShowRatePage ());
		} else if (ExternalInterfaceHandler.Instance.getRateShareStatus (eBUTTON_CALL_STATE.FBShare, StaticVariables.iTotalAttempt)) {
			StartCoroutine (ShowSharePage ());
		} else {
			LoadNextScene ();
		}
	}

	void LoadNextScene ()
	{
		SceneManager.LoadScene ("LoadingScene");
	}

	IEnumerator ShowVehicleSelectionPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		// The plus button and its animation are turned back on. The shop, free cash, discount and
		// level complete pages turn them off.
		SetPlusButtonState (true);
		obj_VS.SetActive (true);
		obj_CC.SetActive (true);
		StartCoroutine (obj_VS.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.VehicleSelection));
	}

	/// <summary>
	/// Example: on the first launch, FirstTimeOpenDiscount is 0, so the page opens. After that, it
	/// opens when the load counter reaches 3, and the counter resets to 0. Nothing opens if the
	/// remote isneeddiscpopup flag is not 1 or every vehicle is already unlocked. While those
	/// conditions hold, the counter is never reset.
	/// </summary>
	void CheckForDiscount ()
	{
		bool allUnlocked = false;
		if (StaticVariables.strUnlockedVehicles == StaticVariables.strUnlockedVehiclesRef) {
			allUnlocked = true;
		}

		if (AdsManager.Instance.isneeddiscpopup == 1 && !allUnlocked) {
			if (PlayerPrefs.GetInt ("FirstTimeOpenDiscount") == 0) {
				StartCoroutine (ShowDiscountPage ());
				PlayerPrefs.SetInt ("FirstTimeOpenDiscount", 1);
			}
			if (discountpagecount % 3 == 0) {
				StartCoroutine (ShowDiscountPage ());
				discountpagecount = 0;
			}
		}
	}

	IEnumerator CloseVehicleSelectionPage (float delay = 0)
	{
		// The state is cleared before the wait, so clicks are ignored during the delay as well.
		StaticVariables.mGameState = eGameState.None;
		yield return new WaitForSeconds (delay);
		obj_VS.SetActive (false);
		obj_CC.SetActive (false);
	}

	/// <summary>
	/// Refreshes the lock panel for car carNo. carNo is one-based and reads character carNo - 1 of
	/// the unlock string. For a locked car, only one unlock route is shown: video for car 3, share
	/// for car 2, and coins for every other car. This method is called again after each unlock to
	/// redraw the panel.
	/// </summary>
	public void OnTriggerCarEnter (int carNo, GameObject selecVeh)
	{
		selectedCarNo = carNo;
		obj_SelectedVehicle = selecVeh;
		obj_Locked.SetActive (false);
		obj_Unlocked.SetActive (false);
		Debug.Log ("Number " + StaticVariables.strUnlockedVehicles.Length);
		if (StaticVariables.strUnlockedVehicles.Substring (carNo - 1, 1) == "1") {
			obj_Unlocked.SetActive (true);
		} else {
			obj_Locked.SetActive (true);
			obj_BuyBtn.SetActive (false);
			obj_ShareUnlockBtn.SetActive (false);
			obj_VideoUnlockBtn.SetActive (false);
			txt_BuyVal.text = "" + StaticVariables._BuyCost [carNo - 1];
			// The count left is the required number minus the videos seen for this car, which is
			// kept in PlayerPrefs under "videoSeen_" plus the car number. For example, 3 required
			// and 1 seen reads "Watch 2 Videos to Unlock".
			txt_VideoVal.text = "Watch " + (StaticVariables._VideoCount [carNo - 1] - PlayerPrefs.GetInt ("videoSeen_" + selectedCarNo)) + " Videos to Unlock";

			if (carNo == 3) {
				obj_VideoUnlockBtn.SetActive (true);
			} else if (carNo == 2) {
				obj_ShareUnlockBtn.SetActive (true);
			} else {
				obj_BuyBtn.SetActive (true);
			}
		}

		SetUnlockButtonVisibility ();
	}

	/// <summary>
	/// Only the panels are hidden. selectedCarNo and obj_SelectedVehicle keep the last car entered,
	/// and Play and the unlock handlers use that car.
	/// </summary>
	public void OnTriggerCarExit ()
	{
		obj_Locked.SetActive (false);
		obj_Unlocked.SetActive (false);
	}

	void OnPlayClick ()
	{
		// ActivateOriginalCar returns the object that replaces the selection-display vehicle, and
		// everything after this line works on that returned car.
		obj_SelectedVehicle = VehicleManager.Instance.ActivateOriginalCar (obj_SelectedVehicle.GetComponent<VehicleController> ().iVehicleNo);
		StartCoroutine (CloseVehicleSelectionPage ());
		obj_CoinShop.SetActive (false);
		obj_Free500.SetActive (false);

		// A car with no door position goes straight to gameplay. Otherwise the player is placed at
		// the door, and the camera uses view 3 until GamePlay switches it to view 2.
		if (obj_SelectedVehicle.GetComponent<VehicleController> ()._carOpenPos == null) {
			GamePlay ();
		} else {
			_Player.SetActive (true);
			_Player.transform.position = obj_SelectedVehicle.GetComponent <VehicleController> ()._carOpenPos.position;
			_Player.transform.rotation = obj_SelectedVehicle.GetComponent <VehicleController> ()._carOpenPos.rotation;
			_camScript.gameObject.SetActive (true);
			_camScript.UpdateCameraDistanceVal (obj_SelectedVehicle.GetComponent <VehicleController> ()._cameraVal [3]._fDistance);
			_camScript.UpdateCameraHeightVal (obj_SelectedVehicle.GetComponent <VehicleController> ()._cameraVal [3]._fHeight);
			_camScript.ChangeTarget (obj_SelectedVehicle.transform);
			obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR.SetActive (true);
			Invoke ("PlayOpenDoorAnimation", 0.5f);
		}
	}

	/// <summary>
	/// Timeline from this call: the door starts turning to local y 45 at 1 s and takes 1 s, then
	/// closes from 3.5 s. The door sounds play at 0.75 s and 3.85 s, and GamePlay runs at 5 s,
	/// which is 5.5 s after Play.
	/// </summary>
	void PlayOpenDoorAnimation () {
		_Player.GetComponent<Animator> ().SetTrigger ("EntryCar");
		iTween.RotateTo (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR, iTween.Hash ("y", 45, "time", 1, "islocal", true, "delay", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR, iTween.Hash ("y", 0, "time", 1, "islocal", true, "delay", 3.5f));

		if (SoundsHandler.Instance) {
			SoundsHandler.Instance.Invoke ("PlayVehicleOpenDoor", 0.75f);
			SoundsHandler.Instance.Invoke ("PlayVehicleCloseDoor", 3.85f);
		}

		Invoke ("GamePlay", 5);
	}

	void GamePlay ()
	{
		// Setting the GamePlay state here lets Pause and Camera clicks through.
		StaticVariables.mGameState = eGameState.GamePlay;
		ShowInGame ();
		if (_Player) {
			_Player.SetActive (false);
		}

		if (obj_SelectedVehicle != null) {
			obj_SelectedVehicle.GetComponent<RCC_CarControllerV3> ().canControl = true;
		}

		if(obj_SelectedVehicle.GetComponent <VehicleController> ().DummyPlayerInCar){
			obj_SelectedVehicle.GetComponent <VehicleController> ().DummyPlayerInCar.SetActive(true);
		}

		_camScript.gameObject.SetActive (true);
		_camScript.UpdateCameraDistanceVal (obj_SelectedVehicle.GetComponent <VehicleController> ()._cameraVal [2]._fDistance);
		_camScript.UpdateCameraHeightVal (obj_SelectedVehicle.GetComponent <VehicleController> ()._cameraVal [2]._fHeight);
		_camScript.ChangeTarget (obj_SelectedVehicle.transform);
		// The attempt count is raised before the ads call, so the ads handler gets a count that
		// includes this run.
		StaticVariables.iTotalAttempt++;
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls (eADS_STATE.GamePlay, StaticVariables.iTotalAttempt);

		if (obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR != null) {
			obj_SelectedVehicle.GetComponent<VehicleController> ()._carDOOR.SetActive (false);
		}
	}

	/// <summary>
	/// Example: a car costing 5000 with 6000 coins leaves 1000 and sets its character to "1". With
	/// too few coins, the click path opens the coin shop instead, and because the state is still
	/// VehicleSelection, the shop's Back returns here.
	/// </summary>
	void OnBuyClick ()
	{
		if (StaticVariables.iTotalCoins >= StaticVariables._BuyCost [selectedCarNo - 1]) {
			StaticVariables.iTotalCoins -= StaticVariables._BuyCost [selectedCarNo - 1];
			char[] tempChar = StaticVariables.strUnlockedVehicles.ToCharArray ();
			tempChar [selectedCarNo - 1] = '1';
			StaticVariables.strUnlockedVehicles = string.Empty;

			// Rebuilds the string one character at a time. The result is the same as new
			// string(tempChar).
			foreach (char _c in tempChar) {
				StaticVariables.strUnlockedVehicles += _c.ToString ();
			}
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Selected Vehicle Unlocked..!!");
			Debug.Log (":::" + StaticVariables.strUnlockedVehicles);

			OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);

		} else {
			OnButtonClick ("CoinShop");
		}
	}
	/// <summary>
	/// The video count is kept per car, so it survives restarts. The car unlocks once the count
	/// reaches its required total, and the panel is redrawn in either case so the remaining count
	/// updates.
	/// </summary>
	void OnVideoSuccess ()
	{
		int count = PlayerPrefs.GetInt ("videoSeen_" + selectedCarNo) + 1;
		PlayerPrefs.SetInt ("videoSeen_" + selectedCarNo, count);
		if (count >= StaticVariables._VideoCount [selectedCarNo - 1]) {
			char[] tempChar = StaticVariables.strUnlockedVehicles.ToCharArray ();
			tempChar [selectedCarNo - 1] = '1';
			StaticVariables.strUnlockedVehicles = string.Empty;

			foreach (char _c in tempChar) {
				StaticVariables.strUnlockedVehicles += _c.ToString ();
			}
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Selected Vehicle Unlocked..!!");
		}
		OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
	}



	void OnShareSuccess ()
	{
		char[] tempChar = StaticVariables.strUnlockedVehicles.ToCharArray ();
		// The index is fixed at 1, which is car number 2. That matches the share unlock button,
		// which OnTriggerCarEnter shows only for car 2.
		tempChar [1] = '1';
		StaticVariables.strUnlockedVehicles = string.Empty;

		foreach (char _c in tempChar) {
			StaticVariables.strUnlockedVehicles += _c.ToString ();
		}
		ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Selected Vehicle Unlocked..!!");
		OnTriggerCarEnter (selectedCarNo, obj_SelectedVehicle);
	}


	void ShowInGame ()
	{
		obj_InGame.SetActive (true);
	}

	IEnumerator ShowFreeCashPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (false);
		// The social buttons are checked again each time the page opens, so actions completed
		// since the last visit are hidden.
		SetSocialButtonVisibility ();
		obj_FreeCash.SetActive (true);
		StartCoroutine (obj_FreeCash.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.FreeCash));
	}

	IEnumerator CloseFreeCashPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_FreeCash.GetComponent<PopUpAnimationHandler> ().ExitAnimation ());
	}
	IEnumerator ShowDiscountPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		SetPlusButtonState (false);
		SetSocialButtonVisibility ();
		obj_Discount.SetActive (true);
		StartCoroutine (obj_Discount.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.Discount));
	}

	IEnumerator CloseDiscountPage (float delay = 0)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Discount.GetComponent<PopUpAnimationHandler> ().ExitAnimation ());
	}

	IEnumerator ShowRatePage (float delay = 0) {
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		obj_Rate.SetActive (true);
		// The popup text comes from ExternalInterfaceHandler rather than from this scene.
		txt_Rate.text = "" + ExternalInterfaceHandler.Instance.getStringForPopUps (eBUTTON_CALL_STATE.Rate);
		StartCoroutine (obj_Rate.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.Rate));
	}

	IEnumerator CloseRatePage (float delay = 0) {
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Rate.GetComponent<PopUpAnimationHandler> ().ExitAnimation ());
	}

	IEnumerator ShowSharePage (float delay = 0) {
		yield return new WaitForSeconds (delay);
		StaticVariables.mGameState = eGameState.None;
		obj_Share.SetActive (true);
		txt_Share.text = "" + ExternalInterfaceHandler.Instance.getStringForPopUps (eBUTTON_CALL_STATE.FBShare);
		StartCoroutine (obj_Share.GetComponent<PopUpAnimationHandler> ().EntryAnimation (eGameState.Share));
	}

	IEnumerator CloseSharePage (float delay = 0) {
		yield return new WaitForSeconds (delay);
		StartCoroutine (obj_Share.GetComponent<PopUpAnimationHandler> ().ExitAnimation ());
	}

	public void EnableAirTime () {
		Airtime_val.SetActive (true);
		// Pulses the air time label between its current scale and 1.1 times it, every 0.25 s. The
		// pulse runs until DisableAirTime removes the tween component. ShowLCPage is what hides
		// the label.
		iTween.ScaleTo (Airtime_val, iTween.Hash ("scale", Vector3.one * 1.1f, "time", 0.25f, "easetype", iTween.EaseType.linear, "looptype",  iTween.LoopType.pingPong));
	}

	public void DisableAirTime () {
		iTween runningTween = Airtime_val.GetComponent<iTween> ();
		// Removing the component stops the pulse wherever it is. The label's scale is not reset.
		Destroy (runningTween);
	}

	public void UpdateAirTime (float val) {
		i_AirtimeVal = val;
		// Stores the value for the reward and shows it with three decimals. For example, 2.5 shows
		// as "2.500 sec".
		txt_AirTimeVal.text = "" + val.ToString ("0.000") + " sec";
	}

	public void UpdateProgressBarOfGas (float val) {
		// Image.fillAmount works on the range 0 to 1, so val is the fraction of the bar to fill.
		_GasImg.fillAmount = val;
	}

	public void DisableInGameUI () {
		obj_InGame.SetActive (false);
	}
}
