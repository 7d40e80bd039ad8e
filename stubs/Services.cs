// Stand-ins for the game's outside services (not rebuilt), compiled with the game because they call
// back into it: the ad service (AdsManager: no ads are shown, rewarded videos report themselves
// watched), the store (Purchaser: never reached, every purchase fails), the sign-in service
// (PlayGameServicesHandler) and the native share bridge (BigCodeLibHandler). Each logs what it gets.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour {
	public static AdsManager Instance;
	const string NoAdsKey = "NoAdsPurchased";

	public bool IsTurnOffAdSetup;
	public int isneeddiscpopup;
	public bool isPromoEnabled;
	public List<int> rateLevels = new List<int>();
	public List<int> shareLevels = new List<int>();
	public bool IsRated;
	public bool IsShared;
	/// <summary>Coin packs 1 to 5, no ads, unlock all, discount.</summary>
	public ProductID[] productIds = new ProductID[8];
	public float nextSceneLoadingDelay;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;
	public string menuAdMarketUrl;

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetStatus(ReachedPage page, int level) {
		CrashlyticsHandler.TrackEvent(page, level);
		Debug.Log("Interstitial ad: " + page + ", level " + level);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay, int level) {
		StartCoroutine(StatusAfter(page, delay, level));
	}

	IEnumerator StatusAfter(ReachedPage page, float delay, int level) {
		yield return new WaitForSeconds(delay);
		SetStatus(page, level);
	}

	/// <summary>Shows no video; reports it watched to the game.</summary>
	public void ShowRewardedVideo(RewardType type) {
		Debug.Log("Rewarded video watched: " + type);
		switch (type) {
		case RewardType.Coins:
			MyAdsManager.myScript.VideoSucces_WatchandEarn();
			break;
		case RewardType.Unlock:
			MyAdsManager.myScript.VideoSucces_UpgradeUnlock();
			break;
		case RewardType.WatchToResume:
			MyAdsManager.myScript.VideoSucces_ResumeGame();
			break;
		case RewardType.DoubleReward:
			MyAdsManager.myScript.VideoSucces_DoubleReward();
			break;
		case RewardType.ShopVideo:
			MyAdsManager.myScript.VideoSucces_ShopCoins();
			break;
		}
	}

	public void ShowToast(string text) {
		Debug.Log("TOAST: " + text);
	}

	public void ShowRateDialog() {
		Application.OpenURL(menuAdMarketUrl);
		IsRated = true;
	}

	public void ShowShareDialog() {
		Debug.Log("Share dialog");
		IsShared = true;
	}

	public void ShowShareDialog(int level) {
		Debug.Log("Share dialog, level " + level);
		IsShared = true;
	}

	public void ShowMoreGames() {
		Application.OpenURL(menuAdMarketUrl);
	}

	public void ShowPromoPopup() {
		Debug.Log("Promo code pop-up");
	}

	public void PurchasedNoAds() {
		PlayerPrefs.SetInt(NoAdsKey, 1);
	}

	public bool isPurchasedNoads() {
		return PlayerPrefs.GetInt(NoAdsKey) == 1;
	}

	/// <summary>Waits, then loads the loading scene, which goes on to StaticVariables.str_SceneToLoad.</summary>
	public IEnumerator LoadNextLevel(float delay) {
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene("LoadingScene");
	}
}

/// <summary>The store is never reached: no product is known and every purchase fails.</summary>
public class Purchaser : MonoBehaviour {
	public static Purchaser Instance;
	public Dictionary<string, Product> productsDict = new Dictionary<string, Product>();

	void Awake() {
		Instance = this;
	}

	public void BuyProductID(int index) {
		Debug.Log("Purchase failed: the store is unavailable (" + AdsManager.Instance.productIds[index].id + ")");
	}
}

public class PlayGameServicesHandler : MonoBehaviour {
	public static PlayGameServicesHandler Instance;
	public static event Action<bool> PlayGamesSignInEvent;
	bool signedIn;

	void Awake() {
		Instance = this;
	}

	public bool IsSignedIn() {
		return signedIn;
	}

	public void PlayGamesButtonClick() {
		SetSignedIn(!signedIn);
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent) {
		SetSignedIn(true);
	}

	void SetSignedIn(bool value) {
		signedIn = value;
		Debug.Log(value ? "Play Games: signed in" : "Play Games: signed out");
		PlayGamesSignInEvent?.Invoke(value);
	}

	public void UnlockAchievement(int id) {
		Debug.Log("Play Games: achievement " + id + " unlocked");
	}

	public void ShowAcheivements() {
		Debug.Log("Play Games: achievements shown");
	}

	public void ShowLeaderBoard(string id) {
		Debug.Log("Play Games: leaderboard shown");
	}

	public void PushScoreToLeaderBoard(long score, string id) {
		Debug.Log("Play Games: score " + score + " submitted");
	}
}

/// <summary>The native share bridge.</summary>
public class BigCodeLibHandler {
	public static readonly BigCodeLibHandler Instance = new BigCodeLibHandler();

	public void FBShare(string text) {
		Debug.Log("Facebook share: \"" + text + "\"");
	}
}
