// Stand-ins for the game's other plug-ins (not their sources; written from the game's calls):
// the vehicle physics asset, the path-following asset, the shooter kit's Gun, the types that the
// Google interfaces in GameServiceManager.cs name, and the Fabric Answers analytics, which logs.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The vehicle physics asset's controller; only its settings, no physics.</summary>
public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
	public float maxspeed;
	public float minEngineRPM;
	public float maxEngineRPM;
	public float engineTorque;
	public float speed;
}

/// <summary>The path-following asset; Stop ends its movement along the path.</summary>
public class hoMove : MonoBehaviour {
	public void Stop() {
		enabled = false;
	}
}

namespace CoverShooter {
	public class Gun : MonoBehaviour {
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
	}

	public class AdSize {
	}

	public class AdFailedToLoadEventArgs : System.EventArgs {
	}

	public class CustomNativeEventArgs : System.EventArgs {
	}
}

namespace Com.Google.Android.Gms.Common.Api {
	public class Status {
	}

	public class GoogleApiClient {
	}

	public class PendingResult<R> {
	}
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class Stats_LoadPlayerStatsResultObject {
	}
}

namespace Fabric.Answers {
	public static class Answers {
		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null) {
			Debug.Log("Answers event: " + eventName + (customAttributes == null ? "" : " " + string.Join(", ", customAttributes)));
		}

		public static void LogPurchase(decimal? price, string currency, bool? success, string itemName, string itemType, string itemId) {
			Debug.Log("Answers purchase: " + itemId + " " + price + " " + currency + " success " + success);
		}
	}
}
