// Stand-in for the iTween plug-in, not the plug-in: MoveTo, RotateTo and ScaleTo add a tween to the
// object that, after its delay, goes from the current value to the given axes in time seconds, then
// sends oncomplete and removes itself; pingPong goes there and back for good. Every EaseType runs
// linear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBack, easeOutElastic }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	float elapsed;
	bool paused;
	Vector3? from;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Add(target, "move", args);
	public static void RotateTo (GameObject target, Hashtable args) => Add(target, "rotate", args);
	public static void ScaleTo (GameObject target, Hashtable args) => Add(target, "scale", args);
	public static void Stop (GameObject target) => Tweens(target).ForEach(Destroy);
	public static void Pause (GameObject target) => Tweens(target).ForEach(t => t.paused = true);
	public static void Resume (GameObject target) => Tweens(target).ForEach(t => t.paused = false);

	static List<iTween> Tweens (GameObject target) => target.components.OfType<iTween>().ToList();

	// A new tween of a kind replaces the running one of that kind.
	static void Add (GameObject target, string kind, Hashtable args)
	{
		Tweens(target).Where(t => t.kind == kind).ToList().ForEach(Destroy);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localRotation.eulerAngles
			: args["islocal"] is true ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotate") transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (args["islocal"] is true) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update ()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		float t = (elapsed - Number("delay", 0)) / Number("time", 1);
		if (t < 0) return;
		Vector3 a = from ??= Value;
		bool pingPong = args["loopType"] is LoopType.pingPong;
		float s = pingPong ? 1 - Math.Abs(t % 2 - 1) : Math.Min(t, 1);
		Value = new Vector3(a.x + (Number("x", a.x) - a.x) * s, a.y + (Number("y", a.y) - a.y) * s, a.z + (Number("z", a.z) - a.z) * s);
		if (pingPong || t < 1) return;
		Destroy(this);
		if (args["oncomplete"] is string method) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
	}
}
