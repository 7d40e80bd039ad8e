using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text;
#if UNITY_IOS
using NotificationServices = UnityEngine.iOS.NotificationServices;
using NotificationType = UnityEngine.iOS.NotificationType;
#endif

public class MyAdsManager : MonoBehaviour
{
	public static MyAdsManager myScript;

	public PopUpTypes PopUpType;

	public eProfile Profile;

	public static string IsDiscPurhcased = "IsDiscPurhcased";
	public static bool Is_OnlyOnce = false;

	void Awake ()
	{
		myScript = this;
		PlayGameServicesHandler.PlayGamesSignInEvent += AuthenticationResponse;
	}

	void Start ()
	{
	}

	#region G+Features

	void Call_GPAuthenticate ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		if (!PlayGameServicesHandler.Instance.IsSignedIn ())
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
		}
	}

	public void Call_Authenticate ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		PlayGameServicesHandler.Instance.PlayGamesButtonClick ();
	}

	public void ShowGPlusBtn ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
	}

	public void HideGPlusBtn ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
	}

	public void Call_AchShow ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		PlayGameServicesHandler.Instance.ShowAcheivements ();
	}

	public void Call_LbShow ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		PlayGameServicesHandler.Instance.ShowLeaderBoard (null);
	}

	public void AchievementSubmit (int id)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		PlayGameServicesHandler.Instance.UnlockAchievement (id);
	}

	public void Push_LB (int score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
	}

	public void Push_LB (long score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
	}

	public void AuthenticationResponse (bool isLogIn)
	{
		if (isLogIn)
		{
			ExternalInterfaceHandler.Instance.OnSignedInResponse ();
		}
		else
		{
			ExternalInterfaceHandler.Instance.OnSignedOutResponse ();
		}
	}

	#endregion
	#region ADS FEATURES
	public void MenuAd (int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance.IsTurnOffAdSetup)
				return;
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatus (ReachedPage.Menu, CurrentLevel);
		}
	}

	public void IngameAd (int CurrentLevel)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatus (ReachedPage.InGame, CurrentLevel);
		}
	}

	public void LevelCompAd (int CurrentLevel)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, CurrentLevel);
			ShowGPlusBtn ();
		}
	}

	public void LevelFailAd (int CurrentLevel)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log ("ADS CALL::");
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, CurrentLevel);

			ShowGPlusBtn ();
		}
	}

	#region VideoAds

	public void Call_RewardVideo (RewardType _videotype)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowRewardedVideo (_videotype);
	}

	public void Call_RewardVideo (int _videotype)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		switch (_videotype)
		{
			case 0:
				{
					AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
					break;
				}
			case 1:
				{
					AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
					break;
				}
			case 2:
				{
					AdsManager.Instance.ShowRewardedVideo (RewardType.WatchToResume);
					break;
				}
			case 3:
				{
					AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
					break;
				}
			default:
				break;
		}
	}

	public void VideoSucces_WatchandEarn ()
	{
		Add_Coins (500);
		ShowToastMsg ("Congratulations you got 500 Coins..");
	}

	public void VideoSucces_UpgradeUnlock ()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (eVIDEO_ADS_STATE.CharacterUnlock);
	}

	public void VideoSucces_ResumeGame ()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (eVIDEO_ADS_STATE.ResumeGame);
	}

	public void VideoSucces_DoubleReward ()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (eVIDEO_ADS_STATE.DoubleReward);
	}

	public void VideoSucces_ShopCoins ()
	{
		ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess (eVIDEO_ADS_STATE.ShopVideo);
	}
	#endregion
	#endregion
	#region INAPPS FEATURES
	public void Call_PuchaseCheck (int _value)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Purchaser.Instance.BuyProductID (_value);
	}

	public void InAppSucces (int _inAppId)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Debug.Log ("Purchhase :" + _inAppId);
		if (_inAppId == AdsManager.Instance.productIds.Length - 1)
		{
			PlayerPrefs.SetString (IsDiscPurhcased, "true");
		}
		if (_inAppId == 0)
		{
			StaticVariables.iTotalCoins += StaticVariables._ShopCoin1;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables._ShopCoin1 + " Coins Added Successfully..!!");
		}
		else if (_inAppId == 1)
		{
			StaticVariables.iTotalCoins += StaticVariables._ShopCoin2;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables._ShopCoin2 + " Coins Added Successfully..!!");
		}
		else if (_inAppId == 2)
		{
			StaticVariables.iTotalCoins += StaticVariables._ShopCoin3;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! " + StaticVariables._ShopCoin3 + " Coins Added Successfully..!!");
		}
		else if (_inAppId == 3)
		{
			StaticVariables.iTotalCoins += StaticVariables._ShopCoin4;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations!," + StaticVariables._ShopCoin4 + " Coins Added Successfully..!!");
		}
		else if (_inAppId == 4)
		{
			StaticVariables.iTotalCoins += StaticVariables._ShopCoin5;
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations!" + StaticVariables._ShopCoin5 + " Coins Added Successfully..!!");
		}
		else if (_inAppId == 5)
		{
			AdsManager.Instance.PurchasedNoAds ();
		}
		else if (_inAppId == 6)
		{
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Vehicels Unlocked Successfully..!!");
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		}
		else if (_inAppId == 7)
		{
			ExternalInterfaceHandler.Instance.ShowToastMsg ("Congratulations! All Vehicels Unlocked Successfully..!!");
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		}
		if (UIHandler.Instance)
			UIHandler.Instance.Invoke ("SetUnlockButtonVisibility", 1f);
		if (InGameUIHandler.Instance)
			InGameUIHandler.Instance.Invoke ("SetUnlockButtonVisibility", 1f);
	}

	public void Set_InAppPrice (Text _text, int _idcount)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [_idcount].id, "Buy");
	}

	#region NOADS FEATURES

	public void InAppPacks_Succes (int CoinsCount)
	{
	}

	#endregion
	#endregion
	#region  REWARD BASED FEATURES

	public void UnlockAll_Levels ()
	{
	}

	public void UnlockAll_Upgrades ()
	{
	}

	public void UnlockAll_UpgradesnLevels ()
	{
		UnlockAll_Upgrades ();
		UnlockAll_Levels ();
	}

	public void Check_MoreGamesLink ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowMoreGames ();
	}

	#endregion
	#region RATE_AND_SHARE

	public void CheckRate (int CurrentLevel, float Delay)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++)
		{
			if (AdsManager.Instance.rateLevels [i] == CurrentLevel)
			{
				Invoke ("CallRateAfterDelay", Delay);
			}
		}
	}

	public void CheckShare (int CurrentLevel, float Delay)
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
		{
			if (AdsManager.Instance.shareLevels [i] == CurrentLevel)
			{
				Invoke ("CallShareAfterDelay", Delay);
			}
		}
	}

	void CallRateAfterDelay ()
	{
		if (!AdsManager.Instance.IsRated)
		{
			switch (PopUpType)
			{
				case PopUpTypes.Native:
					Native_Rate ();
					break;
			}
		}
	}

	void CallShareAfterDelay ()
	{
		if (!AdsManager.Instance.IsShared)
		{
			switch (PopUpType)
			{
				case PopUpTypes.Native:
					Native_Share ();
					break;
			}
		}
	}

	#endregion
	#region SHARE_LIKE_FEATURES

	public void Call_FBLike ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Application.OpenURL ("https://www.facebook.com/examplestudio/");
	}

	public void Call_FbShare ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		Debug.Log ("Share");
		FacebookHandler.Instance.Share ();
	}

	#endregion
	public void ShowPromoPopup ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowPromoPopup ();
	}

	#region COINS DECRIPTION

	public void Add_Coins (int _coins)
	{
		StaticVariables.iTotalCoins += _coins;
		UpdateInGameCoinText ();
	}

	public int Get_Coins ()
	{
		return StaticVariables.iTotalCoins;
	}

	#endregion
	#region NATIVE FEATURES

	public void Native_Share ()
	{
		AdsManager.Instance.ShowShareDialog ();
	}

	public void Native_Share (int _currentlevel)
	{
		AdsManager.Instance.ShowShareDialog (_currentlevel);
	}

	public void Native_Rate ()
	{
		if (AdsManager.Instance.IsTurnOffAdSetup)
			return;
		AdsManager.Instance.ShowRateDialog ();
	}

	#endregion
	#region TOAST MESSAGE
	public void ShowToastMsg (string _string)
	{
		StartCoroutine (ShowToastMessage (_string, 0));
	}

	public void ShowToastMsg (string _string, float _delay)
	{
		StartCoroutine (ShowToastMessage (_string, _delay));
	}

	IEnumerator ShowToastMessage (string _string, float _delay)
	{
		yield return new WaitForSeconds (_delay);
		AdsManager.Instance.ShowToast (_string);
	}
	#endregion
	#region COINS UPDATION FEATURES

	public void UpdateInGameCoinText ()
	{
	}

	#endregion
	public void CheckInAppBtns ()
	{

	}

	public enum AppsFlyerStates
	{
		None = 0,
		InAppSucces = 1,
		InAppFail = 2,
		LC = 3,
		LF = 4,
		AchUnlocked = 5
	}

	public enum PopUpTypes
	{
		Native,
		Design
	}

	public enum eProfile
	{
		Integer,
		OBMENO,
		Caltavo,
	}

	[HideInInspector]
	public bool Check_DiscountPopUp ()
	{
		if (!Is_OnlyOnce && !PlayerPrefs.HasKey (IsDiscPurhcased))
		{
			Is_OnlyOnce = false;
			if (AdsManager.Instance.isneeddiscpopup == 1)
			{
				if (PlayerPrefs.GetInt ("ISNEED_DISC") == 1)
				{
					PlayerPrefs.SetInt ("ISNEED_DISC", 0);
					Debug.Log ("TRUE1");
					return true;
				}
				else
				{
					PlayerPrefs.SetInt ("ISNEED_DISC", 1);
					Debug.Log ("False 1");
					return false;
				}
			}
			else
			{
				Debug.Log ("FALSE 2");
				return false;
			}
		}
		else
		{
			Debug.Log ("FALSE 3");
			return false;
		}

	}
	public void OnUnlockCheat (int id)
	{
		if (id == 1)
		{
			StaticVariables.iUnlockLevels = StaticVariables.iTotalLevels;
		}
		else if (id == 2)
		{
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		}
		else if (id == 3)
		{
			Add_Coins (100000);
		}
	}
}
