// A small working replacement for the iTween library: MoveTo, as menuLogic calls it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Vector3 from, to;
	float time, elapsed;

	/// <summary>
	/// Only the x, y, time and speed keys count here, whereas iTween also applies keys such as
	/// easetype.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = new Vector3(Value(args, "x", tween.from.X), Value(args, "y", tween.from.Y), tween.from.Z);
		tween.time = args.Contains("time") ? Value(args, "time", 0) : Vector3.Distance(tween.from, tween.to) / Value(args, "speed", 0);
		tween.elapsed = 0;
	}

	static float Value(Hashtable args, string key, float missing) => args.Contains(key) ? Convert.ToSingle(args[key]) : missing;

	void Update() {
		elapsed += Time.deltaTime;
		gameObject.transform.position = elapsed < time ? Vector3.Lerp(from, to, elapsed / time) : to;
	}
}
