// Replacement for iTween, the outside tween library, written from the game's calls: MoveTo,
// ScaleTo, FadeTo and PunchScale with the keys time, delay, easetype and oncomplete (any case).
// Tweens run on scaled time with one easing, linear, for every EaseType.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInBack
	}

	string kind;
	Hashtable args;
	float delay, duration, elapsed;
	bool begun, finished;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves the position to the given x, y and z; the others stay.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	/// <summary>
	/// Fades the alpha of the object's GUITexture or GUIText.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	/// <summary>
	/// Swells the scale by the given amounts and brings it back.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, "punch", args);
	}

	/// <summary>
	/// A new tween replaces the running one of its kind on the object, unless it heads for the
	/// same values.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.components.OfType<iTween>().ToList())
		{
			if (running.finished || running.kind != kind)
				continue;
			if (SameTarget(running.args, args))
				return;
			running.finished = true;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0f);
		tween.duration = Number(args, "time", 1f);
	}

	static bool SameTarget(Hashtable a, Hashtable b)
	{
		foreach (string key in new[] { "x", "y", "z", "alpha" })
			if (a.ContainsKey(key) != b.ContainsKey(key) || a.ContainsKey(key) && Number(a, key, 0f) != Number(b, key, 0f))
				return false;
		return true;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Current
	{
		get
		{
			if (kind == "move")
				return transform.position;
			if (kind == "fade")
				return new Vector3(Alpha, 0, 0);
			return transform.localScale;
		}
		set
		{
			if (kind == "move")
				transform.position = value;
			else if (kind == "fade")
				Alpha = value.x;
			else
				transform.localScale = value;
		}
	}

	float Alpha
	{
		get
		{
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			return texture != null ? texture.color.a : text != null ? text.color.a : 0f;
		}
		set
		{
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			if (texture != null)
				texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value);
			if (text != null)
				text.color = new Color(text.color.r, text.color.g, text.color.b, value);
		}
	}

	void Begin()
	{
		begun = true;
		from = Current;
		if (kind == "fade")
			to = new Vector3(Number(args, "alpha", from.x), 0, 0);
		else if (kind == "punch")
			to = from + new Vector3(Number(args, "x", 0f), Number(args, "y", 0f), Number(args, "z", 0f));
		else
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
	}

	void Update()
	{
		if (finished)
			return;
		elapsed += Time.deltaTime;
		if (!begun)
		{
			if (elapsed < delay)
				return;
			elapsed -= delay;
			Begin();
		}
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		if (kind == "punch")
			Current = Vector3.Lerp(from, to, (float)Math.Sin(Math.PI * t));
		else
			Current = Vector3.Lerp(from, to, t);
		if (t < 1f)
			return;
		finished = true;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			gameObject.SendMessage((string)args["oncomplete"]);
	}
}
