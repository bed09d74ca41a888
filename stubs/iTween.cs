// A stand-in for the iTween tweening library, not its code: only the calls that src/ makes, written from
// them. A tween is a component that the call adds to the target and that works in its Update.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInOutElastic }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float elapsed;
	Vector3 begin;

	// Keys are matched without regard to case.
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i].ToString().ToLower()] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args); }

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	// A new tween ends the one of the same kind running on its object; a punch cut short is undone.
	void Awake() {
		foreach (iTween other in gameObject.components.OfType<iTween>().Where(t => t != this && t.kind == kind && t.enabled)) {
			if (kind == "punch")
				transform.localScale = other.begin;
			other.enabled = false;
			Destroy(other);
		}
		begin = transform.localScale;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = (elapsed - Get("delay", 0)) / Get("time", 1);
		if (t < 0)
			return;
		if (args["looptype"] is LoopType.pingPong) {
			t %= 2;
			if (t > 1) t = 2 - t;
		} else if (t >= 1) {
			t = 1;
			enabled = false;
			Destroy(this);
		}
		float e = args["easetype"] is EaseType.easeInOutElastic ? Elastic(t) : t;
		if (kind == "scale") {
			transform.localScale = begin + ((Vector3)args["scale"] - begin) * e;
		} else if (kind == "punch") {
			transform.localScale = begin + (Vector3)args["amount"] * (float)(Math.Sin(t * Math.PI * 6) * (1 - t));
		} else {
			float from = Convert.ToSingle(args["from"]), value = from + (Convert.ToSingle(args["to"]) - from) * e;
			gameObject.SendMessage((string)args["onupdate"], value);
		}
	}

	float Get(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	static float Elastic(float t) {
		if (t <= 0 || t >= 1)
			return t;
		double s = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5);
		return (float)(t < 0.5 ? -0.5 * Math.Pow(2, 20 * t - 10) * s : 0.5 * Math.Pow(2, 10 - 20 * t) * s + 1);
	}
}
