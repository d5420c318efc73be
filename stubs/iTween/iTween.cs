// Stand-in for the tween library iTween, which the game's scripts call: it scales an object's
// localScale linearly over the given time (easing is left out), as a component on that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring,
		easeInBack
	}

	Vector3 from, to;
	float duration, elapsed;
	bool punch;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// To the "x", "y" and "z" given; the axes not given keep their scale.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Run(target, scale, Given(args, scale), args, false);
	}

	// From the "x", "y" and "z" given back to the scale the object has.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Run(target, Given(args, scale), scale, args, false);
	}

	// Out by the amount and back.
	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		Vector3 scale = target.transform.localScale;
		Run(target, scale, scale + amount, Hash("time", time), true);
	}

	static Vector3 Given(Hashtable args, Vector3 scale) =>
		new Vector3(Axis(args, "x", scale.x), Axis(args, "y", scale.y), Axis(args, "z", scale.z));

	static float Axis(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static void Run(GameObject target, Vector3 from, Vector3 to, Hashtable args, bool punch)
	{
		var tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.duration = Axis(args, "time", 1f);
		tween.punch = punch;
		target.transform.localScale = from;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float part = Math.Min(1f, elapsed / duration);
		if (punch)
		{
			part = 1f - Math.Abs(1f - 2f * part);
		}
		transform.localScale = from + (to - from) * part;
		if (elapsed >= duration)
		{
			Destroy(this);
		}
	}
}
