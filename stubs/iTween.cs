// Stand-in for iTween, the tween library: MoveTo, RotateTo and FadeTo, eased linearly in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutQuint }

	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "move", args);
	public static void RotateTo(GameObject target, Hashtable args) => Add(target, "rotate", args);
	public static void FadeTo(GameObject target, Hashtable args) => Add(target, "fade", args);

	/// <summary>A new tween of a kind replaces the one that runs on the object.</summary>
	static void Add(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Get(string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = kind == "move" ? transform.position : transform.eulerAngles;
			if (kind == "fade") fromAlpha = guiTexture.color.a;
		}
		float f = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		// Only the x, y and z entries set the target. A position or rotation entry, which iTween
		// also accepts, is ignored here, and the object keeps its start value.
		Vector3 value = Vector3.Lerp(from, new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z)), f);
		if (kind == "move") transform.position = value;
		else if (kind == "rotate") transform.eulerAngles = value;
		else guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, Mathf.Lerp(fromAlpha, Get("alpha", 1), f));
		if (f >= 1) Destroy(this);
	}
}
