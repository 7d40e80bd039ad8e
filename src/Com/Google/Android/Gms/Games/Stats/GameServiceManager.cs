using System;
using UnityEngine;
using System.Collections.Generic;

public static class GPGSIds
{
	/// <summary>
	/// A const is copied into each caller at compile time, so changing it means rebuilding those
	/// callers.
	/// </summary>
	public const string acheivement_welcome = "ACHIEVEMENT_WELCOME_ID";
}
#region Enum's
/// <summary>
/// None is 0, so an unassigned AlertType field reads as None.
/// </summary>
public enum AlertType
{
	None,
	Quit,
	Rate,
	Share
};

/// <summary>
/// NotDetermined is 0, so it is the value of an unassigned field.
/// </summary>
public enum OSNotificationPermission
{
	NotDetermined,
	Denied,
	Authorized
};

/// <summary>
/// MyAdsManager passes Menu, InGame, LevelComplete and LevelFail to AdsManager.SetStatus or
/// SetStatusWithDelay. The last two wait a configured delay. It does this only on Android and not
/// when IsTurnOffAdSetup is set.
/// </summary>
public enum ReachedPage
{
	None,
	Menu,
	InGame,
	LevelComplete,
	LevelFail,
	Others
};

/// <summary>
/// The int overload of MyAdsManager.Call_RewardVideo maps 0 to Coins, 1 to Unlock, 2 to
/// WatchToResume and 3 to DoubleReward. That is not this numbering, since Coins is 1, so never cast
/// that int straight to RewardType.
/// </summary>
public enum RewardType
{
	None,
	Coins,
	Unlock,
	WatchToResume,
	DoubleReward,
	ShopVideo
};

/// <summary>
/// MyAdsManager's background sign-in passes None.
/// </summary>
public enum SignInEvent
{
	None,
	LeaderBoard,
	Achievement
};

public enum SocialEnumType
{
	Like,
	Subscribe,
	Follow,
	Insta
};

/// <summary>
/// Menu is 0, so default(eBGSoundSource) is Menu, not NOSound.
/// </summary>
public enum eBGSoundSource
{
	Menu,
	GamePlay,
	NOSound
};

/// <summary>
/// noSound is 0 and so is the value of an unassigned field.
/// </summary>
public enum eEffectSoundSource
{
	noSound,
	Button,
	LevelFail,
	LevelComplete,
	ArrowPull,
	ArrowHit,
	ArrowRelease,
	LevelFailResume,
};

/// <summary>
/// Values are explicit, so reordering members keeps their numbers. MyAdsManager reports ResumeGame,
/// CharacterUnlock, DoubleReward and ShopVideo; its coin video adds 500 coins itself rather than
/// reporting Coin.
/// </summary>
public enum eVIDEO_ADS_STATE
{
	None = 0,
	Coin = 1,
	ResumeGame = 2,
	CharacterUnlock = 3,
	DoubleReward = 4,
	ShopVideo = 5

};

/// <summary>
/// Numbering starts at 0: Achievement_1 is 0 and Achievement_25 is 24, so Achievement_n casts to n
/// - 1.
/// </summary>
public enum eACHIEVEMENTS_STATE
{

	Achievement_1,
	Achievement_2,
	Achievement_3,
	Achievement_4,
	Achievement_5,
	Achievement_6,
	Achievement_7,
	Achievement_8,
	Achievement_9,
	Achievement_10,
	Achievement_11,
	Achievement_12,
	Achievement_13,
	Achievement_14,
	Achievement_15,
	Achievement_16,
	Achievement_17,
	Achievement_18,
	Achievement_19,
	Achievement_20,
	Achievement_21,
	Achievement_22,
	Achievement_23,
	Achievement_24,
	Achievement_25,



};



/// <summary>
/// Members are numbered implicitly from None = 0, so StartAdLoading is 5.
/// </summary>
public enum eADS_STATE
{

	None,

	Menu, /** MENU,*/
	GamePlay, /** GAMEPLAY*/
	LevelComplete, /** LEVELCOMPLETE */
	LevelFailed, /** LEVELFAILED */
	StartAdLoading,
};

/// <summary>
/// Numbers are implicit: CoinPack1 is 15 and CoinPack10 is 24. Unity stores enum fields as ints, so
/// inserting a member shifts every later value in saved scenes and prefabs; add new members at the
/// end.
/// </summary>
public enum eBUTTON_CALL_STATE
{
	None,
	SignIn,
	ShowLeaderboard,
	ShowAchievement,
	SubmitScore,
	SubmitAchievement,
	PromoCode,
	ShowGPlus,
	HideGPlus,
	RewardVideoAds,
	CoinVideoAds,
	ResumeVideoAds,
	CharacterUnlockVideoAds,
	ShopVideoAds,
	Discount,
	CoinPack1,
	CoinPack2,
	CoinPack3,
	CoinPack4,
	CoinPack5,
	CoinPack6,
	CoinPack7,
	CoinPack8,
	CoinPack9,
	CoinPack10,
	MoreGames,
	FBShare,
	FBLike,
	Share_Normal,
	Rate,
	WhatsAppShare,
	FreeCash_GPlus,
	FreeCash_FB,
	FreeCash_twitter,
	FreeCash_Youtube,
	FreeCash_Insta,
	NoAds,
	UnlockAllLevels,
	UnlockAllUpgrades,
	UnlockAllLevelsAndUpgrades,
	FB_Share_NEWSDK,
	Unlock_Bows,
	Unlock_Arrow,
	Unlock_Gloves,
	Unlock_BowsArrow,
	Unlock_TimeLevels,
	Unlock_SP1,
	Unlock_SP2,
	Unlock_SP3,
	Unlock_SP4,
};

public enum eDEVICEQUALITY
{
	None,
	Low,
	Medium,
	HighEnd,
};

/// <summary>
/// Implicit numbering here too: None is 0, and inserting a member renumbers everything after it.
/// </summary>
public enum eGameState
{
	None,
	Menu,
	LevelSelection,
	VehicleSelection,
	Settings,
	Store,
	Shop,
	GamePlay,
	Pause,
	LevelFailed,
	LevelWin,
	Theme,
	SpecialOffer,
	TimeAttack,
	Rate,
	Share,
	TimeAttackComplete,
	ResumeLevel,
	FreeCash,
	Discount,
	ModeSelection,
};
#endregion



namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
		float getAverageSessionLength();

		float getChurnProbability();

		int getDaysSinceLastPlayed();

		int getNumberOfPurchases();

		int getNumberOfSessions();

		float getSessionPercentile();

		float getSpendPercentile();

		float getSpendProbability();

		float getHighSpenderProbability();

		float getTotalSpendNext28Days();
	}
}
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Com.Google.Android.Gms.Common.Api.Status getStatus();
	}

	/// <summary>
	/// R must implement Result, so onResult always receives something that exposes getStatus().
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}
}
namespace Com.Google.Android.Gms.Games.Stats
{
	/// <summary>
	/// As a Result it exposes getStatus() as well as getPlayerStats().
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{

		PlayerStats getPlayerStats();

	}

	public interface Stats
	{
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}



namespace CoverShooter
{
	public enum AimStep
	{
		// (Default) No step; not aiming.
		None = 0,
		// Entered the aim state this frame.
		Enter = 1,
		// Ongoing aim state this frame; previous frame also in aim state.
		Aiming = 2,
	}
	/// <summary>
	/// Pistol is 0, so an unassigned WeaponType is Pistol.
	/// </summary>
	public enum WeaponType
	{
		// Pistol weapon type.
		Pistol = 0,
		// Rifle weapon type.
		Rifle = 1,
	}

}

namespace GoogleMobileAds.Common
{
	using System;
	using System.Collections.Generic;
	using GoogleMobileAds.Api;

	public interface ICustomNativeTemplateClient
	{
		string GetTemplateId();
		byte[] GetImageByteArray(string key);
		List<string> GetAvailableAssetNames();
		string GetText(string key);
		void PerformClick(string assetName);
		void RecordImpression();
	}
}





#region GoogleMobAds Enums

namespace GoogleMobileAds.Api
{
	using System;

	/// <summary>
	/// Represents the gender of a user, used for demographic ad targeting.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Gender is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Gender is male.
		/// </summary>
		Male,

		/// <summary>
		/// Gender is female.
		/// </summary>
		Female,
	}

}

#endregion


#region GoogleMobAds Interfaces
namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// This interface is implemented to create an IAdLoaderClient to request ad types 
	/// outside the scope of what the public API provides.
	/// </summary>
	public interface IAdLoaderClient
	{
		/// <summary>
		/// This event is fired when an ad fails to load.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// Fired when a custom native ad has been loaded successfully.
		/// </summary>
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary>
		/// This method loads an ad.
		/// </summary>
		void LoadAd(AdRequest request);
	}


	/// <summary>
	/// This interface is implemented to send banner events to a listening class.
	/// </summary>
	public interface IBannerClient
	{
		/// <summary>
		/// This event is fired when the ad view receives an ad.
		/// </summary>
		event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>
		/// This event is fired when an ad request failed.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// This event is fired when the banner ad view is opened.
		/// </summary>
		event EventHandler<EventArgs> OnAdOpening;

		/// <summary>
		/// This event is fired when the banner ad view is closed.
		/// </summary>
		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// This event is fired when the banner ad view would leave the application.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates a banner ad view.
		/// </summary>
		void CreateBannerView(string adUnitId,
		                      AdSize adSize, AdPosition position);

		/// <summary>
		/// Creates a banner ad view with the specified position on the screen.
		/// </summary>
		void CreateBannerView(string adUnitId,
		                      AdSize adSize, int x, int y);

		/// <summary>
		/// Signals the banner ad view to load an ad, with the specified ad targeting options.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner ad view on the screen.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner ad view on the screen.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Removes the banner ad view and releases its resources.
		/// </summary>
		void DestroyBannerView();
	}

	/// <summary>
	/// This interface is implemented to send interstitial events to a listening class.
	/// </summary>
	public interface IInterstitialClient
	{
		/// <summary>
		/// This event is fired when an interstitial ad finishes loading.
		/// </summary>
		event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>
		/// This event is fired when an interstitial ad fails to load.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// This event is fired when an interstitial ad opens.
		/// </summary>
		event EventHandler<EventArgs> OnAdOpening;

		/// <summary>
		/// This event is fired when an interstitial ad closes.
		/// </summary>
		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// This event is fired when an interstitial ad would leave the application.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates an empty interstitial for a specific ad unit..
		/// </summary>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Signals the interstitial to load an ad, with the specified ad targeting options.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Determines if the interstitial has loaded.
		/// </summary>
		/// <returns><c>true</c> if the interstitial has loaded; otherwise, <c>false</c>.</returns>
		bool IsLoaded();

		/// <summary>
		/// Signals the interstitial to show itself on the screen.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Signals the interstitial to clean up its resources.
		/// </summary>
		void DestroyInterstitial();
	}

	/// <summary>
	/// This interface is implemented to send native express events to a listening class.
	/// </summary>
	public interface INativeExpressAdClient
	{
		/// <summary>
		/// This event is fired when the native express ad view receives an ad.
		/// </summary>
		event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>
		/// This event is fired when a native express ad request failed.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// This event is fired when the native express ad view is opened.
		/// </summary>
		event EventHandler<EventArgs> OnAdOpening;

		/// <summary>
		/// This event is fired when the native express ad view is closed.
		/// </summary>
		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// This event is fired when the native express ad view would leave the application.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates a native express ad view.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId,
									   AdSize adSize,
									   AdPosition position);

		/// <summary>
		/// Creates a native express ad view with the specified position on the screen.
		/// </summary>
		void CreateNativeExpressAdView(string adUnitId,
									   AdSize adSize,
									   int x,
									   int y);

		/// <summary>
		/// Signals the native express ad view to load an ad, with the specified ad targeting options.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the native express ad view on the screen.
		/// </summary>
		void ShowNativeExpressAdView();

		/// <summary>
		/// Hides the native express ad view on the screen.
		/// </summary>
		void HideNativeExpressAdView();

		/// <summary>
		/// Removes the native express ad view and releases its resources.
		/// </summary>
		void DestroyNativeExpressAdView();
	}
}
#endregion
namespace GoogleMobileAds.Api
{
	using System;

	/// <summary>
	/// Places an ad at the top, bottom, or any combination of the horizontal and
	/// vertical edges of the screen. A banner that uses smart sizing for its width
	/// will fill the horizontal width of its container and be placed along that
	/// edge.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Top of the screen.
		/// </summary>
		Top,

		/// <summary>
		/// Bottom of the screen.
		/// </summary>
		Bottom,

		/// <summary>
		/// Upper left of the screen.
		/// </summary>
		TopLeft,

		/// <summary>
		/// Upper right of the screen.
		/// </summary>
		TopRight,

		/// <summary>
		/// Lower left of the screen.
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Lower right of the screen.
		/// </summary>
		BottomRight,

		/// <summary>
		/// Center of the screen.
		/// </summary>
		Center
	}
}
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// This enum is used to specify native ad type when building a request.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// Specifies an ad request for a custom native ad type.
		/// </summary>
		CustomTemplate
	}
}
