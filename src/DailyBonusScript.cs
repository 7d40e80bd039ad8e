/*
 * Decides at startup whether today's daily bonus can be claimed and tracks a streak of consecutive
 * claim days. The last login date, the streak count and a claimed flag are kept in PlayerPrefs,
 * and the UI handler reads and sets them.
 */
using UnityEngine;
using System;

public class DailyBonusScript : MonoBehaviour {

	private static string _dailyBonusStrin = "CheckDailyBonus";
	public static string _dailyBonusDaysCount = "CheckDailyBonusDays";
	private static string _dailyBonusClaimed = "IsDailyBonusClaimed";
	public static bool isDailyBonusAvaliable = false;

	public static int i_DailyBonusClaimedState {
		get { return PlayerPrefs.GetInt(_dailyBonusClaimed,0); }
		set { PlayerPrefs.SetInt(_dailyBonusClaimed, value); }
	}

	void Awake() {
		if(!PlayerPrefs.HasKey(_dailyBonusStrin)) {
			isDailyBonusAvaliable = true;
			PlayerPrefs.SetString(_dailyBonusStrin, DateTime.Today.ToString());
			PlayerPrefs.SetInt(_dailyBonusDaysCount,1);
			
			i_DailyBonusClaimedState = 0;
		}
		else {
			DateTime mToday = DateTime.Today;
			
			// Parsed with the current culture, matching the ToString call used to store it.
			DateTime mLastLoginDate = DateTime.Parse(PlayerPrefs.GetString(_dailyBonusStrin));
			TimeSpan mTimeDiff = mToday - mLastLoginDate;
			
			int days = PlayerPrefs.GetInt(_dailyBonusDaysCount);

			// The streak grows only when exactly one day has passed and the last bonus was
			// claimed. Example: a count of 3, claimed yesterday, becomes 4 and is marked
			// unclaimed.
			if (mTimeDiff.TotalDays == 1 && i_DailyBonusClaimedState == 1) {
				days ++ ;
				isDailyBonusAvaliable =true;
				i_DailyBonusClaimedState = 0;
			}
			else if (mTimeDiff.TotalDays <= 0) {
				if(i_DailyBonusClaimedState == 0){
					isDailyBonusAvaliable =true;
				}else{
					isDailyBonusAvaliable =false;
				}
			}
			else {
				// Any other gap, including a single day without a claim, restarts the streak at 1.
				i_DailyBonusClaimedState = 0;
				days = 1;
				isDailyBonusAvaliable = true;
			}
			
			PlayerPrefs.SetString(_dailyBonusStrin, mToday.ToString());
			PlayerPrefs.SetInt(_dailyBonusDaysCount,days);
		}
	}
}
