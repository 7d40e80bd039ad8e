// Stand-in for the Unity engine's runtime classes (not rebuilt): time, logging, the application,
// yield instructions, attributes and the components that the game's scripts set. There is no
// renderer, sound device or physics: sounds and animator triggers are logged as text instead.
using System;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float time { get { return (float)Engine.clock; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogException(Exception exception) {
			Console.WriteLine(exception);
		}
	}

	public enum RuntimePlatform {
		Android
	}

	public static class Application {
		/// <summary>The stand-in runs the game's Android paths.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>
		/// A fixed name here; Unity returns the product name set for the build.
		/// </summary>
		public static string productName { get { return "Game"; } }

		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.LoadSceneAsync(name);
		}
	}

	public static class Screen {
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class QualitySettings {
		public static void SetQualityLevel(int index) {
			Debug.Log("Quality level: " + index);
		}
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction {
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction {
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) {
		}
	}

	public class SerializeField : Attribute {
	}

	public class HideInInspector : Attribute {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Stays true after Play until Stop is called, because no clip ever reaches its end here;
		/// in Unity it turns false when the clip finishes.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("(sound) " + gameObject.name + " plays " + clip);
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			Debug.Log("(sound) " + gameObject.name + " plays once " + clip + " at volume " + volume);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject { get; }

		public Collision(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Animator : Behaviour {
		public void SetTrigger(string name) {
			Debug.Log("(animation) " + gameObject.name + ": " + name);
		}
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }

		/// <summary>
		/// Rect and pivot are ignored here, so the sprite keeps only the texture; Unity cuts the
		/// sprite from the given rect and uses that pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture };
		}
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
	}
}
