// Stand-in for the Unity engine's UI, event system, scene manager, analytics, purchasing and
// advertisement modules (not rebuilt): the members that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>Loads the scene at the start of the next frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) {
			Engine.LoadScene(sceneName);
		}
	}
}

namespace UnityEngine.Analytics {

	public static class Analytics {
		public static void CustomEvent(string customEventName) {
			Debug.Log("Analytics event: " + customEventName);
		}
	}
}

namespace UnityEngine.Purchasing {

	public class ProductMetadata {
		public decimal localizedPrice;
		public string isoCurrencyCode;
	}

	public class Product {
		public ProductMetadata metadata = new ProductMetadata();
	}
}

namespace UnityEngine.Advertisements {
}
