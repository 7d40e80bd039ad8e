/*
 * Shows the daily bonus screen: one highlighted day image and the coin amount for the current
 * streak day. While the bonus is unclaimed it shows a countdown to midnight. On claim it adds the
 * coins, marks the bonus claimed and closes the screen.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyBonusUIHandler : MonoBehaviour {
	public Image[] _TodayButton;
	public Text _ClaimBonusTimer;
	private DateTime _today;
	private DateTime _NextClaimDay;
	// Use this for initialization
	void Start () {
		_today = DateTime.Today;
		// Today's midnight plus 24 hours, which is the next midnight that the countdown in Update
		// counts toward.
		_NextClaimDay = DateTime.Today.AddHours(24.0F);

		setDataBasedOnSelected();
	}

	void Update() {
		if(_ClaimBonusTimer) {
			// While the bonus is available and unclaimed, this rewrites the label every frame and
			// replaces the congratulation text set in setDataBasedOnSelected.
			if(DailyBonusScript.isDailyBonusAvaliable && DailyBonusScript.i_DailyBonusClaimedState == 0) {
				TimeSpan t= _NextClaimDay-DateTime.Now;
				_ClaimBonusTimer.text = "Bonus Ends in\n"+t.Hours.ToString("00")+":"+t.Minutes.ToString("00")+":"+t.Seconds.ToString("00");
			}
			else {
				_ClaimBonusTimer.text = string.Empty;
			}
		}
	}


	public void setDataBasedOnSelected() {
		int daySelected = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
		// Streak counts above 6 all map to the last day. Example: 8 becomes 6, which is index 5
		// and 7500 coins. A stored 0 is raised to index 0. _TodayButton needs at least 6 entries.
		if (daySelected > 6) {
			daySelected = 6;
		}
		for(int i = 0; i < _TodayButton.Length; i++){
			_TodayButton[i].gameObject.SetActive(false);
		}
		daySelected--;
		if(daySelected < 0) {
			daySelected = 0;
		}

		_TodayButton[daySelected].gameObject.SetActive(true);

		if(_ClaimBonusTimer) {
			int boost = 0;
			switch(daySelected+1){
			case 1:
				boost += 500;
				break;
			case 2:
				boost += 1000;
				break;
			case 3:
				boost += 1500;
				break;
			case 4:
				boost += 3000;
				break;
			case 5:
				boost += 5000;
				break;
			case 6:
				boost += 7500;
				break;
			}
			_ClaimBonusTimer.text = "Congratulations! You got " +boost+" coins for free today.";
		}
	}

	public void OnClaimClick() {
		CheckDailyBonus();
	}

	private void CheckDailyBonus() {
		int boost = 0;
		int daySelected = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
		if (daySelected > 6) {
			daySelected = 6;
		}
		// Unlike the display code, this has no lower clamp, so a count of 0 matches no case and
		// awards 0 coins.
		switch(daySelected){
		case 1:
			boost += 500;
			break;
		case 2:
			boost += 1000;
			break;
		case 3:
			boost += 1500;
			break;
		case 4:
			boost += 3000;
			break;
		case 5:
			boost += 5000;
			break;
		case 6:
			boost += 7500;
			break;
		}

		ExternalInterfaceHandler.Instance.ShowToastMsg("congratulations, "+boost+" Coins Added Successfully");

		StaticVariables.iTotalCoins += boost;
		// Setting the claimed state to 1 lets the next day's startup check extend the streak.
		DailyBonusScript.i_DailyBonusClaimedState = 1;
		OnCloseClick();
	}

	public void OnCloseClick() {
		UIHandler.Instance.OnButtonClick("DailyBonusClose");
	}


}
