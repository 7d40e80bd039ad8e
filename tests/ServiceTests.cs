/*
 * Covers the services behind the screens: the daily bonus streak and claim, sound and its single
 * SoundsHandler, the loading bar, camera modes, achievements, rewarded videos, purchases, sign-in,
 * rate and share timing, analytics names, Facebook sharing, the menu ad, hit effects, cheats and
 * shop price labels. Most tests call the handlers' instances or static members directly, then read
 * PlayerPrefs, StaticVariables and the shared Log. Purchase requests only log failures, so grants
 * are driven through MyAdsManager.InAppSucces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CoverShooter;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The daily bonus, sound, loading, camera and the service joins.</summary>
public class ServiceTests : Session {

	/// <summary>
	/// The streak day count, read from PlayerPrefs under the key DailyBonusScript exposes.
	/// </summary>
	static int Days { get { return PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount); } }

	static void LastLogin(int daysAgo) {
		// Stores today minus daysAgo as a current-culture date string under CheckDailyBonus, which
		// the next DailyBonusScript takes as the last check.
		PlayerPrefs.SetString("CheckDailyBonus", DateTime.Today.AddDays(-daysAgo).ToString());
	}

	[Fact]
	public void DailyBonusStreakGrowsOnlyAfterYesterdaysClaim() {
		// Each new component re-evaluates the stored date and claim state when it is added. The
		// first one, with nothing stored, offers day 1.
		new GameObject().AddComponent<DailyBonusScript>();
		Assert.True(DailyBonusScript.isDailyBonusAvaliable);
		Assert.Equal(1, Days);

		// A bonus already claimed today is not offered again.
		DailyBonusScript.i_DailyBonusClaimedState = 1;
		new GameObject().AddComponent<DailyBonusScript>();
		Assert.False(DailyBonusScript.isDailyBonusAvaliable);

		// Last check yesterday, with the bonus claimed: the streak grows to 2 and the claim state
		// resets to 0.
		LastLogin(1);
		new GameObject().AddComponent<DailyBonusScript>();
		Assert.True(DailyBonusScript.isDailyBonusAvaliable);
		Assert.Equal(2, Days);
		Assert.Equal(0, DailyBonusScript.i_DailyBonusClaimedState);

		// Last check yesterday, but unclaimed (the state was reset above): the streak falls back
		// to 1.
		LastLogin(1);
		new GameObject().AddComponent<DailyBonusScript>();
		Assert.Equal(1, Days);

		DailyBonusScript.i_DailyBonusClaimedState = 1;
		// A gap of three days restarts at day 1 even though the last bonus was claimed.
		LastLogin(3);
		new GameObject().AddComponent<DailyBonusScript>();
		Assert.True(DailyBonusScript.isDailyBonusAvaliable);
		Assert.Equal(1, Days);
	}

	[Fact]
	public void ClaimAddsTheDaysCoinsAndClosesThePage() {
		LastLogin(1);
		// Day 2 claimed yesterday makes today day 3, so the Day3 marker shows and Day1 does not.
		PlayerPrefs.SetInt(DailyBonusScript._dailyBonusDaysCount, 2);
		DailyBonusScript.i_DailyBonusClaimedState = 1;
		Menu();
		Assert.NotNull(On("Day3"));
		Assert.Null(On("Day1"));

		Do("click Claim", "wait 1");
		Assert.Equal(1500, StaticVariables.iTotalCoins);
		Assert.Equal(1, DailyBonusScript.i_DailyBonusClaimedState);
		Assert.Contains("TOAST: congratulations, 1500 Coins Added Successfully", Log);
		Assert.Null(On("DailyBonusPage"));

		DailyBonusUIHandler bonus = UnityEngine.Object.FindObjectOfType<DailyBonusUIHandler>();
		// Rewards by streak day. OnClaimClick reads the stored count, so day 3 gives rewards[2] =
		// 1500, and days 6 and 7 both give 7500.
		int[] rewards = { 500, 1000, 1500, 3000, 5000, 7500, 7500 };
		for (int day = 1; day <= 7; day++) {
			StaticVariables.iTotalCoins = 0;
			PlayerPrefs.SetInt(DailyBonusScript._dailyBonusDaysCount, day);
			bonus.OnClaimClick();
			Assert.Equal(rewards[day - 1], StaticVariables.iTotalCoins);
		}
	}

	[Fact]
	public void SoundsButtonTogglesTheFlagVolumesAndIcon() {
		Menu();
		// Sounds off sets the flag, the listener and both sources to 0 and swaps the icon. Sounds
		// on restores the flag, the listener and the vehicle source to 1.
		Do("click Settings", "wait 2", "click Sounds", "wait 0.2");
		Assert.Equal(0, StaticVariables.iSoundStatus);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, SoundsHandler.Instance._EffectsSoundssource.volume);
		Assert.Equal(0, SoundsHandler.Instance._BGSoundsource.volume);
		Assert.Equal("SoundOffIcon", On("Sounds").GetComponent<Image>().sprite.name);

		Do("click Sounds", "wait 0.2");
		Assert.Equal(1, StaticVariables.iSoundStatus);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, SoundsHandler.Instance.VehicleSoundSource.volume);
		Assert.Equal("SoundOnIcon", On("Sounds").GetComponent<Image>().sprite.name);

		SoundsHandler first = SoundsHandler.Instance;
		// A second copy of the audio object does not replace the first instance, and the copy
		// itself is removed.
		UnityEngine.Object.Instantiate(first.gameObject);
		Assert.Same(first, SoundsHandler.Instance);
		Assert.Null(On("Audio(Clone)"));
	}

	[Fact]
	public void LoadingBarWaitsTwoSecondsThenRisesToTheNamedScene() {
		Scenes.Launch();
		Engine.Frame();
		Image bar = On("ProgressBar").GetComponent<Image>();
		Text percent = On("Percent").GetComponent<Text>(), dots = On("LoadingText").GetComponent<Text>();
		// For the first 1.9 s the bar and the percent stay at zero.
		Do("wait 1.9");
		Assert.Equal(0, bar.fillAmount);
		Assert.Equal("0 %", percent.text);

		List<int> percents = new List<int>();
		HashSet<string> texts = new HashSet<string>();
		// Samples one frame at a time, for at most 100 frames, until the scene changes.
		for (int i = 0; i < 100 && Engine.SceneName == "LoadingScene"; i++) {
			Engine.Frame();
			percents.Add(int.Parse(percent.text.Split(' ')[0]));
			texts.Add(dots.text);
		}
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.NotNull(UIHandler.Instance);
		Assert.Equal(100, percents.Last());
		// More than five distinct values, with the order unchanged by sorting, means the percent
		// rises in steps and never drops. It ends at 100.
		Assert.True(percents.Distinct().Count() > 5);
		Assert.Equal(percents.OrderBy(p => p), percents);
		// Every dot text seen is one of the four forms.
		Assert.Superset(new HashSet<string> { "Loading.", "Loading..", "Loading...", "Loading" }, texts);
	}

	[Fact]
	public void CameraButtonCyclesTheViewsAndMoveCameraFollowsBehind() {
		Drive();
		Do("wait 3");
		CameraSmoothFollow cam = On("MainCamera").GetComponent<CameraSmoothFollow>();
		Camera lens = cam.GetComponent<Camera>();
		Transform car = On("Car2").transform;
		Assert.Same(car, cam.target);
		Assert.Equal(6, cam.distance);
		Assert.Equal(2.5f, cam.height);
		// The default view sits 6 behind and 2.5 above the car, within 0.05.
		Vector3 behind = car.position + new Vector3(0, 2.5f, -6) - cam.transform.position;
		Assert.True(behind.magnitude < 0.05f);

		// Each click moves to the next mode. CP2 and CP3 look down from 20 and 40 with fields of
		// view of 45 and 60, and two clicks after CP3 reach MoveCamera at 4/10.
		Do("click Camera");
		Assert.Equal(CameraSmoothFollow.eCameraMode.CP1, cam.mMode);
		Do("click Camera");
		Assert.Equal(CameraSmoothFollow.eCameraMode.CP2, cam.mMode);
		Assert.Equal((0f, 20f, 45f), (cam.distance, cam.height, lens.fieldOfView));
		Do("click Camera");
		Assert.Equal(CameraSmoothFollow.eCameraMode.CP3, cam.mMode);
		Assert.Equal((0f, 40f, 60f), (cam.distance, cam.height, lens.fieldOfView));
		Do("click Camera", "click Camera");
		Assert.Equal(CameraSmoothFollow.eCameraMode.MoveCamera, cam.mMode);
		Assert.Equal((4f, 10f), (cam.distance, cam.height));

		// The distance eases from 4 toward 12: about halfway (8) after 1 s and exactly 12 after
		// 2.1 s.
		cam.UpdateCameraDistanceVal(12);
		Do("wait 1");
		Assert.InRange(cam.distance, 7.5f, 8.5f);
		Do("wait 1.1");
		Assert.Equal(12, cam.distance);
	}

	[Fact]
	public void AchievementsFollowRampsPlayedAndUnlockedVehicles() {
		Scenes.Launch();
		AchievementHandler handler = new GameObject().AddComponent<AchievementHandler>();
		// Sets the ramps played and the vehicle string, runs AchUnlock, and parses only the
		// achievement lines logged after that point, in logged order.
		Func<int, string, int[]> unlocked = (ramps, vehicles) => {
			PlayerPrefs.SetInt(StaticVariables.RampsPlayed, ramps);
			StaticVariables.strUnlockedVehicles = vehicles;
			int from = Log.Length;
			handler.AchUnlock();
			return Regex.Matches(Log.Substring(from), @"achievement (\d+) unlocked").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
		};
		Assert.Empty(unlocked(0, "10000000000"));
		// Ramp thresholds stack: 1 gives 0, 5 adds 2, 25 adds 6, 50 adds 8 and 100 adds 9.
		Assert.Equal(new[] { 0 }, unlocked(1, "10000000000"));
		Assert.Equal(new[] { 0, 2 }, unlocked(5, "10000000000"));
		Assert.Equal(new[] { 0, 2, 6 }, unlocked(25, "10000000000"));
		Assert.Equal(new[] { 0, 2, 6, 8 }, unlocked(50, "10000000000"));
		Assert.Equal(new[] { 0, 2, 6, 8, 9 }, unlocked(100, "10000000000"));
		// Vehicle patterns give 1, 3, 5 and 4, and the fully unlocked string adds 7.
		Assert.Equal(new[] { 1, 3, 5, 4 }, unlocked(0, "11011000100"));
		Assert.Equal(new[] { 1, 3, 5, 4, 7 }, unlocked(0, StaticVariables.strUnlockedVehiclesRef));
	}

	[Fact]
	public void RewardedVideosPayOrReachTheirCallbacks() {
		Menu();
		// Free500 adds 500. The shop's free video then adds 1000, for 1500.
		Do("click Free500", "wait 0.1");
		Assert.Equal(500, StaticVariables.iTotalCoins);
		Assert.Contains("TOAST: Congratulations you got 500 Coins..", Log);

		Do("click CoinShop", "wait 2.5", "click FreeVideo", "wait 0.1");
		Assert.Equal(1500, StaticVariables.iTotalCoins);
		Assert.Contains("TOAST: Congratulations! 1000 Coins Added Successfully..!!", Log);

		List<eBUTTON_CALL_STATE> heard = new List<eBUTTON_CALL_STATE>();
		eBUTTON_CALL_STATE[] videos = { eBUTTON_CALL_STATE.RewardVideoAds, eBUTTON_CALL_STATE.ResumeVideoAds, eBUTTON_CALL_STATE.CharacterUnlockVideoAds };
		foreach (eBUTTON_CALL_STATE video in videos) {
			// The other video kinds only hand their own state back to the callback, in call order,
			// and pay nothing.
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(video, heard.Add);
		}
		Assert.Equal(videos, heard);
		Assert.Equal(1500, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void PurchaseRequestsAreRefusedAndOnlyTheStoresReportGrants() {
		Menu();
		// All three purchase buttons log a failure and grant nothing, and the NoAds button stays.
		Do("click CoinShop", "wait 2.5", "click Buy1", "click Back", "wait 2", "click Store", "wait 2.5", "click NoAds", "click Vehicles", "wait 1.5");
		Assert.Equal(3, Count("Purchase failed"));
		Assert.Contains("Purchase failed: the store is unavailable (no_ads)", Log);
		Assert.Equal(0, StaticVariables.iTotalCoins);
		Assert.NotEqual(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
		Assert.False(AdsManager.Instance.isPurchasedNoads());
		Assert.NotNull(On("NoAds"));

		// Coins per pack for grant ids 0–4. Id 5 removes ads, and id 6 unlocks all vehicles
		// without the discount key.
		int[] packs = { 3500, 8500, 18000, 35500, 65500 };
		for (int id = 0; id < 5; id++) {
			int before = StaticVariables.iTotalCoins;
			MyAdsManager.myScript.InAppSucces(id);
			Assert.Equal(before + packs[id], StaticVariables.iTotalCoins);
		}
		MyAdsManager.myScript.InAppSucces(5);
		Assert.True(AdsManager.Instance.isPurchasedNoads());
		MyAdsManager.myScript.InAppSucces(6);
		Assert.Equal(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
		Assert.False(PlayerPrefs.HasKey(MyAdsManager.IsDiscPurhcased));
		StaticVariables.strUnlockedVehicles = "10000000000";
		// Id 7 unlocks all vehicles and also stores "true" under the discount key. The NoAds
		// button is gone within 1.1 s of the no-ads grant.
		MyAdsManager.myScript.InAppSucces(7);
		Assert.Equal(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
		Assert.Equal("true", PlayerPrefs.GetString(MyAdsManager.IsDiscPurhcased));
		Do("wait 1.1");
		Assert.Null(On("NoAds"));
	}

	[Fact]
	public void SignInButtonTogglesTheServiceAndTheIcon() {
		Menu();
		Image icon = On("SignIn").GetComponent<Image>();
		Assert.Equal("SignInIcon", icon.sprite.name);
		// Each click flips the signed-in state and the icon. Leaderboard and achievements still
		// open after signing out.
		Do("click SignIn");
		Assert.True(PlayGameServicesHandler.Instance.IsSignedIn());
		Assert.Equal("SignOutIcon", icon.sprite.name);
		Do("click SignIn");
		Assert.False(PlayGameServicesHandler.Instance.IsSignedIn());
		Assert.Equal("SignInIcon", icon.sprite.name);
		Do("click LB", "click Ach");
		Assert.Contains("Play Games: leaderboard shown", Log);
		Assert.Contains("Play Games: achievements shown", Log);
	}

	[Fact]
	public void RateAndShareOpenAfterTheDelayAtListedLevelsOnlyOnce() {
		Scenes.Launch();
		AdsManager service = AdsManager.Instance;
		// Level 4 opens neither rate nor share.
		MyAdsManager.myScript.CheckRate(4, 0.5f);
		MyAdsManager.myScript.CheckShare(4, 0.5f);
		Do("wait 1");
		Assert.False(service.IsRated || service.IsShared);

		// Rate at level 3 and share at level 5 wait out their 0.5 s delay: nothing at 0.4 s, both
		// at 0.6 s.
		MyAdsManager.myScript.CheckRate(3, 0.5f);
		MyAdsManager.myScript.CheckShare(5, 0.5f);
		Do("wait 0.4");
		Assert.False(service.IsRated || service.IsShared);
		Do("wait 0.2");
		Assert.True(service.IsRated && service.IsShared);
		Assert.Equal(1, Count("OpenURL: market://"));

		// Once rated and shared, later calls at levels 8 and 10 open no second market link or
		// share dialog.
		MyAdsManager.myScript.CheckRate(8, 0.1f);
		MyAdsManager.myScript.CheckShare(10, 0.1f);
		Do("wait 0.2");
		Assert.Equal(1, Count("OpenURL: market://"));
		Assert.Equal(1, Count("Share dialog"));
	}

	[Fact]
	public void AnalyticsNamesEachPageAndSkipsUnknownProducts() {
		Scenes.Launch();
		// A page event goes both to analytics and, with a reached flag, to Answers.
		CrashlyticsHandler.TrackEvent(ReachedPage.Menu, 3);
		Assert.Contains("Analytics event: Menu", Log);
		Assert.Contains("Answers event: Menu [reached, True]", Log);
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelComplete, 3);
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.LevelFailed, 4);
		Assert.DoesNotContain("Level_3_Complete", Log);
		// Level complete and fail events are sent after a delay of up to 1.1 s, named
		// Level_N_Complete and Level_N_Fail.
		Do("wait 1.1");
		Assert.Contains("Analytics event: Level_3_Complete", Log);
		Assert.Contains("Answers event: Level_3_Complete", Log);
		Assert.Contains("Analytics event: Level_4_Fail", Log);
		Assert.Contains("Answers event: Level_4_Fail", Log);

		int length = Log.Length;
		CrashlyticsHandler.TrackEvent(ReachedPage.Others, 3);
		CrashlyticsHandler.TrackPurchaseEvent("coins_pack_1");
		// ReachedPage.Others and an unknown product id log nothing, so the log length is
		// unchanged.
		Assert.Equal(length, Log.Length);
		// Once the product is listed with a price and currency, its purchase event reports both.
		Purchaser.Instance.productsDict["coins_pack_1"] = new Product { metadata = { localizedPrice = 0.99m, isoCurrencyCode = "USD" } };
		CrashlyticsHandler.TrackPurchaseEvent("coins_pack_1");
		Assert.Contains("Answers purchase: coins_pack_1 0.99 USD success True", Log);
		Assert.Contains("Analytics event: coins_pack_1", Log);
	}

	[Fact]
	public void FacebookShareSendsTheDescriptionOrNothing() {
		Scenes.Launch();
		FacebookHandler.Instance.Share();
		FacebookHandler.Instance.Share("Jump", "https://example.com", "I flew 3 s");
		FacebookHandler.Instance.Share("Jump", "https://example.com");
		// Sharing with no arguments, or without a description, sends an empty description.
		Assert.Equal(2, Count("Facebook share: \"\""));
		Assert.Contains("Facebook share: \"I flew 3 s\"", Log);
	}

	[Fact]
	public void MenuAdShowsClosesIntoTheNextSceneAndOpensTheMarket() {
		Menu();
		MenuAdHandler ad = MenuAdHandler.Instance;
		Assert.Null(On("MenuAd"));
		Texture2D art = new Texture2D(4, 2);
		// Enable shows the ad with the given texture as its sprite.
		ad.Enable(art);
		Assert.NotNull(On("MenuAd"));
		Assert.Same(art, ad.menuAdBg.sprite.texture);
		// Close hides the ad at once. The move to the loading scene follows between 0.4 s and 0.6
		// s.
		ad.Close();
		Assert.Null(On("MenuAd"));
		Do("wait 0.4");
		Assert.Equal("MenuScene", Engine.SceneName);
		Do("wait 0.2");
		Assert.Equal("LoadingScene", Engine.SceneName);

		Do("wait 3");
		MenuAdHandler.Instance.Enable(art);
		// A click on the ad opens the market link and hides the ad.
		MenuAdHandler.Instance.ClickOnAd();
		Assert.Contains("OpenURL: market://details?id=com.example.rampjump", Log);
		Assert.Null(On("MenuAd"));
		Do("wait 0.6");
		Assert.Equal("LoadingScene", Engine.SceneName);
	}

	[Fact]
	public void HitEffectCopiesTheEffectAtTheRootOffTheSurface() {
		HitEffect target = new GameObject("Wall").AddComponent<HitEffect>();
		Hit hit = new Hit(new Vector3(1, 2, 3), new Vector3(0, 0, -1), 10, null);
		// With no Effect set a hit creates nothing, so the wall stays the only root.
		target.OnHit(hit);
		Assert.Single(Engine.Roots());

		GameObject effect = new GameObject("Spark");
		effect.SetActive(false);
		new GameObject("Glow").transform.parent = effect.transform;
		effect.transform.parent = target.transform;
		target.Effect = effect;
		// The copy is made at the root with its child, and placed 0.1 along the normal: (1, 2, 3)
		// + 0.1 × (0, 0, −1) = (1, 2, 2.9). The inactive original is left untouched.
		target.OnHit(hit);
		GameObject copy = On("Spark(Clone)");
		Assert.NotNull(copy);
		Assert.Null(copy.transform.parent);
		Assert.Equal(1, copy.transform.childCount);
		Assert.Equal((1f, 2f, 2.9f), (copy.transform.position.x, copy.transform.position.y, copy.transform.position.z));
		Assert.False(effect.activeSelf);
	}

	[Fact]
	public void CheatsUnlockLevelsVehiclesOrAddCoins() {
		Scenes.Launch();
		// Cheat 1 unlocks every level but not the vehicles. Cheat 2 unlocks the vehicles, and
		// cheat 3 leaves the coin total at 100000.
		MyAdsManager.myScript.OnUnlockCheat(1);
		Assert.Equal(StaticVariables.iTotalLevels, StaticVariables.iUnlockLevels);
		Assert.NotEqual(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
		MyAdsManager.myScript.OnUnlockCheat(2);
		Assert.Equal(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
		MyAdsManager.myScript.OnUnlockCheat(3);
		Assert.Equal(100000, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void ShopLabelsShowCoinAmountsAndStorePricesOrBuy() {
		Menu();
		Do("click CoinShop", "wait 2.5");
		// Labels show the coin amounts. Buy2 shows "Buy" until a price is stored in PlayerPrefs
		// under coins_pack_2.
		Assert.Equal("1000", TextOf("FreeVideo"));
		Assert.Equal("3500", TextOf("Pack1Coins"));
		Assert.Equal("65500", TextOf("Pack5Coins"));
		Assert.Equal("Buy", TextOf("Buy2"));

		PlayerPrefs.SetString("coins_pack_2", "$1.99");
		Do("click Back", "wait 2", "click CoinShop", "wait 2.5");
		Assert.Equal("$1.99", TextOf("Buy2"));
		Text label = new GameObject().AddComponent<Text>();
		// Index 1 reads the coins_pack_2 price. Index 0 has no stored price and falls back to
		// "Buy".
		MyAdsManager.myScript.Set_InAppPrice(label, 1);
		Assert.Equal("$1.99", label.text);
		MyAdsManager.myScript.Set_InAppPrice(label, 0);
		Assert.Equal("Buy", label.text);
	}
}
