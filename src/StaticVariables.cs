/*
 * Holds game-wide settings. The plain static fields reset on every launch, while the properties
 * read and write PlayerPrefs, so coins, attempts, unlocked levels, unlocked vehicles, the selected
 * level and the sound flag persist between sessions.
 */
using UnityEngine;

public static class StaticVariables  {
	 
	public static eGameState mGameState = eGameState.None;
	
	public static bool isTutorialMode = false;
	
	public static string str_InstructionPage = "Ins_Game";
	
	public static string str_SceneToLoad = "MenuScene";
	
	public static string str_LoadedSceneToLoad = "MenuScene";
	 
	private static string str_TotalCoins = "_TotalCoins";
	 
	private static string str_UnlockedLevels = "_UnlockedLevel";
	
	private static string str_SelectedLevel = "SC_CurrentSelectedLevel";
	
	public static string RampsPlayed = "Rampsplayed";
	
	 public static int iTotalCoins 
	 { 
	 	get
	 	{
			// Defaults apply only when a key was never written: coins and attempts start at 0,
			// while unlocked levels and the current level start at 1.
			return PlayerPrefs.GetInt(str_TotalCoins,0);
		}
		
		set
		{ 
			PlayerPrefs.SetInt(str_TotalCoins,value);
		}
	 } 
	 
	  public static int iTotalAttempt 
	 { 
	 	get
	 	{
			return PlayerPrefs.GetInt("Attempts",0);
		}
		
		set
		{ 
			PlayerPrefs.SetInt("Attempts",value);
		}
	 }
	 
	  public static int iTotalLevels = 15; 
	 
	 
	 public static int iUnlockLevels 
	 { 
	 	get
	 	{
			return PlayerPrefs.GetInt(str_UnlockedLevels,1);
		}
		set
		{ 
			PlayerPrefs.SetInt(str_UnlockedLevels,value);
		}
	 }
	 
	  public static string strUnlockedVehicles 
	 	{ 
	 		get
	 		{
				// The default is one 1 followed by ten 0s, the same length as
				// strUnlockedVehiclesRef, which is all 1s.
				return PlayerPrefs.GetString("strUnlockedVehicles","10000000000");
			}
		set
		{ 
			PlayerPrefs.SetString("strUnlockedVehicles",value);
		}
	}
	
		public static string strUnlockedVehiclesRef ="11111111111";
		
	 public static eDEVICEQUALITY mDeviceQuality = eDEVICEQUALITY.Low;
	 
	 //Shop Data  
	  public static int _WatchVideoShop = 1000;
	 
	    
	  public static int _ShopCoin1 = 3500;
	  
	  public static int _ShopCoin2 = 8500;
	  
	  public static int _ShopCoin3 = 18000;
	  
	  public static int _ShopCoin4 = 35500;
	  
	  public static int _ShopCoin5 = 65500;
	  

	  /// <summary>
	  /// _BuyCost and _VideoCount each have 11 entries, the same as the length of the vehicle
	  /// strings, and entry 0 costs nothing.
	  /// </summary>
	  public static int[] _BuyCost = {0,1000,2500,4500,7500,9500,12500,15500,18500,22500,25000};


	  public static int iCurrentLevel 
	  { 
	 	get
	 	{
			return PlayerPrefs.GetInt(str_SelectedLevel,1);
		}
	  	set
	  	{ 
			PlayerPrefs.SetInt(str_SelectedLevel,value);
	  	}
	  } 

	public static int[] _VideoCount = {0,2,10,2,2,2,2,2,2,2,2}; 

	private static string str_SoundStatus = "SC_Sound";

	public static int iSoundStatus 
	{
		get {
			// The stored value serves directly as a volume, so the default of 1 means sound is on.
			return PlayerPrefs.GetInt(str_SoundStatus, 1);
		} 
		set {
			PlayerPrefs.SetInt(str_SoundStatus , value);
		}
	}

}
