/*
 * Mirrors the shared coin total into a UI text, rewriting the text only on frames where the total
 * differs from the last value shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {

	public Text _CoinText;
	private int currentCoinVal=-1;



	void OnAwake () {
		currentCoinVal=StaticVariables.iTotalCoins;
		_CoinText.text=""+currentCoinVal;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(currentCoinVal!=StaticVariables.iTotalCoins) {
			currentCoinVal=StaticVariables.iTotalCoins;
			_CoinText.text=""+currentCoinVal;
		}
	}
}
