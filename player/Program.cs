// The start: a console stand-in for the engine player. It launches the game, then reads typed
// commands, one a line, until the end of its input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The button's click, wired as the scene wires it.</summary>
public class Clickable : MonoBehaviour {
	public Action onClick;
}

public static class Program {

	public static void Main() {
		Scenes.Launch();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Execute(line);
		}
	}

	public static void Execute(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault() + "/" + words.Length) {
		case "wait/2":
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "click/2":
			Click(words[1]);
			break;
		case "enter/3":
			Send(words[1], "OnTriggerEnter", words[2], b => b.GetComponent<Collider>());
			break;
		case "leave/3":
			Send(words[1], "OnTriggerExit", words[2], b => b.GetComponent<Collider>());
			break;
		case "hit/3":
			Send(words[1], "OnCollisionEnter", words[2], b => new Collision(b));
			break;
		case "look/1":
			Console.WriteLine("State: " + StaticVariables.mGameState + ", coins: " + StaticVariables.iTotalCoins);
			foreach (GameObject root in Engine.Roots().Where(o => o.activeSelf)) {
				Look(root, "");
			}
			break;
		default:
			Console.WriteLine("Commands: wait SECONDS, click NAME, enter A B, leave A B, hit A B, look");
			break;
		}
	}

	static GameObject OnScreen(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine(name + " is not on screen");
		}
		return go;
	}

	/// <summary>
	/// Presses the button as the event system does: pointer down and up go to the nearest object,
	/// from the button up, that handles them, then the button calls what it is wired to.
	/// </summary>
	static void Click(string name) {
		GameObject go = OnScreen(name);
		Clickable button = go == null ? null : go.GetComponent<Clickable>();
		if (button == null) {
			if (go != null) {
				Console.WriteLine(name + " is not a button");
			}
			return;
		}
		PointerEventData data = new PointerEventData();
		Handler<IPointerDownHandler>(go.transform)?.OnPointerDown(data);
		Handler<IPointerUpHandler>(go.transform)?.OnPointerUp(data);
		try {
			button.onClick();
		} catch (Exception e) {
			Debug.LogException(e);
		}
	}

	static T Handler<T>(Transform t) where T : class {
		for (; t != null; t = t.parent) {
			T handler = t.GetComponents<T>().FirstOrDefault(h => (h as Behaviour)?.enabled != false);
			if (handler != null) {
				return handler;
			}
		}
		return null;
	}

	/// <summary>The physics engine's part: A's components get the message about B.</summary>
	static void Send(string a, string message, string b, Func<GameObject, object> argument) {
		GameObject target = OnScreen(a), other = OnScreen(b);
		if (target != null && other != null) {
			target.SendMessage(message, argument(other));
		}
	}

	static void Look(GameObject go, string indent) {
		string line = indent + go.name;
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		CanvasGroup group = go.GetComponent<CanvasGroup>();
		if (text != null) {
			line += " \"" + text.text.Replace("\n", " ") + "\"";
		}
		if (image != null) {
			line += " [" + (image.sprite == null ? "no sprite" : image.sprite.name) + ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]";
		}
		if (group != null) {
			line += " (alpha " + group.alpha.ToString("0.00", CultureInfo.InvariantCulture) + ")";
		}
		Console.WriteLine(line);
		for (int i = 0; i < go.transform.childCount; i++) {
			if (go.transform.GetChild(i).gameObject.activeSelf) {
				Look(go.transform.GetChild(i).gameObject, indent + "  ");
			}
		}
	}
}
