// Stand-in for iTween: Hash, ValueTo, ScaleTo and MoveTo as the scripts call them, moved frame by frame
// by the engine stand-in (easing is ignored; time defaults to 1 s). Not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween {

	public static Hashtable Hash (params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static float Get (Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static void Tween (GameObject target, string kind, Hashtable args, Action<float> set) {
		Engine.Tween(target, kind, Get(args, "time", 1), Get(args, "delay", 0), set);
	}

	/// <summary>
	/// Sends the value, from "from" to "to", to the "onupdate" method of the target each frame.
	/// </summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		float from = Get(args, "from", 0), to = Get(args, "to", 0);
		Tween(target, "value", args, t => target.SendMessage((string)args["onupdate"], from + (to - from) * t));
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Vector3 from = target.transform.localScale;
		Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		Tween(target, "scale", args, t => target.transform.localScale = Vector3.Lerp(from, to, t));
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Vector3 from = target.transform.position;
		Vector3 to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		Tween(target, "move", args, t => target.transform.position = Vector3.Lerp(from, to, t));
	}
}
