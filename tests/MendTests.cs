/*
 * Checks one behaviour each: the quality level chosen from the device tier, the separate
 * fail-resume clip, how long a spawned hit effect lives, the in-game analytics event name, and the
 * engine values set on jump entry. The checks read the shared Log, static state and scene objects
 * after time has been run forward.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

/// <summary>The mended faults, each failing on the old behaviour.</summary>
public class MendTests : Session {

	[Fact]
	public void MenuAppliesTheDeviceTiersQualityLevelAtStart() {
		StaticVariables.mDeviceQuality = eDEVICEQUALITY.Medium;
		Scenes.Launch();
		Do("wait 2.5");
		Assert.Contains("Quality level: 3", Log);
	}

	[Fact]
	public void LevelFailResumePlaysItsOwnClip() {
		Scenes.Launch();
		SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFailResume);
		Assert.Contains("(sound) Effects plays once LevelFailResume", Log);
		// The trailing space keeps LevelFailResume itself from matching, so only a bare LevelFail
		// clip fails here.
		Assert.DoesNotContain("plays once LevelFail ", Log);
	}

	[Fact]
	public void HitEffectLivesForDestroyAfter() {
		HitEffect target = new GameObject("Wall").AddComponent<HitEffect>();
		target.Effect = new GameObject("Spark");
		target.DestroyAfter = 2;
		target.OnHit(new Hit(Vector3.zero, Vector3.up, 1, null));
		// At 1.9 s the clone is still under DestroyAfter (2) and must exist. At 2.1 s in total it
		// is past it and must be gone.
		Engine.Run(1.9f);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Spark(Clone)"));
	}

	[Fact]
	public void InGameEventIsNamedLikeTheOtherPages() {
		Scenes.Launch();
		ExternalInterfaceHandler.Instance.OnAdsRelatedCalls(eADS_STATE.GamePlay, 3);
		Assert.Contains("Analytics event: Level_3_InGame", Log);
		Assert.Contains("Answers event: Level_3_InGame", Log);
	}

	[Fact]
	public void JumpEntryRestoresTheEngineValuesThatTheRampExitDoubled() {
		Drive();
		RCC_CarControllerV3 car = GameObject.Find("Car2").GetComponent<RCC_CarControllerV3>();
		Do("enter Car2 RampExitCamera", "enter Car2 JumpEntryCamera");
		// These are the values the car has after a jump entry that follows a ramp exit.
		Assert.Equal((1000f, 7000f, 2000f), (car.minEngineRPM, car.maxEngineRPM, car.engineTorque));
	}
}
