/*
 * Fills the shop's labels each time the object is enabled. Coin amounts come from StaticVariables
 * constants and price strings come from ExternalInterfaceHandler by index. Every label is optional
 * and unassigned ones are skipped, so one script can serve panels that show only some of the
 * packs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopHandler : MonoBehaviour {

	public Text txt_CoinPack1_Coin;
	public Text txt_CoinPack2_Coin;
	public Text txt_CoinPack3_Coin;
	public Text txt_CoinPack4_Coin;
	public Text txt_CoinPack5_Coin;
	public Text txt_CoinPack6_Coin;

	public Text txt_CoinPack1_Buy;
	public Text txt_CoinPack2_Buy;
	public Text txt_CoinPack3_Buy;
	public Text txt_CoinPack4_Buy;
	public Text txt_CoinPack5_Buy;
	public Text txt_Levels_Buy;
	public Text txt_Vehicles_Buy;
	public Text txt_LevelsVehicles_Buy;
	public Text txt_NoAds_Buy;
	public Text DiscountPrice;
	
	void OnEnable () {
		SetData();
	}
	
	void SetData(){
		if(txt_CoinPack1_Coin){
			// Pack 1 shows the watch-video reward, so coin labels 2 to 6 take _ShopCoin1 to
			// _ShopCoin5, one step behind their names.
			txt_CoinPack1_Coin.text = ""+ StaticVariables._WatchVideoShop;
		}
		if(txt_CoinPack2_Coin){
			txt_CoinPack2_Coin.text = ""+ StaticVariables._ShopCoin1;
		}
		if(txt_CoinPack3_Coin){
			txt_CoinPack3_Coin.text = ""+ StaticVariables._ShopCoin2;
		}
		if(txt_CoinPack4_Coin){
			txt_CoinPack4_Coin.text = ""+ StaticVariables._ShopCoin3;
		}
		if(txt_CoinPack5_Coin){
			txt_CoinPack5_Coin.text = ""+ StaticVariables._ShopCoin4;
		}
		if(txt_CoinPack6_Coin){
			txt_CoinPack6_Coin.text = ""+ StaticVariables._ShopCoin5;
		}
		

		//BUY BUTTONS
		if(txt_CoinPack1_Buy){
			// Buy labels for packs 1 to 5 read price indices 0 to 4.
			txt_CoinPack1_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(0);
		}
		if(txt_CoinPack2_Buy){
			txt_CoinPack2_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(1);
		}
		if(txt_CoinPack3_Buy){
			txt_CoinPack3_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(2);
		}
		if(txt_CoinPack4_Buy){
			txt_CoinPack4_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(3);
		}
		if(txt_CoinPack5_Buy){
			txt_CoinPack5_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(4);
		}
		if(txt_Levels_Buy){
			// The levels, vehicles and combined levels-and-vehicles labels all read index 6, so
			// they show one shared price string.
			txt_Levels_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(6);
		}
		if(txt_LevelsVehicles_Buy){
			txt_LevelsVehicles_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(6);
		}
		if(txt_Vehicles_Buy){
			txt_Vehicles_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(6);
		}
		if(txt_NoAds_Buy){
			// No-ads reads index 5 and the discount label reads index 7.
			txt_NoAds_Buy.text = ""+ ExternalInterfaceHandler.Instance.getStringForBuyButtons(5);
		}
		if(DiscountPrice){
			DiscountPrice.text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(7);
		}
	}
}
