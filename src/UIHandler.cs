/*
 * Drives the main menu scene's pages: every button calls OnButtonClick with a name, and the reply
 * depends on both that name and the shared StaticVariables.mGameState. Switching pages starts a
 * close coroutine and a show coroutine with short delays. Each show coroutine sets the state to
 * None before starting the page's PopUpAnimationHandler entry animation with the state that page
 * answers to, so clicks made during a switch match no case. Purchase and reward results come back
 * through OnInAppReturn, which updates shared statics and refreshes the store buttons. A
 * full-screen image fades out on load and fades back in before the game scene is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// UIHandler creation and all button logic are handled here.
/// </summary>

public class UIHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDisable. OnEnable restores it if it is empty, so other code
	/// reaches the current menu handler through it only while this object is enabled.
	/// </summary>
	public static UIHandler Instance;

	//Menu button accesses :
	public Image txt_SignInText;
	/// <summary>
	/// Swapped onto txt_SignInText by the sign-in responses: spr_SignOut is shown while signed in
	/// and spr_SignIn while signed out.
	/// </summary>
	public Sprite spr_SignIn, spr_SignOut;

	public Text txt_SoundsText;
	public Image SoundImage;
	/// <summary>
	/// Indexed by checkForSoundButtons: element 1 when the sound status is 1 and element 0 for any
	/// other status, so the array needs at least two entries.
	/// </summary>
	public Sprite[] SoundImages;
	//Unlock all refrences :
	[Header("STORE BUTTONS:")]
	public GameObject btn_UnlockLevels_Store;
	public GameObject btn_UnlockLevels;
	public GameObject btn_UnlockVehicles_Store;
	public GameObject btn_UnlockVehicles;
	public GameObject btn_UnlockAll;
	public GameObject btn_NoAds;
	/// <summary>
	/// Hidden by SetUnlockButtonVisibility only once vehicles are unlocked and no-ads has been
	/// bought.
	/// </summary>
	public GameObject MenuStoreButton;

	//Other obj refrences :
	[Header("PAGES :")]
	public GameObject obj_Menu;
	public GameObject obj_Settings;
	public GameObject obj_Store;
	public GameObject obj_Shop;
	public GameObject obj_DailyBonus;
	public GameObject obj_InGame;
	public GameObject obj_VehicleSelection;
	public GameObject obj_FreeCash;
	public GameObject obj_Discount;
	public GameObject obj_Rate1,obj_Rate2;
	public GameObject obj_Modes;

	/// <summary>
	/// The page the shop was opened from. It is written before each switch to the shop, and also on
	/// the menu's Settings and Store buttons, but only the shop's Back button reads it to pick
	/// which page to reopen.
	/// </summary>
	private eGameState mPrevState;


	[Header("Settings")]
	public GameObject btn_PromoButton;
	//Social buttons :
	[Header("SOCIAL BUTTONS:")]
	public GameObject btn_Rate;
	public GameObject btn_FC_FB;
	public GameObject btn_FC_INSTA;
	public GameObject btn_FC_TWEET;
	public GameObject btn_FC_YOUTUBE;
	public GameObject obj_PlusButton;


	//Discount :
	[Header("DISCOUNT:")]
	public Text txt_DiscountDes,txt_DiscountOldCost,txt_DiscountNewCost;

	//Fade out
	[Header("FADE ::")]
	public Image _img;
	/// <summary>
	/// Current fade alpha, starting at 1 (fully covered). Each tween starts from this value, so a
	/// fade begun midway continues from the present alpha instead of jumping.
	/// </summary>
	private float alphaVal=1;

	/// <summary>
	/// Awake this instance.
	/// </summary>

	void Awake() {
		Instance=this;
		// None matches no case in OnButtonClick, so clicks only play the button sound until the
		// state is changed.
		StaticVariables.mGameState=eGameState.None;
		// Fades the cover image from alpha 1 to 0 over 0.25 seconds to reveal the menu.
		FadeOut();
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable() {
		if(Instance==null) {
			Instance=this;
		}

		// The promo button follows the ads manager's flag each time this object is enabled.
		if(AdsManager.Instance.isPromoEnabled) {
			btn_PromoButton.SetActive(true);
		} else {
			btn_PromoButton.SetActive(false);
		}

		//Sound check :
		AudioListener.volume=StaticVariables.iSoundStatus;
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable() {
		// Drops the static reference while disabled; OnEnable puts it back.
		if(Instance) {
			Instance=null;
		}
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {

		// Passes the menu ad state and the total attempt count to the external handler once per
		// scene start.
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.Menu, StaticVariables.iTotalAttempt); //Interstitial on Scene Load

		// The sign-in state is read half a second after Start rather than at once.
		Invoke("CheckSignInState",0.5f);
		// Hides store buttons for purchases made earlier, before the menu appears.
		SetUnlockButtonVisibility();

		//Check If Rate Button Need to be shown :
		SetSocialButtonVisibility();

		//Audio check ::
		checkForSoundButtons();

		// The menu shows with no delay; ShowMenuPage then waits a further second before offering
		// the daily bonus or discount pop-up.
		StartCoroutine(ShowMenuPage(0));
		if(SoundsHandler.Instance) {
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);
		}
	}

	/// <summary>
	/// Buttons the click.
	/// </summary>
	/// <param name="_btnName">button name.</param>
	public void OnButtonClick(string _btnName) {
		Debug.Log("STATE : "+StaticVariables.mGameState+" :: "+_btnName);
		if(SoundsHandler.Instance) {
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
		}
		// Dispatch is by the current state first and the button name second, so the same name (for
		// example Free500 or Back) can mean different things on different pages. While the state
		// is None, no case matches and the click only plays the sound.
		switch(StaticVariables.mGameState) {
		case eGameState.Menu:
			if(_btnName=="Play") { //Play Button.
				// The state goes to None at once so further clicks are ignored during the switch.
				// The modes page starts 0.04 seconds after the menu starts closing (0.55 − 0.51).
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseMenuPage(0.51f));
				StartCoroutine(ShowModesPage(0.55f));
			} else if(_btnName=="SignIn") {
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SignIn, 0);
			} else if(_btnName=="LB") {
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowLeaderboard, 0);
			} else if(_btnName=="Ach") {
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.ShowAchievement, 0);
			} else if(_btnName=="Settings") {
				// mPrevState is set here, but only the shop's Back reads it; the Back buttons of
				// Settings and Store always return to the menu.
				mPrevState=eGameState.Menu;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseMenuPage(0.51f));
				StartCoroutine(ShowSettingsPage(0.55f));
			} else if(_btnName=="Store") {
				mPrevState=eGameState.Menu;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseMenuPage(0.51f));
				StartCoroutine(ShowStorePage(0.55f));
			} else if(_btnName=="CoinShop") {
				mPrevState=eGameState.Menu;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseMenuPage(0.51f));
				StartCoroutine(ShowShopPage(0.55f));
			} else if(_btnName=="Free500") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if(_btnName=="MoreGames") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			} else if(_btnName=="Rate") {
				// The rate pop-up opens over the menu without closing it, which is why the rate
				// answers below set the state straight back to Menu.
				StartCoroutine(ShowRate1Page(0));
			} else if(_btnName=="DailyBonusClose") {
				// The daily bonus and discount pop-ups enter with the Menu state, so their buttons
				// are handled in this Menu case.
				StartCoroutine(CloseDailyBonusPage(0.25f));
			} else if(_btnName=="DiscountCancel") {
				StartCoroutine(CloseDiscountPage(0.25f));
			} else if(_btnName=="Discount") {
				// The result of the discount purchase arrives in OnInAppReturn.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Discount,OnInAppReturn);
			}
			break;
		case eGameState.Shop:
			if(_btnName=="Buy1") {
				// Each coin pack passes OnInAppReturn as the callback; the amount credited is
				// chosen there from the returned state, not here.
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1,OnInAppReturn);
			} else if(_btnName=="Buy2") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2,OnInAppReturn);
			} else if(_btnName=="Buy3") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3,OnInAppReturn);
			} else if(_btnName=="Buy4") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4,OnInAppReturn);
			} else if(_btnName=="Buy5") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5,OnInAppReturn);
			} else if(_btnName=="FreeVideo") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.ShopVideoAds,OnInAppReturn);
			} else if(_btnName=="Free500") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if(_btnName=="MoreGames") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			} else if(_btnName=="Back") {
				// The shop starts closing after 0.05 seconds while the previous page starts
				// showing at 0.02 or 0.03 seconds, so the new page begins entering before the old
				// one leaves.
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseShopPage(0.05f));
				// Reopens the page recorded in mPrevState; if it holds none of these four values,
				// only the shop closes and no page is shown.
				if(mPrevState==eGameState.Menu) {
					StartCoroutine(ShowMenuPage(0.02f));
				} else if(mPrevState==eGameState.ModeSelection) {
					StartCoroutine(ShowModesPage(0.03f));	
				} else if(mPrevState == eGameState.Settings) {
					StartCoroutine(ShowSettingsPage(0.03f));
				} else if(mPrevState == eGameState.Store) {
					StartCoroutine(ShowStorePage(0.03f));
				}
			}
			break;
		case eGameState.Store:
			if(_btnName=="Levels") { 
				//Unlock all levels ::
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels,OnInAppReturn);
			} else if(_btnName=="Vehicles") { 
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllUpgrades,OnInAppReturn);
			} else if(_btnName=="All") { 
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades,OnInAppReturn);
			} else if(_btnName=="NoAds") { 
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.NoAds,OnInAppReturn);
			} else if(_btnName=="Free500") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if(_btnName=="MoreGames") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			} else if(_btnName=="Back") {
				// Store Back always goes to the menu, whatever mPrevState holds.
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseStorePage(0.05f));
				StartCoroutine(ShowMenuPage(0.02f));
			} else if(_btnName=="CoinShop") {
				// Recorded so that the shop's Back returns to the store.
				mPrevState=eGameState.Store;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseStorePage(0.05f));
				StartCoroutine(ShowShopPage(0.03f));
			}
			break;
		//Rate ::
		case eGameState.Rate:
			if(_btnName=="RateYes") {
				// Yes starts closing the first rate pop-up and shows the second one 0.1 seconds
				// later.
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseRate1Page(0));
				StartCoroutine(ShowRate2Page(0.1f));
			} else if(_btnName=="RateNo") {
				// No and the later answers set Menu directly because the menu page stayed open
				// under the pop-ups.
				StaticVariables.mGameState=eGameState.Menu;
				StartCoroutine(CloseRate1Page(0));
			} else if(_btnName=="RateNow") {
				// Rate2 starts closing after half a second while the external rate call runs
				// immediately. Closing it also rechecks whether the rate button stays visible.
				StaticVariables.mGameState=eGameState.Menu;
				StartCoroutine(CloseRate2Page(0.5f));
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.Rate, null);
			} else if(_btnName=="RateLater") {
				StaticVariables.mGameState=eGameState.Menu;
				StartCoroutine(CloseRate2Page(0));
			}
			break;
		//Settings ::
		case eGameState.Settings:
			if(_btnName=="Free500") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if(_btnName=="MoreGames") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			} else if(_btnName=="Back") {
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseSettingsPage(0.05f));
				StartCoroutine(ShowMenuPage(0.02f));
			} else if(_btnName=="CoinShop") {
				// Recorded so that the shop's Back returns to settings.
				mPrevState=eGameState.Settings;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseSettingsPage(0.05f));
				StartCoroutine(ShowShopPage(0.03f));
			} else if(_btnName=="Promo") { //Redeem a code
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PromoCode, null);
			} else if(_btnName == "Sounds") {		//SoundChanger :
				// The sounds handler toggles the sound state; the icon is refreshed from
				// StaticVariables.iSoundStatus a tenth of a second later through Invoke.
				SoundsHandler.Instance.ChangeSoundState();
				Invoke("checkForSoundButtons",0.1f);
			}
			break;
		//Mode selection ::
		case eGameState.ModeSelection:
			if(_btnName=="Free500") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds, null);
			} else if(_btnName=="MoreGames") {
				ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames, null);
			} else if(_btnName=="Back") {
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseModesPage(0.05f));
				StartCoroutine(ShowMenuPage(0.02f));
			} else if(_btnName=="CoinShop") {
				// Recorded so that the shop's Back returns to mode selection.
				mPrevState=eGameState.ModeSelection;
				StaticVariables.mGameState=eGameState.None;
				StartCoroutine(CloseModesPage(0.05f));
				StartCoroutine(ShowShopPage(0.03f));
			} else if(_btnName=="Levels") { 
				//Right now Freeroam Mode only.

			} else if(_btnName=="FreeRoam") {
				StaticVariables.mGameState=eGameState.None;
				// The fade to opaque takes 0.25 seconds and the scene load is invoked at 0.5
				// seconds, so the screen is fully covered before loading. The None state blocks
				// further clicks in the meantime.
				FadeIn();
				Invoke("FreeRoamPlay",0.5f);
			}
			break;
		}
	}

	void FreeRoamPlay() {
		// The target scene name is stored in the shared static before the intermediate loading
		// scene is loaded, so this assignment has to come first.
		StaticVariables.str_SceneToLoad="Game";
		SceneManager.LoadScene("LoadingScene");
	}

	/// <summary>
	/// Chooses the sound icon from StaticVariables.iSoundStatus: 1 selects SoundImages[1] and
	/// anything else selects SoundImages[0]. It is called from Start and after the sound toggle.
	/// </summary>
	void checkForSoundButtons() {
		if(StaticVariables.iSoundStatus == 1){
			SoundImage.sprite = SoundImages[1];
		} else {
			SoundImage.sprite = SoundImages[0];
		}
	}

	/// <summary>
	/// Raises the signedin response event.
	/// </summary>
	public void OnSignedInResponse() {
		// txt_SignInText is an Image, so the response only swaps its sprite.
		txt_SignInText.sprite=spr_SignOut;
	}

	/// <summary>
	/// Raises the signedout response event.
	/// </summary>
	public void OnSignedOutResponse() {
		txt_SignInText.sprite=spr_SignIn;
	}


	/// <summary>
	/// Checks the sign in state.
	/// </summary>
	void CheckSignInState() {
		// Asks the external handler for the sign-in status and applies the matching sprite.
		if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.SignIn)) {
			OnSignedInResponse();
		} else {
			OnSignedOutResponse();
		}
	}

	/// <summary>
	/// Raises the in app return event.
	/// </summary>
	/// <param name="mState">M state.</param>
	public void OnInAppReturn(eBUTTON_CALL_STATE mState) {
		// Called back with the state of a finished purchase or reward. Coin packs add a fixed
		// amount from StaticVariables to iTotalCoins; for example, CoinPack2 adds _ShopCoin2.
		// Vehicle unlocks copy the reference string into the unlocked-vehicles string, which is
		// exactly what SetUnlockButtonVisibility compares. States with no case here change
		// nothing.
		switch(mState) {
		case eBUTTON_CALL_STATE.CoinPack1:
			StaticVariables.iTotalCoins+=StaticVariables._ShopCoin1;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._ShopCoin1+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.CoinPack2:
			StaticVariables.iTotalCoins+=StaticVariables._ShopCoin2;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._ShopCoin2+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.CoinPack3:
			StaticVariables.iTotalCoins+=StaticVariables._ShopCoin3;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._ShopCoin3+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.CoinPack4:
			StaticVariables.iTotalCoins+=StaticVariables._ShopCoin4;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._ShopCoin4+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.CoinPack5:
			StaticVariables.iTotalCoins+=StaticVariables._ShopCoin5;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._ShopCoin5+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.ShopVideoAds:
			StaticVariables.iTotalCoins+=StaticVariables._WatchVideoShop;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! "+StaticVariables._WatchVideoShop+" Coins Added Successfully..!!");
			break;
		case eBUTTON_CALL_STATE.Discount:
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Vehicels Unlocked Successfully..!!");
			// Copying the reference string makes the equality test in SetUnlockButtonVisibility
			// true, so the refresh below acts on the vehicle unlock.
			StaticVariables.strUnlockedVehicles=StaticVariables.strUnlockedVehiclesRef;
			SetUnlockButtonVisibility();
			break;
		case eBUTTON_CALL_STATE.NoAds:
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! Ads Removed Successfully..!!");
			// No coins or unlocks change here; the refresh hides the no-ads button once AdsManager
			// reports it purchased.
			SetUnlockButtonVisibility();
			break;
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:
			StaticVariables.strUnlockedVehicles=StaticVariables.strUnlockedVehiclesRef;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Vehicels Unlocked Successfully..!!");
			SetUnlockButtonVisibility();
			break;
		}
	}

	/// <summary>
	/// Sets the unlock button visibility.
	/// </summary>
	public void SetUnlockButtonVisibility() {
		// This method only hides buttons and none are shown again here, so repeated calls give the
		// same result.
		bool isLevelsUnlocked=false,isVehiclesUnlocked=false;
		// Vehicles count as unlocked only when the unlocked string equals the reference string
		// exactly.
		if(StaticVariables.strUnlockedVehicles==StaticVariables.strUnlockedVehiclesRef) {
			isVehiclesUnlocked=true;
		}
		if(StaticVariables.iUnlockLevels==StaticVariables.iTotalLevels) {
			isLevelsUnlocked=true;
		}
		if(AdsManager.Instance.isPurchasedNoads()) {
			btn_NoAds.SetActive(false);
			Debug.Log("No Ads");
		}
		if(isVehiclesUnlocked) {
			btn_UnlockLevels_Store.SetActive(false);
			Debug.Log("Unlock ashfgshdagfhkls");
		}

		// The store entry on the menu is hidden only when both the vehicle unlock and no-ads are
		// owned.
		if(isVehiclesUnlocked && AdsManager.Instance.isPurchasedNoads()) {
			MenuStoreButton.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the social button visibility.
	/// </summary>
	void SetSocialButtonVisibility() {
		// Hides the rate button when the external handler reports true for the rate status; a
		// false status leaves it as it is.
		if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.Rate)) {
			btn_Rate.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the state of the plus button.
	/// </summary>
	/// <param name="Visibility">If set to <c>true</c> visibility.</param>
	void SetPlusButtonState(bool Visibility) {
		// The parent's ButtonClickAnimation is switched along with the button, so the parent must
		// have that component. The menu and modes pages show the plus button, the shop and free
		// cash pages hide it, and store and settings leave it unchanged.
		obj_PlusButton.SetActive(Visibility);
		obj_PlusButton.transform.parent.GetComponent<ButtonClickAnimation>().enabled=Visibility;
	}


	/***** *CHANGE PAGE INTERFACES* *******/

	/// <summary>
	/// Shows the menu page.
	/// </summary>
	/// <returns>The menu page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowMenuPage(float delay=0) {
		// The delay lets the previous page start its exit first.
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		SetPlusButtonState(true);
		obj_Menu.SetActive(true);
		StartCoroutine(obj_Menu.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Menu));

		// Rechecked each time the menu reappears, so the rate button reflects the current status.
		SetSocialButtonVisibility();

		// After a one-second pause, at most one pop-up opens: the daily bonus if it is available
		// and its claimed state is 0, otherwise the discount if the external handler reports it.
		yield return new WaitForSeconds(1f);
		if(DailyBonusScript.isDailyBonusAvaliable && DailyBonusScript.i_DailyBonusClaimedState==0) {
			StartCoroutine(ShowDailyBonusPage());
		} else if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.Discount)) {
			StartCoroutine(ShowDiscountPage());
		}
	}

	/// <summary>
	/// Closes the menu page.
	/// </summary>
	/// <returns>The menu page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseMenuPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		// Only the exit animation is started here; this method does not deactivate the page.
		StartCoroutine(obj_Menu.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the modes page.
	/// </summary>
	/// <returns>The modes page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowModesPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		SetPlusButtonState(true);
		obj_Modes.SetActive(true);
		StartCoroutine(obj_Modes.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.ModeSelection));
	}

	/// <summary>
	/// Closes the modes page.
	/// </summary>
	/// <returns>The modes page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseModesPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Modes.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the shop page.
	/// </summary>
	/// <returns>The shop page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowShopPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		SetPlusButtonState(false);
		obj_Shop.SetActive(true);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Shop));
	}

	/// <summary>
	/// Closes the shop page.
	/// </summary>
	/// <returns>The shop page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseShopPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Shop.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the store page.
	/// </summary>
	/// <returns>The store page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowStorePage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		obj_Store.SetActive(true);
		StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Store));
	}

	/// <summary>
	/// Closes the store page.
	/// </summary>
	/// <returns>The store page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseStorePage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Store.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the daily bonus page.
	/// </summary>
	/// <returns>The daily bonus page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowDailyBonusPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		obj_DailyBonus.SetActive(true);
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Menu));
	}

	/// <summary>
	/// Closes the daily bonus page.
	/// </summary>
	/// <returns>The daily bonus page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseDailyBonusPage(float delay=0.1f) {
		// The default is 0.1 seconds; the Menu case passes 0.25.
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the free cash page.
	/// </summary>
	/// <returns>The free cash page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowFreeCashPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		SetPlusButtonState(false);
		obj_FreeCash.SetActive(true);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.FreeCash));
	}

	/// <summary>
	/// Closes the free cash page.
	/// </summary>
	/// <returns>The free cash page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseFreeCashPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the settings page.
	/// </summary>
	/// <returns>The settings page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowSettingsPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		obj_Settings.SetActive(true);
		StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Settings));
	}

	/// <summary>
	/// Closes the settings page.
	/// </summary>
	/// <returns>The settings page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseSettingsPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	/// <summary>
	/// Shows the discount page.
	/// </summary>
	/// <returns>The discount page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowDiscountPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		// If obj_Discount is not assigned, nothing is shown and the state is left at None.
		if(obj_Discount) {
			obj_Discount.SetActive(true);
			txt_DiscountDes.text=ExternalInterfaceHandler.Instance.getStringForPopUps(eBUTTON_CALL_STATE.Discount);
			// The old and new prices come from the external handler's buy-button strings 5 and 6.
			txt_DiscountOldCost.text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(5);
			txt_DiscountNewCost.text=ExternalInterfaceHandler.Instance.getStringForBuyButtons(6);
			StartCoroutine(obj_Discount.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Menu));
		}
	}

	/// <summary>
	/// Closes the Discount page.
	/// </summary>
	/// <returns>The Discount page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseDiscountPage(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Discount.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}

	//Rate :
	/// <summary>
	/// Shows the rate1 page.
	/// </summary>
	/// <returns>The rate1 page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowRate1Page(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		obj_Rate1.SetActive(true);
		// The Rate state makes OnButtonClick use the Rate case for both rate pop-ups.
		StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Rate));
	}
	/// <summary>
	/// Closes the rate1 page.
	/// </summary>
	/// <returns>The rate1 page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseRate1Page(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Rate1.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}
	/// <summary>
	/// Shows the rate2 page.
	/// </summary>
	/// <returns>The rate2 page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator ShowRate2Page(float delay=0) {
		yield return new WaitForSeconds(delay);
		StaticVariables.mGameState=eGameState.None;
		obj_Rate2.SetActive(true);
		StartCoroutine(obj_Rate2.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.Rate));
	}
	/// <summary>
	/// Closes the rate2 page.
	/// </summary>
	/// <returns>The rate2 page.</returns>
	/// <param name="delay">Delay.</param>
	IEnumerator CloseRate2Page(float delay=0) {
		yield return new WaitForSeconds(delay);
		StartCoroutine(obj_Rate2.GetComponent<PopUpAnimationHandler>().ExitAnimation());
		// Rechecked after the second rate pop-up starts closing, so the rate button hides once the
		// external handler reports true for the rate status.
		SetSocialButtonVisibility();
	}

	//Fade In/Out
	public void FadeIn() {
		// Tweens the alpha linearly from its present value up to 1 over 0.25 seconds. iTween calls
		// OnValueChange on this GameObject by name on each update, so that method must keep its
		// name.
		iTween.ValueTo(gameObject,iTween.Hash("from",alphaVal,"to",1f,"time",0.25f,"easetype",iTween.EaseType.linear,"onupdate","OnValueChange","onupdatetarget",gameObject));
	}
	public void FadeOut() {
		// The same tween towards 0, uncovering the screen.
		iTween.ValueTo(gameObject,iTween.Hash("from",alphaVal,"to",0f,"time",0.25f,"easetype",iTween.EaseType.linear,"onupdate","OnValueChange","onupdatetarget",gameObject));
	}
	public void OnValueChange(float valChange) {
		// The value is stored so the next fade starts from it, and only the alpha of the image
		// colour is changed.
		alphaVal=valChange;
		_img.color=new Color(_img.color.r,_img.color.g,_img.color.b,alphaVal);
	}
}
