// Stand-in for the iTween plug-in: a component on the tweened object while its tween runs. Written
// from what src/ calls (MoveTo, ScaleTo, RotateTo, ShakeRotation, Stop, Pause, Resume), not from the
// maker's code. Argument names are read without regard to case.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these four ease types exist here, unlike iTween, which defines many more.
	/// </summary>
	public enum EaseType { linear, easeOutBounce, easeInBack, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool paused, stopped, begun, forward = true;
	float delay, duration, percent;
	EaseType ease;
	LoopType loop;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "rotate");
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, args, "shake");

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in Tweens(target)) tween.Finish();
	}
	public static void Pause(GameObject target) { foreach (iTween tween in Tweens(target)) tween.paused = true; }
	public static void Resume(GameObject target) { foreach (iTween tween in Tweens(target)) tween.paused = false; }

	static iTween[] Tweens(GameObject target) =>
		target.components.OfType<iTween>().Where(t => !t.destroyed && !t.stopped).ToArray();

	/// <summary>A new tween of a kind replaces the running one of that kind on the object.</summary>
	static void Launch(GameObject target, Hashtable args, string kind)
	{
		foreach (iTween old in Tweens(target).Where(t => t.kind == kind)) old.Finish();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0f);
		tween.duration = Number(args, "time", 1f);
		// An easetype given as a string, or none at all, gives a linear tween here, unlike iTween,
		// which accepts ease names as strings and defaults to easeOutExpo.
		tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
		tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
	}

	static float Number(Hashtable args, string key, float otherwise) =>
		args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static Vector3 Vector(object value) => value is Vector2 v2 ? v2 : (Vector3)value;

	bool Local => args["islocal"] is bool b && b;

	Vector3 Current
	{
		get
		{
			switch (kind)
			{
				case "move": return Local ? transform.localPosition : transform.position;
				case "scale": return transform.localScale;
				default: return transform.localEulerAngles;
			}
		}
		set
		{
			switch (kind)
			{
				case "move": if (Local) transform.localPosition = value; else transform.position = value; break;
				case "scale": transform.localScale = value; break;
				default: transform.localEulerAngles = value; break;
			}
		}
	}

	void Begin()
	{
		begun = true;
		from = Current;
		string whole = kind == "move" ? "position" : kind == "scale" ? "scale" : kind == "rotate" ? "rotation" : "amount";
		to = args.ContainsKey(whole) ? Vector(args[whole]) : from;
		if (kind == "shake" || args.ContainsKey(whole)) return;
		to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
	}

	void Update()
	{
		if (paused || stopped) return;
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) Begin();
		percent = duration <= 0 ? 1f : Math.Min(1f, percent + Time.deltaTime / duration);
		Apply(Ease(percent));
		if (percent < 1f) return;
		if (loop == LoopType.none)
		{
			if (kind == "shake") Current = from;
			Finish();
			if (args["oncomplete"] is string message && message.Length > 0)
				(args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
			return;
		}
		percent = 0;
		if (loop == LoopType.pingPong) forward = !forward;
	}

	void Apply(float t)
	{
		if (kind == "shake")
		{
			float fade = 1f - t;
			Current = from + new Vector3(Jitter(to.x), Jitter(to.y), Jitter(to.z)) * fade;
			return;
		}
		if (percent >= 1f) Current = forward ? to : from;
		else Current = forward ? Vector3.Lerp(from, to, t) : Vector3.Lerp(to, from, t);
	}

	static float Jitter(float amount) => UnityEngine.Random.Range(-amount, amount);

	void Finish()
	{
		stopped = true;
		Destroy(this);
	}

	float Ease(float t)
	{
		const float back = 1.70158f;
		switch (ease)
		{
			case EaseType.easeInBack: return t * t * ((back + 1) * t - back);
			case EaseType.easeInOutBack:
				float s = back * 1.525f;
				t *= 2;
				if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
				t -= 2;
				return 0.5f * (t * t * ((s + 1) * t + s) + 2);
			case EaseType.easeOutBounce:
				if (t < 1 / 2.75f) return 7.5625f * t * t;
				if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default: return t;
		}
	}
}
