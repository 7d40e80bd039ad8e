/*
 * Applies the stored device quality when the scene starts, mapping Low, Medium and HighEnd to
 * quality levels 0, 3 and 5; any other value changes nothing.
 */
using UnityEngine;

public class QualitySettingsInGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SetQualitySettings();
	}
	
	void SetQualitySettings(){
		switch(StaticVariables.mDeviceQuality){
			case eDEVICEQUALITY.Low:
				QualitySettings.SetQualityLevel(0);
				break;
			case eDEVICEQUALITY.Medium:
				QualitySettings.SetQualityLevel(3);
				break;
			case eDEVICEQUALITY.HighEnd:
				QualitySettings.SetQualityLevel(5);
				break;
		}
	}
}
