// Stand-in for iTween, the tweening library: MoveTo/MoveFrom, FadeTo/FadeFrom and ScaleTo over scaled time,
// with a delay and the named ease types the scripts use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Fade, Scale }

	Kind kind;
	Vector3 from, to;
	float alphaFrom, alphaTo, duration = 1, delay, elapsed;
	string ease = "easeoutexpo";

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return h;
	}

	static float Get(Hashtable h, string key, float fallback) { return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : fallback; }

	static Vector3 Target(Hashtable h, Vector3 v) { return new Vector3(Get(h, "x", v.x), Get(h, "y", v.y), Get(h, "z", v.z)); }

	static float Alpha(GameObject target)
	{
		GUIElement e = target.GetComponent<GUIElement>();
		return e != null ? e.color.a : 1;
	}

	static iTween Start(GameObject target, Kind kind, Hashtable h)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.duration = Get(h, "time", 1);
		t.delay = Get(h, "delay", 0);
		if (h.ContainsKey("easetype")) t.ease = h["easetype"].ToString().ToLowerInvariant();
		return t;
	}

	public static void MoveTo(GameObject target, Hashtable h)
	{
		iTween t = Start(target, Kind.Move, h);
		t.from = target.transform.position;
		t.to = Target(h, t.from);
	}

	public static void MoveFrom(GameObject target, Hashtable h)
	{
		iTween t = Start(target, Kind.Move, h);
		t.to = target.transform.position;
		t.from = Target(h, t.to);
		target.transform.position = t.from;
	}

	public static void ScaleTo(GameObject target, Hashtable h)
	{
		iTween t = Start(target, Kind.Scale, h);
		t.from = target.transform.localScale;
		t.to = Target(h, t.from);
	}

	public static void FadeTo(GameObject target, Hashtable h)
	{
		iTween t = Start(target, Kind.Fade, h);
		t.alphaFrom = Alpha(target);
		t.alphaTo = Get(h, "alpha", Get(h, "a", 0));
	}

	public static void FadeFrom(GameObject target, Hashtable h)
	{
		iTween t = Start(target, Kind.Fade, h);
		t.alphaTo = Alpha(target);
		t.alphaFrom = Get(h, "alpha", Get(h, "a", 0));
		t.Apply(0);
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case "linear": return p;
			case "easeincubic": return p * p * p;
			case "easeoutquint": return 1 - (float)Math.Pow(1 - p, 5);
			case "easeoutelastic":
				return p >= 1 ? 1 : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * (2 * Math.PI) / 0.3) + 1);
			// Any other ease name falls back to easeOutExpo here, while iTween computes the curve
			// that the name gives.
			default: return p >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * p);
		}
	}

	void Apply(float p)
	{
		float e = Ease(p);
		if (kind == Kind.Move) transform.position = from + (to - from) * e;
		else if (kind == Kind.Scale) transform.localScale = from + (to - from) * e;
		else
		{
			// Only a GUIElement's color is faded here, while iTween's FadeTo also fades renderer
			// materials.
			GUIElement g = GetComponent<GUIElement>();
			if (g == null) return;
			Color c = g.color;
			c.a = alphaFrom + (alphaTo - alphaFrom) * e;
			g.color = c;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float p = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
		Apply(p);
		if (p >= 1) Destroy(this);
	}
}
