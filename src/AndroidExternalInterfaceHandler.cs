/*
 * Maps each request from the game onto one MyAdsManager call, or onto a lookup in AdsManager,
 * PlayGameServicesHandler or PlayerPrefs. The requests are ad moments, button presses, sign-in
 * actions, buy-button labels and status queries. Button presses record the state, and any callback
 * given, in inherited fields before dispatching, so both are set before the service is called.
 * Button states and status queries not handled here fall through to ExternalInterfaceHandler's own
 * versions.
 */
using UnityEngine;

/// <summary>
/// The Android bridge that ExternalInterfaceHandler.Instance attaches: it hands each request to
/// MyAdsManager, which talks to the ad, store, sign-in and share services. A purchase is granted
/// only when the store reports it to MyAdsManager.InAppSucces, never here.
/// </summary>
public class AndroidExternalInterfaceHandler : ExternalInterfaceHandler {

	/// <summary>
	/// Any ad state other than these four does nothing here.
	/// </summary>
	public override void OnAdsRelatedCalls (eADS_STATE mAdsState, int levelNo) {
		switch (mAdsState) {
		case eADS_STATE.Menu:
			MyAdsManager.myScript.MenuAd(levelNo);
			break;
		case eADS_STATE.GamePlay:
			MyAdsManager.myScript.IngameAd(levelNo);
			break;
		case eADS_STATE.LevelComplete:
			MyAdsManager.myScript.LevelCompAd(levelNo);
			break;
		case eADS_STATE.LevelFailed:
			MyAdsManager.myScript.LevelFailAd(levelNo);
			break;
		}
	}

	public override void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack = null) {
		Debug.Log("::"+_touchState);
		// The callback is replaced only when one is given, so a call without one keeps the
		// callback from an earlier request.
		mButtonState = _touchState;
		if( onCallBack != null){
			OnInterfaceCallback = onCallBack;
		}
		switch (_touchState) {
		case eBUTTON_CALL_STATE.CoinVideoAds:
			MyAdsManager.myScript.Call_RewardVideo(0);
			break;
		case eBUTTON_CALL_STATE.CharacterUnlockVideoAds:
			MyAdsManager.myScript.Call_RewardVideo(1);
			break;
		case eBUTTON_CALL_STATE.ResumeVideoAds:
			MyAdsManager.myScript.Call_RewardVideo(2);
			break;
		case eBUTTON_CALL_STATE.RewardVideoAds:
			MyAdsManager.myScript.Call_RewardVideo(3);
			break;
		case eBUTTON_CALL_STATE.ShopVideoAds:
			MyAdsManager.myScript.Call_RewardVideo(RewardType.ShopVideo);
			break;
		case eBUTTON_CALL_STATE.CoinPack1:
		case eBUTTON_CALL_STATE.CoinPack2:
		case eBUTTON_CALL_STATE.CoinPack3:
		case eBUTTON_CALL_STATE.CoinPack4:
		case eBUTTON_CALL_STATE.CoinPack5:
			// The offset from CoinPack1 is the product index, provided the five pack values are
			// consecutive. For example, CoinPack3 gives 2, and Scenes puts coins_pack_3 at
			// AdsManager.productIds[2]. No_ads is 5, unlock_all is 6 and unlock_all_discount is 7,
			// as the cases below send.
			MyAdsManager.myScript.Call_PuchaseCheck(_touchState - eBUTTON_CALL_STATE.CoinPack1);
			break;
		case eBUTTON_CALL_STATE.NoAds:
			MyAdsManager.myScript.Call_PuchaseCheck(5);
			break;
		case eBUTTON_CALL_STATE.UnlockAllLevels:
		// All three unlock requests buy the same product, index 6.
		case eBUTTON_CALL_STATE.UnlockAllUpgrades:
		case eBUTTON_CALL_STATE.UnlockAllLevelsAndUpgrades:
			MyAdsManager.myScript.Call_PuchaseCheck(6);
			break;
		case eBUTTON_CALL_STATE.Discount:
			MyAdsManager.myScript.Call_PuchaseCheck(7);
			break;
		// These packs have no entry in productIds, so they are only logged and nothing is bought.
		case eBUTTON_CALL_STATE.CoinPack6:
		case eBUTTON_CALL_STATE.CoinPack7:
		case eBUTTON_CALL_STATE.CoinPack8:
		case eBUTTON_CALL_STATE.CoinPack9:
		case eBUTTON_CALL_STATE.CoinPack10:
			Debug.Log("No product for " + _touchState);
			break;
		case eBUTTON_CALL_STATE.MoreGames:
			MyAdsManager.myScript.Check_MoreGamesLink();
			break;
		case eBUTTON_CALL_STATE.Rate:
			MyAdsManager.myScript.Native_Rate();
			break;
		case eBUTTON_CALL_STATE.FBShare:
		case eBUTTON_CALL_STATE.Share_Normal:
		case eBUTTON_CALL_STATE.WhatsAppShare:
		case eBUTTON_CALL_STATE.FB_Share_NEWSDK:
			MyAdsManager.myScript.Call_FbShare();
			// OnReturn runs straight after the share request, without waiting for its outcome.
			OnReturn();
			break;
		case eBUTTON_CALL_STATE.FBLike:
			MyAdsManager.myScript.Call_FBLike();
			break;
		case eBUTTON_CALL_STATE.PromoCode:
			MyAdsManager.myScript.ShowPromoPopup();
			break;
		case eBUTTON_CALL_STATE.ShowGPlus:
			MyAdsManager.myScript.ShowGPlusBtn();
			break;
		case eBUTTON_CALL_STATE.HideGPlus:
			MyAdsManager.myScript.HideGPlusBtn();
			break;
		default:
			// Any other button state goes to the base handler, with the same callback.
			base.OnExternalCallFromGame(_touchState, onCallBack);
			break;
		}
	}

	public override void ShowToastMsg(string description){
		MyAdsManager.myScript.ShowToastMsg(description);
	}

	public override void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState, int ScoreVal = 0){
		switch (_touchState) {
		case eBUTTON_CALL_STATE.SignIn:
			MyAdsManager.myScript.Call_Authenticate();
			break;
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			MyAdsManager.myScript.Call_LbShow();
			break;
		case eBUTTON_CALL_STATE.ShowAchievement:
			MyAdsManager.myScript.Call_AchShow();
			break;
		case eBUTTON_CALL_STATE.SubmitScore:
			MyAdsManager.myScript.Push_LB(ScoreVal);
			break;
		case eBUTTON_CALL_STATE.SubmitAchievement:
			MyAdsManager.myScript.AchievementSubmit(ScoreVal);
			break;
		}
	}

	public override string getStringForBuyButtons(int buttonId){
		// The label is stored in PlayerPrefs under the product's id and is "Buy" until one is
		// saved. buttonId indexes productIds directly, so it must be 0 to 7 with the array Scenes
		// sets up.
		return PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");
	}

	public override bool getSocialButtonStatus(eBUTTON_CALL_STATE mState){
		switch(mState){
		case eBUTTON_CALL_STATE.SignIn:
			return PlayGameServicesHandler.Instance.IsSignedIn();
		case eBUTTON_CALL_STATE.Rate:
			return AdsManager.Instance.IsRated;
		case eBUTTON_CALL_STATE.Discount:
			return MyAdsManager.myScript.Check_DiscountPopUp();
		}
		// Every other state takes the base class answer.
		return base.getSocialButtonStatus(mState);
	}
}
