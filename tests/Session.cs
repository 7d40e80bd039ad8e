using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh game: the engine, the saved data and the game's static state are
/// cleared, and what the game logs is captured.
/// </summary>
public abstract class Session {
	readonly StringWriter log = new StringWriter();

	protected Session() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		StaticVariables.mGameState = eGameState.None;
		StaticVariables.str_SceneToLoad = "MenuScene";
		StaticVariables.mDeviceQuality = eDEVICEQUALITY.Low;
		InGameUIHandler.discountpagecount = 0;
		MyAdsManager.Is_OnlyOnce = false;
		DailyBonusScript.isDailyBonusAvaliable = false;
		Console.SetOut(log);
	}

	protected string Log { get { return log.ToString(); } }

	protected int Count(string text) {
		return Regex.Matches(Log, Regex.Escape(text)).Count;
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands) {
			Program.Execute(command);
		}
	}

	/// <summary>The object of that name on screen, or null.</summary>
	protected static GameObject On(string name) {
		return GameObject.Find(name);
	}

	protected static string TextOf(string name) {
		return On(name).GetComponent<Text>().text;
	}

	/// <summary>Launches and waits for the menu page (and, on a first launch, the daily bonus).</summary>
	protected static void Menu() {
		Scenes.Launch();
		Do("wait 5");
	}

	/// <summary>Launches into the Game scene, at vehicle selection, with the first-open discount page already seen.</summary>
	protected static void GameScene() {
		PlayerPrefs.SetInt("FirstTimeOpenDiscount", 1);
		StaticVariables.str_SceneToLoad = "Game";
		Scenes.Launch();
		Do("wait 4");
	}

	/// <summary>Plays car 2, which has no door, so play starts at once.</summary>
	protected static void Drive() {
		StaticVariables.strUnlockedVehicles = "11000000000";
		GameScene();
		Do("enter DummyCar2 MyChar", "click Play", "wait 1");
	}
}
