// The engine player's part that a Unity build holds in its scene files: the objects that the game
// keeps across loads, and the three scenes, built in code with the game's own classes and wired as
// the scripts read them. Art and sound are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>Creates the services, sounds and back button, registers the scenes and loads the first.</summary>
	public static void Launch() {
		// The names registered here are the ones passed to SceneManager.LoadScene. A load under
		// any other name finds no builder and is only logged.
		Engine.RegisterScene("LoadingScene", Loading);
		Engine.RegisterScene("MenuScene", Menu);
		Engine.RegisterScene("Game", Game);
		// Engine.Build holds back Awake and OnEnable of the components added inside it until the
		// whole builder has run. That way fields set below, such as productIds and the audio
		// sources, are in place before those components wake.
		Engine.Build(() => {
			// These objects exist before any scene is loaded. Services outlives later loads
			// because AdsManager's Awake passes its whole object to DontDestroyOnLoad, which
			// carries the other four components on it along.
			GameObject services = Obj("Services");
			AdsManager ads = services.AddComponent<AdsManager>();
			ads.isneeddiscpopup = 1;
			ads.rateLevels.AddRange(new[] { 3, 8 });
			ads.shareLevels.AddRange(new[] { 5, 10 });
			// The array order is the index that purchase calls use:
			// AndroidExternalInterfaceHandler sends 0 to 4 for the coin packs, 5 for no_ads, 6 for
			// unlock_all and 7 for the discount, and Purchaser reads productIds[index].id. Only
			// the five ids starting with coins are consumable.
			ads.productIds = new[] { "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5", "no_ads", "unlock_all", "unlock_all_discount" }
				.Select(id => new ProductID { id = id, isConsumable = id.StartsWith("coins") }).ToArray();
			// AdsManager's rate dialog and more-games call both open this address.
			ads.menuAdMarketUrl = "market://details?id=com.example.rampjump";
			ads.nextSceneLoadingDelay = 0.5f;
			ads.levelCompleteAdDelay = 1;
			ads.levelFailAdDelay = 1;
			services.AddComponent<MyAdsManager>();
			services.AddComponent<Purchaser>();
			services.AddComponent<PlayGameServicesHandler>();
			services.AddComponent<FacebookHandler>();

			GameObject sounds = Obj("Audio");
			SoundsHandler s = sounds.AddComponent<SoundsHandler>();
			s._BGSoundsource = Obj("Music", sounds).AddComponent<AudioSource>();
			s._EffectsSoundssource = Obj("Effects", sounds).AddComponent<AudioSource>();
			s.VehicleSoundSource = Obj("VehicleSounds", sounds).AddComponent<AudioSource>();
			s.BlastSource = Obj("Blast", sounds).AddComponent<AudioSource>();
			s._BGSounds = new[] { Clip("MenuMusic"), Clip("GameMusic") };
			s._ButtonSound = Clip("ButtonClick");
			s._LFSound = Clip("LevelFail");
			s._LCSound = Clip("LevelComplete");
			s._LF_RESUMESound = Clip("LevelFailResume");
			s._ArrowPull = Clip("ArrowPull");
			s._ArrowRelease = Clip("ArrowRelease");
			s._ArrowHit = new[] { Clip("Hit1"), Clip("Hit2") };
			s._VehicleDoorOpen = Clip("DoorOpen");
			s._VehicleDoorClose = Clip("DoorClose");

			Obj("BackButton").AddComponent<BackButtonScript>();
		});
		// LoadScene only queues the load, and the loading scene is built on the next Engine.Frame.
		// Until the first wait command, only the three root objects made above are on screen.
		SceneManager.LoadScene("LoadingScene");
	}

	static void Loading() {
		GameObject canvas = Obj("LoadingCanvas");
		LoadingPage page = canvas.AddComponent<LoadingPage>();
		// _ProgressBarSlider is private in LoadingPage, so it is set by reflection, as a
		// serialized field would be. It gets an Image, whose fill amount look prints.
		SetField(page, "_ProgressBarSlider", Img("ProgressBar", canvas));
		page.txt_Loading1 = Label("Percent", canvas);
		page.txt_Loading = Label("LoadingText", canvas, "Loading");
	}

	static void Menu() {
		GameObject canvas = Obj("MenuCanvas");
		UIHandler ui = canvas.AddComponent<UIHandler>();
		// Every button made by Page calls this with its own name. So the strings in the Page calls
		// below are both the values UIHandler.OnButtonClick receives and the object names the
		// click command takes.
		Action<string> press = ui.OnButtonClick;

		// Pages start inactive. Names such as Free500, MoreGames and Back recur on several pages.
		// The click command looks them up with GameObject.Find, which in Unity skips inactive
		// objects, so it reaches the copy on the page now shown.
		ui.obj_Menu = Page("MenuPage", canvas, press, "Play", "SignIn", "LB", "Ach", "Settings", "Store", "Free500", "MoreGames", "Rate");
		// The Image goes on the SignIn button object that Page made, not on a separate child.
		ui.txt_SignInText = Child(ui.obj_Menu, "SignIn").AddComponent<Image>();
		ui.spr_SignIn = Placeholder("SignInIcon");
		ui.spr_SignOut = Placeholder("SignOutIcon");
		ui.MenuStoreButton = Child(ui.obj_Menu, "Store");
		ui.btn_Rate = Child(ui.obj_Menu, "Rate");
		Child(ui.obj_Menu, "Play").AddComponent<ButtonHighLightScript>();

		ui.obj_Modes = Page("ModesPage", canvas, press, "FreeRoam", "Levels", "Free500", "MoreGames", "Back");
		ui.obj_Settings = Page("SettingsPage", canvas, press, "Sounds", "Promo", "Free500", "MoreGames", "Back");
		ui.SoundImage = Child(ui.obj_Settings, "Sounds").AddComponent<Image>();
		// Index 0 is the off sprite and index 1 the on sprite.
		ui.SoundImages = new[] { Placeholder("SoundOffIcon"), Placeholder("SoundOnIcon") };
		ui.btn_PromoButton = Child(ui.obj_Settings, "Promo");

		ui.obj_Store = Page("StorePage", canvas, press, "Levels", "Vehicles", "All", "NoAds", "Free500", "MoreGames", "Back");
		ui.btn_UnlockLevels_Store = Child(ui.obj_Store, "Levels");
		ui.btn_UnlockVehicles_Store = Child(ui.obj_Store, "Vehicles");
		ui.btn_UnlockAll = Child(ui.obj_Store, "All");
		ui.btn_NoAds = Child(ui.obj_Store, "NoAds");

		// The menu's shop adds a Free500 button after the eight buttons every shop has.
		ui.obj_Shop = ShopPage(canvas, press, "Free500");

		// No button names follow, so press is never called here and may be null. Page leaves the
		// scaling list empty, and the Scale call below fills it with Claim and Close. Their clicks
		// go straight to DailyBonusUIHandler instead of through OnButtonClick.
		ui.obj_DailyBonus = Page("DailyBonusPage", canvas, null);
		DailyBonusUIHandler bonus = ui.obj_DailyBonus.AddComponent<DailyBonusUIHandler>();
		// Six day images, Day1 at index 0 up to Day6 at index 5.
		bonus._TodayButton = Enumerable.Range(1, 6).Select(day => Img("Day" + day, ui.obj_DailyBonus)).ToArray();
		bonus._ClaimBonusTimer = Label("BonusTimer", ui.obj_DailyBonus);
		Scale(ui.obj_DailyBonus, Button("Claim", ui.obj_DailyBonus, bonus.OnClaimClick), Button("Close", ui.obj_DailyBonus, bonus.OnCloseClick));

		// In the menu this page has no buttons.
		ui.obj_FreeCash = Page("FreeCashPage", canvas, press);
		ui.obj_Discount = Page("DiscountPage", canvas, press, "Discount", "DiscountCancel");
		ui.txt_DiscountDes = Label("DiscountText", ui.obj_Discount);
		ui.txt_DiscountOldCost = Label("OldPrice", ui.obj_Discount);
		ui.txt_DiscountNewCost = Label("NewPrice", ui.obj_Discount);
		ui.obj_Rate1 = Page("Rate1Page", canvas, press, "RateYes", "RateNo");
		ui.obj_Rate2 = Page("Rate2Page", canvas, press, "RateNow", "RateLater");

		// CoinBar returns the plus button, not the bar, so obj_PlusButton is the CoinShop button.
		ui.obj_PlusButton = CoinBar(canvas, press);
		ui._img = Img("Fade", canvas);
		// The fade image starts as opaque black.
		ui._img.color = new Color(0, 0, 0, 1);

		GameObject ad = Obj("MenuAd", canvas);
		ad.AddComponent<MenuAdHandler>().menuAdBg = ad.AddComponent<Image>();

		Obj("DailyBonus").AddComponent<DailyBonusScript>();
		Obj("Quality").AddComponent<QualitySettingsInGame>();

		GameObject intro = Obj("Intro");
		intro.transform.position = new Vector3(0, 0, -50);
		IntroScript script = intro.AddComponent<IntroScript>();
		script._carDummy = Obj("IntroCarDummy", intro);
		script._objRotator = Obj("Rotator", intro);
		// The car starts inactive, so Build skips waking its components. They get Awake and
		// OnEnable only once the car is activated.
		script._car = Obj("IntroCar", intro, false);
		script._car.AddComponent<RCC_CarControllerV3>();
		// Being kinematic, the intro car is not moved by physics forces.
		script._car.AddComponent<Rigidbody>().isKinematic = true;
		GameObject camera = Obj("MenuCamera");
		camera.AddComponent<Camera>();
		CameraSmoothFollow follow = camera.AddComponent<CameraSmoothFollow>();
		// The camera follows the dummy rather than the car, and the car's VehicleController is
		// handed this same follower.
		follow.target = script._carDummy.transform;
		script._car.AddComponent<VehicleController>()._camScript = follow;
	}

	static void Game() {
		GameObject canvas = Obj("GameCanvas");
		InGameUIHandler ui = canvas.AddComponent<InGameUIHandler>();
		Action<string> press = ui.OnButtonClick;
		ui._mat = new Material { name = "Sky" };
		ui._textures = new Texture[] { new Texture2D(1, 1) { name = "SkyDay" }, new Texture2D(1, 1) { name = "SkyDusk" } };

		ui.obj_VS = Page("VehicleSelectionPage", canvas, press, "UnlockVehicles", "FreeCash", "MoreGames", "Menu");
		ui.btn_UnlockVehicles_VS = Child(ui.obj_VS, "UnlockVehicles");
		// Both panels start hidden inside the already inactive selection page.
		ui.obj_Locked = Obj("LockedPanel", ui.obj_VS, false);
		// Buttons made with Button rather than listed in Page stay out of the page's scaling list,
		// yet still reach OnButtonClick under their own names.
		ui.obj_BuyBtn = Button("Buy", ui.obj_Locked, () => press("Buy"));
		// The Text sits on the Buy button object itself, so the price shows as that button's text
		// in look.
		ui.txt_BuyVal = ui.obj_BuyBtn.AddComponent<Text>();
		ui.obj_ShareUnlockBtn = Button("ShareUnlock", ui.obj_Locked, () => press("ShareUnlock"));
		ui.obj_VideoUnlockBtn = Button("VideoUnlock", ui.obj_Locked, () => press("VideoUnlock"));
		ui.txt_VideoVal = ui.obj_VideoUnlockBtn.AddComponent<Text>();
		ui.obj_Unlocked = Obj("UnlockedPanel", ui.obj_VS, false);
		Button("Play", ui.obj_Unlocked, () => press("Play"));

		// No extra names here: the game's shop has no Free500, which the game places directly on
		// the canvas further down.
		ui.obj_Shop = ShopPage(canvas, press);
		ui.obj_FreeCash = Page("FreeCashPage", canvas, press, "FreeCashLike", "FreeCashInsta", "FreeCashTweet", "FreeCashYoutube", "FreeCashVideo", "MoreGames", "Back");
		ui.btn_FC_FB = Child(ui.obj_FreeCash, "FreeCashLike");
		ui.btn_FC_INSTA = Child(ui.obj_FreeCash, "FreeCashInsta");
		ui.btn_FC_TWEET = Child(ui.obj_FreeCash, "FreeCashTweet");
		ui.btn_FC_YOUTUBE = Child(ui.obj_FreeCash, "FreeCashYoutube");
		ui.obj_Discount = Page("DiscountPage", canvas, press, "BuyDiscount", "Back");
		ui.obj_Pause = Page("PausePage", canvas, press, "Resume", "Menu", "Retry", "MoreGames");

		ui.obj_InGame = Page("InGamePage", canvas, press, "Camera", "Pause");
		// The air-time display starts hidden, and its Text is on the same object.
		ui.Airtime_val = Obj("AirTime", ui.obj_InGame, false);
		ui.txt_AirTimeVal = ui.Airtime_val.AddComponent<Text>();
		ui._GasImg = Img("Gas", ui.obj_InGame);

		ui.obj_LC = Page("LevelCompletePage", canvas, press, "2X", "Play", "Menu", "WhatsAppShare", "FBShare", "MoreGames", "UnlockVehicles");
		ui.txt_AirTimeLC = Label("AirTimeResult", ui.obj_LC);
		ui.txt_Rewards = Label("Reward", ui.obj_LC);
		ui._2XButton = Child(ui.obj_LC, "2X");
		ui.obj_bestScore = Obj("NewBest", ui.obj_LC, false);
		ui.btn_UnlockVehicles_LC = Child(ui.obj_LC, "UnlockVehicles");
		ui.obj_Rate = Page("RatePage", canvas, press, "RateNow", "RateLater");
		ui.txt_Rate = Label("RateText", ui.obj_Rate);
		ui.obj_Share = Page("SharePage", canvas, press, "ShareNow", "ShareLater");
		ui.txt_Share = Label("ShareText", ui.obj_Share);

		// The coin bar sits under a holder kept in obj_CoinShop, while obj_PlusButton again gets
		// the plus button.
		ui.obj_CoinShop = Obj("CoinBarHolder", canvas);
		ui.obj_PlusButton = CoinBar(ui.obj_CoinShop, press);
		ui.obj_Free500 = Button("Free500", canvas, () => press("Free500"));
		ui._img = Img("Fade", canvas);
		ui._img.color = new Color(0, 0, 0, 1);

		Obj("Achievements").AddComponent<AchievementHandler>();

		// The camera, character controls and player all start inactive, so none of their
		// components wake with the scene.
		GameObject camera = Obj("MainCamera", null, false);
		camera.AddComponent<Camera>();
		ui._camScript = camera.AddComponent<CameraSmoothFollow>();

		ui.obj_CC = Obj("CharacterControls", null, false);
		ui.obj_CC.transform.position = new Vector3(0, 0, -10);
		// MyChar is active itself but sits under the inactive controls. ResetZone's ResetChar is
		// given it further down.
		GameObject character = Obj("MyChar", ui.obj_CC);
		character.AddComponent<Collider>();
		ui._Player = Obj("Player", null, false);
		ui._Player.AddComponent<Animator>();

		VehicleManager vehicles = Obj("Vehicles").AddComponent<VehicleManager>();
		// Car passes dummy as the active flag, so the four dummy cars start active and the four
		// real cars inactive.
		vehicles.DummyCars = Enumerable.Range(1, 4).Select(no => Car("DummyCar" + no, no, vehicles.gameObject, true, ui._camScript)).ToArray();
		vehicles.OriginalCars = Enumerable.Range(1, 4).Select(no => Car("Car" + no, no, vehicles.gameObject, false, ui._camScript)).ToArray();
		// Only car 1 gets a door, a door-open point and a driver object.
		GameObject first = vehicles.OriginalCars[0];
		VehicleController firstCar = first.GetComponent<VehicleController>();
		firstCar._carDOOR = Obj("Car1Door", first, false);
		firstCar._carOpenPos = Obj("Car1DoorOpenPoint", first).transform;
		firstCar._carOpenPos.localPosition = new Vector3(-1.5f, 0, 0.5f);
		firstCar.DummyPlayerInCar = Obj("Car1Driver", first, false);

		// These bare colliders give the enter, leave and hit commands objects to find by name.
		foreach (string trigger in new[] { "RampEntryCamera", "RampExitCamera", "JumpEntryCamera", "JumpExitCamera", "Ground" }) {
			Obj(trigger).AddComponent<Collider>();
		}
		GameObject shake = Obj("ShakeCamera");
		// The shake camera's Camera starts disabled.
		shake.AddComponent<Camera>().enabled = false;
		shake.AddComponent<ShakeCam>();
		Obj("ShakeCamCollider", shake).AddComponent<Collider>();

		GameObject ai = Obj("AiCar");
		ai.AddComponent<Rigidbody>();
		ai.AddComponent<hoMove>();
		ai.AddComponent<AiCollisionHandler>();

		GameObject reset = Obj("ResetZone");
		reset.AddComponent<Collider>();
		reset.AddComponent<ResetChar>().Char = character;

		GameObject trails = Obj("Trails");
		// Three trail objects, Trail1 at index 0.
		trails.AddComponent<VehicleRandom>().AllTrails = Enumerable.Range(1, 3).Select(no => Obj("Trail" + no, trails)).ToArray();
	}

	/// <summary>A car: 1 starts unlocked, 2 unlocks by a share, 3 by videos, 4 with coins.</summary>
	static GameObject Car(string name, int no, GameObject parent, bool dummy, CameraSmoothFollow camera) {
		GameObject car = Obj(name, parent, dummy);
		// Cars are spaced 8 apart on x by number, and the real ones sit 20 further on z. For
		// example, car 3 is at (24, 0, 20) and dummy car 3 at (24, 0, 0).
		car.transform.localPosition = new Vector3(no * 8, 0, dummy ? 0 : 20);
		car.AddComponent<Collider>();
		VehicleController controller = car.AddComponent<VehicleController>();
		controller.iVehicleNo = no;
		controller._camScript = camera;
		// Four camera views as distance and height pairs, the same for every car.
		controller._cameraVal = new[] { View(8, 3), View(14, 6), View(6, 2.5f), View(4, 1.5f) };
		// Only the real cars get the Player tag, a Rigidbody and the physics controller.
		if (!dummy) {
			car.tag = "Player";
			car.AddComponent<Rigidbody>();
			RCC_CarControllerV3 physics = car.AddComponent<RCC_CarControllerV3>();
			physics.maxspeed = 200;
			physics.minEngineRPM = 1000;
			physics.maxEngineRPM = 7000;
			physics.engineTorque = 2000;
		}
		return car;
	}

	static CameraValues View(float distance, float height) {
		return new CameraValues { _fDistance = distance, _fHeight = height };
	}

	/// <summary>The coin shop; the menu's also holds the Free500 button that the game keeps on screen beside it.</summary>
	static GameObject ShopPage(GameObject canvas, Action<string> press, params string[] more) {
		// The eight shared names come first and more after them, so in the menu Free500 is the
		// ninth entry of the scaling list.
		GameObject page = Page("ShopPage", canvas, press, new[] { "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "FreeVideo", "MoreGames", "Back" }.Concat(more).ToArray());
		ShopHandler shop = page.AddComponent<ShopHandler>();
		// Coin texts are shifted by one: pack 1's text is the FreeVideo button's own Text, and
		// packs 2 to 6 use the labels Pack1Coins to Pack5Coins, so txt_CoinPack4_Coin is
		// Pack3Coins. The buy texts line up by number, so txt_CoinPack2_Buy is on Buy2.
		shop.txt_CoinPack1_Coin = Child(page, "FreeVideo").AddComponent<Text>();
		shop.txt_CoinPack2_Coin = Label("Pack1Coins", page);
		shop.txt_CoinPack3_Coin = Label("Pack2Coins", page);
		shop.txt_CoinPack4_Coin = Label("Pack3Coins", page);
		shop.txt_CoinPack5_Coin = Label("Pack4Coins", page);
		shop.txt_CoinPack6_Coin = Label("Pack5Coins", page);
		shop.txt_CoinPack1_Buy = Child(page, "Buy1").AddComponent<Text>();
		shop.txt_CoinPack2_Buy = Child(page, "Buy2").AddComponent<Text>();
		shop.txt_CoinPack3_Buy = Child(page, "Buy3").AddComponent<Text>();
		shop.txt_CoinPack4_Buy = Child(page, "Buy4").AddComponent<Text>();
		shop.txt_CoinPack5_Buy = Child(page, "Buy5").AddComponent<Text>();
		return page;
	}

	/// <summary>The coin count with the plus button that opens the coin shop.</summary>
	static GameObject CoinBar(GameObject parent, Action<string> press) {
		GameObject bar = Obj("CoinBar", parent);
		bar.AddComponent<ButtonClickAnimation>();
		bar.AddComponent<UpdateCoinCount>()._CoinText = Label("Coins", bar);
		return Button("CoinShop", bar, () => press("CoinShop"));
	}

	/// <summary>A page with its entry animation and a button for each name, pressing it through press.</summary>
	static GameObject Page(string name, GameObject parent, Action<string> press, params string[] buttons) {
		// Pages start inactive, so their components wait to wake until the page is shown. The
		// CanvasGroup handed to the animation handler is what look prints as alpha.
		GameObject page = Obj(name, parent, false);
		page.AddComponent<PopUpAnimationHandler>().canvas_BG = page.AddComponent<CanvasGroup>();
		// Each lambda keeps its own b, so each button always passes its own name to press.
		Scale(page, buttons.Select(b => Button(b, page, () => press(b))).ToArray());
		return page;
	}

	static void Scale(GameObject page, params GameObject[] buttons) {
		// The page must carry a PopUpAnimationHandler, which Page adds.
		page.GetComponent<PopUpAnimationHandler>().obj_ScalingButtons = buttons;
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the top of the hierarchy.
		go.transform.parent = parent?.transform;
		// Active is set before any component is added, so inside a Build the object's components
		// wake only if it is still active in the hierarchy when the builder ends.
		go.SetActive(active);
		return go;
	}

	static GameObject Child(GameObject parent, string name) {
		// Only direct children are searched. First throws InvalidOperationException when no child
		// has the name, so a misspelt button name stops the scene build.
		return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject).First(go => go.name == name);
	}

	static GameObject Button(string name, GameObject parent, Action onClick) {
		GameObject button = Obj(name, parent);
		button.AddComponent<Clickable>().onClick = onClick;
		return button;
	}

	static Text Label(string name, GameObject parent, string text = "") {
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Img(string name, GameObject parent) {
		return Obj(name, parent).AddComponent<Image>();
	}

	static Sprite Placeholder(string name) {
		Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>Sets a serialized private field, as the engine does when it loads a scene.</summary>
	static void SetField(object target, string field, object value) {
		// GetField with these flags looks only for non-public instance fields. For a name it does
		// not find it returns null, and SetValue then throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
