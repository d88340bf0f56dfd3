// Stand-in for the iTween library (not its code), which no registry serves: MoveTo and ScaleFrom,
// run as a component on the host's frame loop in scaled time. Every ease is taken as linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool scale, begun;
	float begin;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves the position to the given "x", "y" and "z"; an axis not given stays.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, false);

	/// <summary>Sets the given scale at once and brings it back to the object's own.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		iTween tween = Add(target, args, true);
		tween.to = target.transform.localScale;
		target.transform.localScale = tween.Given(tween.to);
	}

	static iTween Add(GameObject target, Hashtable args, bool scale)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.begin = Time.time + tween.Value("delay", 0);
		return tween;
	}

	float Value(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	Vector3 Given(Vector3 otherwise) => new Vector3(Value("x", otherwise.x), Value("y", otherwise.y), Value("z", otherwise.z));

	void Update()
	{
		if (Time.time < begin)
			return;
		if (!begun)
		{
			begun = true;
			if (scale)
				from = transform.localScale;
			else
			{
				from = transform.position;
				to = Given(from);
			}
		}
		float done = Math.Min(1, (Time.time - begin) / Value("time", 1));
		var now = new Vector3(from.x + (to.x - from.x) * done, from.y + (to.y - from.y) * done, from.z + (to.z - from.z) * done);
		if (scale)
			transform.localScale = now;
		else
			transform.position = now;
		if (done >= 1)
			Destroy(this);
	}
}
