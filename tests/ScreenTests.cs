/*
 * Walks the player-facing flows end to end: launch and loading, menu pages and Back, the rate and
 * discount pop-ups, vehicle unlocking, the walk to the car, the jump and level complete, pause,
 * and smaller scene pieces. Each test starts from a Session entry point (Scenes.Launch, Menu,
 * GameScene or Drive). It then drives the game with command strings passed to Do, with waits in
 * simulated seconds. Afterwards it checks which named objects exist, the static StaticVariables
 * fields, and lines written to the shared Log.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs a player does on screen, through the start's scenes and buttons.</summary>
public class ScreenTests : Session {

	[Fact]
	public void LaunchShowsTheLoadingBarThenTheMenu() {
		Scenes.Launch();
		// At 1 s the loading bar is up. By 5 s in total the menu scene has loaded, with menu
		// music, an interstitial request for the menu at level 0, and the sign-in icon in its
		// signed-out form.
		Do("wait 1");
		Assert.NotNull(On("ProgressBar"));
		Do("wait 4");
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.NotNull(On("MenuPage"));
		Assert.Equal(eGameState.Menu, StaticVariables.mGameState);
		Assert.Contains("(sound) Music plays MenuMusic", Log);
		Assert.Contains("Interstitial ad: Menu, level 0", Log);
		Assert.Equal("SignInIcon", On("SignIn").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void MenuPagesOpenAndBackReturnsToTheOpener() {
		Menu();
		// The first Back comes only 0.7 s after Play, while the modes page is still opening, and
		// the modes page must stay up. Only the second Back, after the page has settled, returns
		// to the menu.
		Do("click Play", "wait 0.7", "click Back", "wait 2");
		Assert.NotNull(On("ModesPage"));
		Assert.Null(On("MenuPage"));
		Do("click Back", "wait 2");
		Assert.NotNull(On("MenuPage"));
		Assert.Null(On("ModesPage"));

		// A shop opened from Settings must return to Settings rather than the menu.
		Do("click Settings", "wait 2", "click CoinShop", "wait 2.5");
		Assert.NotNull(On("ShopPage"));
		Assert.Null(On("SettingsPage"));
		Do("click Back", "wait 2");
		Assert.NotNull(On("SettingsPage"));
		Assert.Null(On("ShopPage"));

		// The same shop opened from the store must return to the store, so Back follows whichever
		// page opened the shop.
		Do("click Back", "wait 2", "click Store", "wait 2.5", "click CoinShop", "wait 2.5", "click Back", "wait 2.5");
		Assert.NotNull(On("StorePage"));
		Do("click Back", "wait 2");
		Assert.NotNull(On("MenuPage"));
	}

	[Fact]
	public void RatePopUpsRateLaterOrNo() {
		Menu();
		Do("click Rate", "wait 1");
		Assert.NotNull(On("Rate1Page"));
		// RateNo closes the first pop-up and leaves the game in the Menu state.
		Do("click RateNo", "wait 0.1");
		Assert.Null(On("Rate1Page"));
		Assert.Equal(eGameState.Menu, StaticVariables.mGameState);

		Do("click Rate", "wait 1", "click RateYes", "wait 1");
		Assert.Null(On("Rate1Page"));
		Assert.NotNull(On("Rate2Page"));
		// RateLater closes the second pop-up without marking the game rated, so the Rate button
		// stays.
		Do("click RateLater", "wait 0.1");
		Assert.Null(On("Rate2Page"));
		Assert.False(AdsManager.Instance.IsRated);
		Assert.NotNull(On("Rate"));

		// RateNow opens the market link and sets IsRated at once. About 0.6 s later the pop-up and
		// the Rate button are both gone.
		Do("click Rate", "wait 1", "click RateYes", "wait 1", "click RateNow");
		Assert.Contains("OpenURL: market://details?id=com.example.rampjump", Log);
		Assert.True(AdsManager.Instance.IsRated);
		Do("wait 0.6");
		Assert.Null(On("Rate2Page"));
		Assert.Null(On("Rate"));
	}

	[Fact]
	public void MenuDiscountPopUpShowsEveryOtherTimeUntilBoughtOrSwitchedOff() {
		Menu();
		// Claim is pressed first (it closes the daily bonus page, as ServiceTests shows), so the
		// round trips below start from a bare menu.
		Do("click Claim", "wait 2");
		// One round trip to the modes page and back, reporting whether the discount page is up
		// afterwards. False then true means the page shows on every other return.
		bool shownAfterModes() {
			Do("click Play", "wait 3", "click Back", "wait 3");
			return On("DiscountPage") != null;
		}
		Assert.False(shownAfterModes());
		Assert.True(shownAfterModes());
		Assert.Equal("Get Special Discount of 50% OFF!!", TextOf("DiscountText"));
		// The discount button asks for the unlock_all_discount product, and the request only logs
		// a failure here.
		Do("click Discount");
		Assert.Contains("Purchase failed: the store is unavailable (unlock_all_discount)", Log);
		Do("click DiscountCancel", "wait 1");
		Assert.Null(On("DiscountPage"));
		Assert.Equal(eGameState.Menu, StaticVariables.mGameState);

		// With isneeddiscpopup at 0 the page is suppressed. Two trips cover both the odd and the
		// even return.
		AdsManager.Instance.isneeddiscpopup = 0;
		Assert.False(shownAfterModes() || shownAfterModes());
		AdsManager.Instance.isneeddiscpopup = 1;
		// With the flag back at 1, granting product 7 (the discount unlock, as ServiceTests shows)
		// must also stop the page.
		MyAdsManager.myScript.InAppSucces(7);
		Assert.False(shownAfterModes() || shownAfterModes());
	}

	[Fact]
	public void FreeRoamFadesAndLoadsTheGameScene() {
		// Set to 1 so no discount page appears when Game loads.
		// DiscountPageShowsOnFirstOpenWhileACarIsLocked resets it to 0 to make the page show
		// again.
		PlayerPrefs.SetInt("FirstTimeOpenDiscount", 1);
		Menu();
		Do("click Play", "wait 2", "click FreeRoam", "wait 0.3");
		// At 0.3 s the fade is fully opaque while still in the menu scene. At 0.6 s the loading
		// scene is up, and Game follows about 3.5 s later.
		Assert.Equal(1, On("Fade").GetComponent<Image>().color.a);
		Assert.Equal("MenuScene", Engine.SceneName);
		Do("wait 0.3");
		Assert.Equal("LoadingScene", Engine.SceneName);
		Do("wait 3.5");
		Assert.Equal("Game", Engine.SceneName);
		Assert.NotNull(On("VehicleSelectionPage"));
		Assert.NotNull(On("MyChar"));
		Assert.Equal(eGameState.VehicleSelection, StaticVariables.mGameState);
	}

	[Fact]
	public void VehicleSelectionUnlocksByCoinsVideosOrShare() {
		GameScene();
		Do("enter DummyCar4 MyChar");
		// DummyCar4 is locked and priced at 4500 coins, with no video unlock offered.
		Assert.NotNull(On("LockedPanel"));
		Assert.Equal("4500", TextOf("Buy"));
		Assert.Null(On("VideoUnlock"));
		// Buying with too few coins sends the player to the shop instead of spending, and hides
		// the selection page.
		Do("click Buy", "wait 2.5");
		Assert.NotNull(On("ShopPage"));
		Assert.Null(On("VehicleSelectionPage"));
		Do("click Back", "wait 2");
		Assert.NotNull(On("VehicleSelectionPage"));

		StaticVariables.iTotalCoins = 5000;
		// 5000 − 4500 leaves 500. The unlocked string has one character per vehicle, so the fourth
		// character turns to 1: "10010000000".
		Do("enter DummyCar4 MyChar", "click Buy");
		Assert.Equal(500, StaticVariables.iTotalCoins);
		Assert.Equal("10010000000", StaticVariables.strUnlockedVehicles);
		Assert.NotNull(On("UnlockedPanel"));
		Assert.Null(On("LockedPanel"));
		Do("leave DummyCar4 MyChar");
		Assert.Null(On("UnlockedPanel"));

		Do("enter DummyCar3 MyChar");
		Assert.Equal("Watch 10 Videos to Unlock", TextOf("VideoUnlock"));
		Assert.Null(On("Buy"));
		// DummyCar3 unlocks by videos. After 9 of the 10 clicks the label counts down to 1, and
		// the tenth flips the third character: "10110000000".
		for (int i = 0; i < 9; i++) {
			Do("click VideoUnlock");
		}
		Assert.Equal("Watch 1 Videos to Unlock", TextOf("VideoUnlock"));
		Do("click VideoUnlock");
		Assert.NotNull(On("UnlockedPanel"));
		Assert.Equal("10110000000", StaticVariables.strUnlockedVehicles);

		Do("enter DummyCar2 MyChar");
		Assert.NotNull(On("ShareUnlock"));
		// DummyCar2 unlocks by a share with an empty description, which flips the second
		// character.
		Do("click ShareUnlock");
		Assert.Contains("Facebook share: \"\"", Log);
		Assert.Equal("11110000000", StaticVariables.strUnlockedVehicles);
		Assert.NotNull(On("UnlockedPanel"));

		// The free-cash video adds 1000, so 500 + 1000 = 1500.
		Do("click FreeCash", "wait 2.5", "click FreeCashVideo");
		Assert.Equal(1500, StaticVariables.iTotalCoins);
		Do("click Back", "wait 2");
		Assert.NotNull(On("VehicleSelectionPage"));
		// The Menu button leaves through the loading scene, with MenuScene stored as the scene to
		// load next.
		Do("click Menu", "wait 0.1");
		Assert.Equal("LoadingScene", Engine.SceneName);
		Assert.Equal("MenuScene", StaticVariables.str_SceneToLoad);
	}

	[Fact]
	public void PlayWalksThePlayerToTheDoorThenStartsPlay() {
		GameScene();
		// Play swaps the dummy for the real Car1 and puts the player at the car's _carOpenPos.
		Do("enter DummyCar1 MyChar", "click Play", "wait 0.6");
		Assert.Null(On("DummyCar1"));
		GameObject car = On("Car1");
		Assert.NotNull(car);
		Assert.Equal(car.GetComponent<VehicleController>()._carOpenPos.position, On("Player").transform.position);
		Do("wait 0.5");
		// At 1.1 s the entry animation has started. At 3.2 s the door stands open at 45°. At 5.8 s
		// it is closed again with its sound, and the attempt count is still 0.
		Assert.Contains("(animation) Player: EntryCar", Log);
		Do("wait 2.1");
		Assert.Equal(45, On("Car1Door").transform.localEulerAngles.y, 1);
		Do("wait 2.6");
		Assert.Equal(0, On("Car1Door").transform.localEulerAngles.y, 1);
		Assert.Contains("(sound) VehicleSounds plays DoorClose", Log);
		Assert.Equal(0, StaticVariables.iTotalAttempt);

		// By 6.3 s play has begun: the player and door are gone, the driver is shown, and the car
		// is controllable and followed by the main camera. The attempt count is now 1, and an
		// interstitial is requested for level 1.
		Do("wait 0.5");
		Assert.Equal(eGameState.GamePlay, StaticVariables.mGameState);
		Assert.NotNull(On("InGamePage"));
		Assert.Null(On("Player"));
		Assert.Null(On("Car1Door"));
		Assert.NotNull(On("Car1Driver"));
		Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Same(car.transform, On("MainCamera").GetComponent<CameraSmoothFollow>().target);
		Assert.Equal(1, StaticVariables.iTotalAttempt);
		Assert.Contains("Interstitial ad: InGame, level 1", Log);
	}

	[Fact]
	public void JumpCountsAirTimeAndCompletesTheLevel() {
		Drive();
		RCC_CarControllerV3 car = On("Car2").GetComponent<RCC_CarControllerV3>();
		CameraSmoothFollow cam = On("MainCamera").GetComponent<CameraSmoothFollow>();
		// Each trigger sets its own car limits and camera framing. After ramp entry: maxspeed 120
		// and camera 8/3. After ramp exit: 300, torque 4000 and camera 14/6. After jump entry: 200
		// and torque 2000.
		Do("enter Car2 RampEntryCamera", "wait 2.1");
		Assert.Equal(120, car.maxspeed);
		Assert.Equal((8f, 3f), (cam.distance, cam.height));
		Do("enter Car2 RampExitCamera", "wait 2.1");
		Assert.Equal((300f, 4000f), (car.maxspeed, car.engineTorque));
		Assert.Equal((14f, 6f), (cam.distance, cam.height));

		Do("enter Car2 JumpEntryCamera", "wait 1");
		Assert.Equal((200f, 2000f), (car.maxspeed, car.engineTorque));
		Assert.NotNull(On("AirTime"));
		// Air time counts up while airborne, so after 1 s the shown value is within 0.02 of 1.
		Assert.InRange(float.Parse(TextOf("AirTime").Split(' ')[0]), 0.98f, 1.02f);
		// Touching the ground freezes the shown value and removes the iTween on the AirTime label.
		Do("hit Car2 Ground");
		string landed = TextOf("AirTime");
		Do("wait 0.5");
		Assert.Equal(landed, TextOf("AirTime"));
		Assert.Null(On("AirTime").GetComponent<iTween>());

		Camera follow = cam.GetComponent<Camera>(), shake = On("ShakeCamera").GetComponent<Camera>();
		// The shake trigger swaps the follow camera for the shake camera for roughly a second,
		// then swaps back.
		Do("enter Car2 ShakeCamCollider");
		Assert.False(follow.enabled);
		Assert.True(shake.enabled);
		Do("wait 1.1");
		Assert.True(follow.enabled);
		Assert.False(shake.enabled);

		// The car is given speed before the exit trigger. After it, the in-game page hides at
		// once, and level complete appears between 4.5 s and 5.7 s.
		car.speed = 50;
		Do("enter Car2 JumpExitCamera");
		Assert.Null(On("InGamePage"));
		Do("wait 4.5");
		Assert.Null(On("LevelCompletePage"));
		Do("wait 1.2");
		Assert.NotNull(On("LevelCompletePage"));
	}

	[Fact]
	public void LevelCompletePaysTheAirTimeRewardAndNextPicksRateShareOrPlay() {
		Drive();
		Do("enter Car2 JumpEntryCamera", "wait 1.5", "hit Car2 Ground", "enter Car2 JumpExitCamera", "wait 1.2");
		// The exact air time is only held in a private field, so it is read by reflection. For
		// example, 1.503 s gives CeilToInt(150.3) + 100 = 251 coins.
		float air = (float)typeof(InGameUIHandler).GetField("i_AirtimeVal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(InGameUIHandler.Instance);
		int reward = Mathf.CeilToInt(air * 100) + 100;
		Assert.NotNull(On("LevelCompletePage"));
		Assert.Equal(air.ToString("00.000") + " sec", TextOf("AirTimeResult"));
		Assert.Equal(reward, StaticVariables.iTotalCoins);
		// The reward label counts up, so it differs from the reward at first and matches it 1.6 s
		// later.
		Assert.NotEqual(reward.ToString(), TextOf("Reward"));
		Do("wait 1.6");
		Assert.Equal(reward.ToString(), TextOf("Reward"));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.RampsPlayed));
		// Achievement 0 is the one that follows one played ramp (see
		// AchievementsFollowRampsPlayedAndUnlockedVehicles).
		Assert.Equal(reward, PlayerPrefs.GetInt("NEWBEST"));
		Assert.NotNull(On("NewBest"));
		Assert.Contains("Play Games: score " + reward + " submitted", Log);
		Assert.Contains("Play Games: achievement 0 unlocked", Log);
		Assert.Contains("Interstitial ad: LevelComplete, level 1", Log);

		// 2X doubles both the coins and the label, then hides its own button.
		Do("click 2X", "wait 1.6");
		Assert.Equal(2 * reward, StaticVariables.iTotalCoins);
		Assert.Equal((2 * reward).ToString(), TextOf("Reward"));
		Assert.Null(On("2X"));

		// The next Play depends on the attempt count: 2 opens the rate page, 5 the share page, and
		// 3 goes straight to vehicle selection. The state is set back to LevelWin before each
		// further click.
		StaticVariables.iTotalAttempt = 2;
		Do("click Play", "wait 1");
		Assert.NotNull(On("RatePage"));
		StaticVariables.mGameState = eGameState.LevelWin;
		StaticVariables.iTotalAttempt = 5;
		Do("click Play", "wait 1");
		Assert.NotNull(On("SharePage"));
		StaticVariables.mGameState = eGameState.LevelWin;
		StaticVariables.iTotalAttempt = 3;
		Do("click Play", "wait 3");
		Assert.Equal("Game", Engine.SceneName);
		Assert.NotNull(On("VehicleSelectionPage"));
	}

	[Fact]
	public void PauseFreezesTimeAndLeavesThroughTheLoadingScene() {
		Drive();
		Do("click Pause", "wait 0.1");
		Assert.NotNull(On("PausePage"));
		// A time scale of 0 also stops Time.time across a one-second wait.
		Assert.Equal(0, Time.timeScale);
		float now = Time.time;
		Do("wait 1");
		Assert.Equal(now, Time.time);
		Do("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(eGameState.GamePlay, StaticVariables.mGameState);
		Assert.Null(On("PausePage"));

		// Retry and Menu both restore a time scale of 1 before leaving through the loading scene.
		Do("click Pause", "wait 0.1", "click Retry", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LoadingScene", Engine.SceneName);
		Do("wait 3.5", "enter DummyCar2 MyChar", "click Play", "wait 1", "click Pause", "wait 0.1", "click Menu", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MenuScene", Engine.SceneName);
	}

	[Fact]
	public void GameScenePiecesReactToThePlayer() {
		StaticVariables.strUnlockedVehicles = "11000000000";
		GameScene();
		// With the first two vehicles unlocked, exactly one of Trail1 to Trail3 exists.
		Assert.Single(Enumerable.Range(1, 3), i => On("Trail" + i) != null);
		StaticVariables.iTotalCoins = 1234;
		// The coin label picks up a changed total within 0.1 s.
		Do("wait 0.1");
		Assert.Equal("1234", TextOf("Coins"));

		Transform character = On("MyChar").transform;
		Vector3 start = character.position;
		character.position = new Vector3(5, 0, 5);
		// ResetZone puts the character back exactly at its start position.
		Do("enter ResetZone MyChar");
		Assert.Equal(0, (character.position - start).magnitude);

		Do("click CoinShop", "wait 0.2");
		// The shop's coin bar scales in: it is not yet full at 0.2 s and reaches 1 by 0.7 s.
		Assert.NotEqual(1, On("CoinBar").transform.localScale.x);
		Do("wait 0.5");
		Assert.Equal(1, On("CoinBar").transform.localScale.x, 3);
		Do("wait 1.5", "click Back", "wait 2", "enter DummyCar2 MyChar", "click Play", "wait 1");

		Rigidbody ai = On("AiCar").GetComponent<Rigidbody>();
		Assert.True(ai.isKinematic);
		// A ground hit leaves the AI car kinematic. Only the player's car releases it: physics and
		// gravity go on, it takes the car's 30 on z, and its hoMove path follower stops.
		Do("hit AiCar Ground");
		Assert.True(ai.isKinematic);
		On("Car2").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 30);
		Do("hit AiCar Car2");
		Assert.False(ai.isKinematic);
		Assert.True(ai.useGravity);
		Assert.Equal(30, ai.velocity.z);
		Assert.False(ai.GetComponent<hoMove>().enabled);
	}

	[Fact]
	public void MenuIntroHandsItsCarOverAfterFiveSecondsAndPlayIsHighlighted() {
		Scenes.Launch();
		Do("wait 3");
		IntroScript intro = Object.FindObjectOfType<IntroScript>();
		CameraSmoothFollow cam = On("MenuCamera").GetComponent<CameraSmoothFollow>();
		// At 3 s the menu camera follows the dummy car. The real car is still hidden at 7 s and
		// takes over by 7.5 s: unparented, under physics, controllable and followed.
		Assert.Same(intro._carDummy.transform, cam.target);
		Do("wait 4");
		Assert.False(intro._car.activeSelf);
		Do("wait 0.5");
		Assert.True(intro._car.activeSelf);
		Assert.False(intro._carDummy.activeSelf);
		Assert.Null(intro._car.transform.parent);
		Assert.False(intro._car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(intro._car.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.Same(intro._car.transform, cam.target);
		Do("wait 2.1");
		// About 2 s after the handover the camera settles at distance 10 and height 6, and the
		// Play button is animated by an iTween.
		Assert.Equal((10f, 6f), (cam.distance, cam.height));
		Assert.NotNull(On("Play").GetComponent<iTween>());
	}

	[Fact]
	public void DiscountPageShowsOnFirstOpenWhileACarIsLocked() {
		// Setting Game as the scene to load makes the launch end in the Game scene, where the
		// discount page opens first, in the Discount state.
		StaticVariables.str_SceneToLoad = "Game";
		Scenes.Launch();
		Do("wait 6");
		Assert.NotNull(On("DiscountPage"));
		Assert.Equal(eGameState.Discount, StaticVariables.mGameState);
		// The failed purchase still closes the page and returns to VehicleSelection, with only the
		// first vehicle unlocked.
		Do("click BuyDiscount", "wait 2");
		Assert.Contains("Purchase failed: the store is unavailable (unlock_all_discount)", Log);
		Assert.Null(On("DiscountPage"));
		Assert.Equal(eGameState.VehicleSelection, StaticVariables.mGameState);
		Assert.Equal("10000000000", StaticVariables.strUnlockedVehicles);

		// With the key back at 0 the page shows again on the next load, and Back closes it.
		PlayerPrefs.SetInt("FirstTimeOpenDiscount", 0);
		SceneManager.LoadScene("Game");
		Do("wait 3.5");
		Assert.NotNull(On("DiscountPage"));
		Do("click Back", "wait 2");
		Assert.Null(On("DiscountPage"));
		Assert.Equal(eGameState.VehicleSelection, StaticVariables.mGameState);

		PlayerPrefs.SetInt("FirstTimeOpenDiscount", 0);
		// With every vehicle unlocked, the page no longer shows even with the key at 0.
		StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		SceneManager.LoadScene("Game");
		Do("wait 3.5");
		Assert.Null(On("DiscountPage"));
	}
}
