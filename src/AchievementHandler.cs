/*
 * Unlocks Play Games achievements from a saved ramp count in PlayerPrefs and from vehicle flags in
 * StaticVariables.strUnlockedVehicles. Awake registers the singleton and seeds the counter, so
 * AchUnlock should run after it.
 */
using UnityEngine;

public class AchievementHandler : MonoBehaviour 
{
	public static AchievementHandler Instance;
    void Awake ()
	{
		Instance = this;
		// Creates the counter at 0 only on first run; an existing count is kept.
		if(!PlayerPrefs.HasKey(StaticVariables.RampsPlayed))
			PlayerPrefs.SetInt(StaticVariables.RampsPlayed,0);
	}
	public void AchUnlock ()
	{
		// Each threshold is checked on its own, so a count of 30 unlocks achievements 0, 2 and 6
		// on every call.
		int trampNo = PlayerPrefs.GetInt(StaticVariables.RampsPlayed);
		if(trampNo >= 1)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(0);
		}
		if(trampNo >= 5)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(2);
		}
		if(trampNo >= 25)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(6);
		}
		if(trampNo >= 50)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(8);
		}
		if(trampNo >= 100)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(9);
		}
		// Each vehicle check reads one character at a fixed index; index 8 needs the string to be
		// at least 9 characters long, or Substring throws.
		if(StaticVariables.strUnlockedVehicles.Substring(1,1) == "1")
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(1);
		}
		if(StaticVariables.strUnlockedVehicles.Substring(3,1) == "1")
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(3);
		}
		if(StaticVariables.strUnlockedVehicles.Substring(4,1) == "1")
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(5);
		}
		if(StaticVariables.strUnlockedVehicles.Substring(8,1) == "1")
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(4);
		}
		if(StaticVariables.strUnlockedVehicles == StaticVariables.strUnlockedVehiclesRef)
		{
			PlayGameServicesHandler.Instance.UnlockAchievement(7);
		}
	}
	
}
