/*
 * Game-side gateway for platform services such as ads, purchases, sharing and Play Games sign-in.
 * A lazily created, scene-persistent singleton uses the AndroidExternalInterfaceHandler subclass
 * when that type can be found and otherwise this class, whose virtual methods only log and report
 * success. Callers pass a button state and a one-shot callback. OnReturn or OnVideoAdsViewSuccess
 * later invokes that callback and then clears it. The string and status queries supply labels and
 * decide which rate, share and social prompts the game shows.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class ExternalInterfaceHandler : MonoBehaviour {

	/// <summary>
	/// Set only by the Instance getter.
	/// </summary>
	private static ExternalInterfaceHandler mInstance = null;
	/// <summary>
	/// Pending one-shot callback; OnReturn and OnVideoAdsViewSuccess both clear it after invoking
	/// it.
	/// </summary>
	public ExternalInterfaceCallBack OnInterfaceCallback;
	/// <summary>
	/// The last requested state, which OnReturn uses when it is called without an explicit state.
	/// </summary>
	protected eBUTTON_CALL_STATE mButtonState;
	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
	private bool isSignedIn = false;
	private string _status = string.Empty;

	public static ExternalInterfaceHandler Instance {
		get {
			if (mInstance == null) {
				GameObject mObj = new GameObject();
				mObj.name = "ExternalInterfaceHandler";
				DontDestroyOnLoad(mObj);
				// An unqualified type name is looked up only in the calling assembly and mscorlib,
				// so the subclass is picked only if it compiles into the same assembly.
				Type t = Type.GetType ("AndroidExternalInterfaceHandler");
				if(t ==null){
					mInstance = mObj.AddComponent<ExternalInterfaceHandler>();
				}else{
					mInstance = mObj.AddComponent<AndroidExternalInterfaceHandler>();
				}
				// Keeps the screen from dimming for the rest of the session once the handler
				// exists.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
			}
			return mInstance;
		}
	}


	/// <summary>
	/// This base version only logs the ad placement; levelNo is passed through for overrides.
	/// </summary>
	public virtual void OnAdsRelatedCalls (eADS_STATE mAdsState, int levelNo) {
		Debug.Log ("Ads State::" + mAdsState);
		switch (mAdsState) {
		case eADS_STATE.GamePlay:
			Debug.Log("************* GAME PLAY Ads Success:");
			break;
		case eADS_STATE.LevelComplete:
			Debug.Log("************* LEVEL COMPLETE Ads Success:");
			break;
		case eADS_STATE.LevelFailed:
			Debug.Log("************* LEVEL FAIL Ads Success:");
			break;
		case eADS_STATE.Menu:
			Debug.Log("************* MENU Ads Success:");
			break;
		}
	}

	/// <summary>
	/// Stores the state and callback, then for most states answers at once through OnReturn as a
	/// simulated success. States with no OnReturn here, such as ShowGPlus, PromoCode, CoinVideoAds
	/// and MoreGames, leave the callback pending.
	/// </summary>
	public virtual void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null) {
		Debug.Log("::"+_touchState);
		mButtonState = _touchState;
		// A null callback keeps any earlier pending one, and the next OnReturn then delivers to
		// that earlier callback.
		if( onCallBack != null){
			OnInterfaceCallback = onCallBack;
		}
		switch (_touchState) {
		case eBUTTON_CALL_STATE.HideGPlus:
			Debug.Log("************* HIDE G+ Success:");
			break;
		case eBUTTON_CALL_STATE.ShowGPlus:
			Debug.Log("************* SHOW G+ Success:");
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			Debug.Log("************* PROMO CODE Success:");
			break;
		case eBUTTON_CALL_STATE.ResumeVideoAds:
			Debug.Log("************* RESUME VIDEO Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.RewardVideoAds:
			Debug.Log("************* REWARD VIDEO Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinVideoAds:
			Debug.Log("************* COIN VIDEO Success:");
			break;
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			Debug.Log("************* CHARACTER UNLOCK VIDEO Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack1:
			Debug.Log("************* COIN PACK 1 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack2:
			Debug.Log("************* COIN PACK 2 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack3:
			Debug.Log("************* COIN PACK 3 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack4:
			Debug.Log("************* COIN PACK 4 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack5:
			Debug.Log("************* COIN PACK 5 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack6:
			Debug.Log("************* COIN PACK 6 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack7:
			Debug.Log("************* COIN PACK 7 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack8:
			Debug.Log("************* COIN PACK 8 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack9:
			Debug.Log("************* COIN PACK 9 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.CoinPack10:
			Debug.Log("************* COIN PACK 10 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Discount:
			Debug.Log("************* DISCOUNT Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.NoAds:
			Debug.Log("************* NO ADS Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			Debug.Log("************* UNLOCK ALL LEVELS Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:
			Debug.Log("************* UNLOCK ALL UPGRADES Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades:
			Debug.Log("************* UNLOCK ALL LEVELS AND UPGRADES Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.MoreGames:
			Debug.Log("************* MORE GAMES Success:");
			break;
		case eBUTTON_CALL_STATE.FBShare:
			Debug.Log("************* FBSHARE Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FBLike:
			Debug.Log("************* FB LIKE Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.WhatsAppShare:
			Debug.Log("************* Whats App Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FreeCash_GPlus:
			Debug.Log("************* Free Cash G+ Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FreeCash_FB:
			Debug.Log("************* Free Cash FB Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FreeCash_Insta:
			Debug.Log("************* FREE CASH INSTA Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FreeCash_twitter:
			Debug.Log("************* Free Cash Twitter Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FreeCash_Youtube:
			Debug.Log("************* Free Cash Youtube Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.ShopVideoAds:
			Debug.Log("************* SHOP VIDEO Success:");
			OnReturn();
			break;
			
		case eBUTTON_CALL_STATE.Rate:
			Debug.Log("************* Rate Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Share_Normal:
			Debug.Log("************* Share Normal Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FB_Share_NEWSDK:
			Debug.Log("************* FB Share Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_SP1:
			Debug.Log("************* UNLOCK SP1 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_SP2:
			Debug.Log("************* UNLOCK SP2 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_SP3:
			Debug.Log("************* UNLOCK SP3 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_SP4:
			Debug.Log("************* UNLOCK SP4 Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_Arrow:
			Debug.Log("************* UNLOCK ARROWS Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_Bows:
			Debug.Log("************* UNLOCK BOWS Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_BowsArrow:
			Debug.Log("************* UNLOCK BOW ARROWS Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_Gloves:
			Debug.Log("************* UNLOCK GLOVES Success:");
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.Unlock_TimeLevels:
			Debug.Log("************* UNLOCK TIME Success:");
			OnReturn();
			break;
		default:
			break;
		}
	}
	
	public virtual void ShowToastMsg(string description){
		Debug.Log("SHOW TOAST SUCCESS :: " + description);
	}
	
	/// <summary>
	/// In this base version, sign-in flips a local flag on each call, so successive calls alternate
	/// between the signed-in and signed-out responses.
	/// </summary>
	public virtual void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal = 0){
		switch (_touchState) {
		case eBUTTON_CALL_STATE.SignIn:
			Debug.Log ("SIGN IN :: SUCCESS");
			isSignedIn = !isSignedIn;
			if (isSignedIn) {
				OnSignedInResponse();
			}else{
				OnSignedOutResponse();
			}
			break;
		case eBUTTON_CALL_STATE.ShowAchievement:
			Debug.Log("************* Show Achievement Success:");
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			Debug.Log("************* Show Achievement Success:");
			break;
		case eBUTTON_CALL_STATE.SubmitScore:
			Debug.Log("************* Submit Score Success:" + ScoreVal);
			break;
		case eBUTTON_CALL_STATE.SubmitAchievement:
			Debug.Log("************* Show Achievement Success:" + ScoreVal);
			break;			
		}
	}

	public void OnReturn (eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None ,string _status = "") {
		// Passing None, which is the default, falls back to the last requested state. The callback
		// is cleared afterwards in every case, so it fires at most once.
		if (mState == eBUTTON_CALL_STATE.None) {
			mState = mButtonState;
		}
		if( OnInterfaceCallback != null){
			OnInterfaceCallback(mState);
		}
		OnInterfaceCallback = null;
	}
	

	public void OnSignedInResponse() {
		if (UIHandler.Instance) {
			UIHandler.Instance.OnSignedInResponse();
		}
	}
	
	public void OnSignedOutResponse() {
		if (UIHandler.Instance) {
			UIHandler.Instance.OnSignedOutResponse();
		}
	}	
	
	/// <summary>
	/// Maps each video reward type to the button state the callback expects, e.g. DoubleReward to
	/// RewardVideoAds. Any other type invokes nothing but still clears the callback.
	/// </summary>
	public void OnVideoAdsViewSuccess(eVIDEO_ADS_STATE mRewardType) {
		Debug.Log("TYPE ::" + mRewardType);
		if (mRewardType == eVIDEO_ADS_STATE.DoubleReward) {
			if (OnInterfaceCallback != null) {
				OnInterfaceCallback(eBUTTON_CALL_STATE.RewardVideoAds);
			}
		}else if (mRewardType == eVIDEO_ADS_STATE.ResumeGame) {
			if (OnInterfaceCallback != null) {
				OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);
			}
		}else if (mRewardType == eVIDEO_ADS_STATE.CharacterUnlock) {
			if (OnInterfaceCallback != null) {
				OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);
			}
		}else if (mRewardType == eVIDEO_ADS_STATE.ShopVideo) {
			if (OnInterfaceCallback != null) {
				OnInterfaceCallback(eBUTTON_CALL_STATE.ShopVideoAds);
			}
		}
		OnInterfaceCallback = null;
	}	

	
	////new changes
	/// Related to Strings required

	public virtual string getStringForBuyButtons(int buttonId){
		// Returns the same label for every buttonId; overrides can vary it.
		string returnStr	= "Buy";
		
		return returnStr;
	}
	public virtual string getStringForPopUps(eBUTTON_CALL_STATE buttonId){
		// The Rate and FBShare prompts include the application's product name; any other state
		// gets the default label.
		string returnStr	= "Buy";
		if (buttonId == eBUTTON_CALL_STATE.Rate) {
			returnStr	= "Like Playing " + Application.productName + " Please Rate Us!!";
		}else if (buttonId == eBUTTON_CALL_STATE.FBShare) {
			returnStr	= "Like Playing "+ Application.productName + " Please Share your happiness!!";
		}else if (buttonId == eBUTTON_CALL_STATE.Discount) {
			returnStr	= "Get Special Discount of 50% OFF!!";
		}
		return returnStr;
	}

	public virtual bool getSocialButtonStatus(eBUTTON_CALL_STATE mState){
		// Only SignIn is enabled in this base version; every other state, listed or not, returns
		// false.
		bool returnBool = false;
		switch(mState){
		case eBUTTON_CALL_STATE.Discount:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.Rate:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.FreeCash_FB:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.FreeCash_Insta:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.FreeCash_twitter:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.FreeCash_Youtube:
			returnBool = false;
			break;
		case eBUTTON_CALL_STATE.SignIn:
			returnBool = true;
			break;
		case eBUTTON_CALL_STATE.FBShare:
			returnBool = false;
			break;
		}
		return returnBool;
	}
	
	public virtual bool getRateShareStatus(eBUTTON_CALL_STATE mState,int levelNo){
		// Rate is offered only at level 2 and FBShare only at level 5; every other state returns
		// false.
		bool returnBool = false;
		switch(mState){
		case eBUTTON_CALL_STATE.Rate:
			if(levelNo == 2){
				returnBool = true;
			}
			break;
		case eBUTTON_CALL_STATE.FBShare:
			if(levelNo == 5){
				returnBool = true;
			}
			break;
		default:
			break;
		}
		return returnBool;
	}

}
