// Stand-in for the iTween animation plug-in (not its source; written from the game's calls): each
// call adds an iTween component to its target that runs the tween over scaled time, sends
// "onupdate" (a float for ValueTo) and "oncomplete" messages, and removes itself at the end unless
// it loops. Every ease runs linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutBack, easeOutBounce }

	public enum LoopType { none, loop, pingPong }

	static readonly System.Random shake = new System.Random();
	string kind;
	Hashtable args;
	float time, delay, elapsed;
	bool begun, reverse, local;
	Vector3 from, to;
	LoopType loop;

	/// <summary>Builds the arguments from name, value pairs; names are not case-sensitive.</summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		}
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scalefrom", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = Number(args["time"] ?? 1f);
		t.delay = Number(args["delay"] ?? 0f);
		t.local = args["islocal"] is bool l && l;
		t.loop = args["looptype"] is LoopType lt ? lt : LoopType.none;
	}

	static float Number(object o) {
		return Convert.ToSingle(o);
	}

	Vector3 Current() {
		switch (kind) {
		case "move":
		case "shake":
			return local ? transform.localPosition : transform.position;
		case "rotate":
			return local ? transform.localEulerAngles : transform.eulerAngles;
		default:
			return transform.localScale;
		}
	}

	void Begin() {
		from = Current();
		to = from;
		if (kind == "value") {
			from.x = Number(args["from"]);
			to.x = Number(args["to"]);
		} else if (kind == "scale") {
			to = (Vector3)args["scale"];
		} else if (kind == "scalefrom") {
			from = (Vector3)args["scale"];
		} else if (kind == "move" || kind == "rotate") {
			// Only separate x, y and z values are read here; real iTween also takes a whole
			// Vector3 or Transform under "position" for MoveTo and "rotation" for RotateTo.
			to = new Vector3(Number(args["x"] ?? to.x), Number(args["y"] ?? to.y), Number(args["z"] ?? to.z));
		}
	}

	void Apply(float t) {
		Vector3 amount = args["amount"] is Vector3 a ? a : Vector3.zero;
		switch (kind) {
		case "value":
			float v = from.x + (to.x - from.x) * t;
			GameObject receiver = args["onupdatetarget"] as GameObject ?? gameObject;
			receiver.SendMessage((string)args["onupdate"], v);
			return;
		case "punch":
			transform.localScale = from + amount * ((float)Math.Sin(t * Math.PI * 2) * (1 - t));
			return;
		case "shake":
			Vector3 offset = new Vector3(amount.x * Wobble(), amount.y * Wobble(), amount.z * Wobble()) * (1 - t);
			Set(from + offset);
			return;
		default:
			Set(Vector3.Lerp(from, to, t));
			return;
		}
	}

	static float Wobble() {
		return (float)(shake.NextDouble() * 2 - 1);
	}

	void Set(Vector3 v) {
		if (kind == "rotate") {
			if (local) {
				transform.localEulerAngles = v;
			} else {
				transform.eulerAngles = v;
			}
		} else if (kind == "move" || kind == "shake") {
			if (local) {
				transform.localPosition = v;
			} else {
				transform.position = v;
			}
		} else {
			transform.localScale = v;
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			begun = true;
			Begin();
		}
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (t >= 1) {
			if (loop == LoopType.none) {
				Apply(1);
				// Any "oncompleteparams" value is ignored here, so the method gets no argument;
				// real iTween passes that value with the message.
				if (args["oncomplete"] is string method) {
					(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(method);
				}
				Destroy(this);
				return;
			}
			elapsed -= time;
			t -= 1;
			reverse = loop == LoopType.pingPong && !reverse;
		}
		Apply(reverse ? 1 - t : t);
	}
}
