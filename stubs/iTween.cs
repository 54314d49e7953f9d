// Stand-in for the iTween plug-in, not iTween itself: a small tween written from the scripts' calls. MoveTo and
// PunchPosition run over "time" seconds of scaled time on the axes the hash names; a new tween of the same kind on
// an object replaces its running one, and a punch brings the object back to where it rested.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool punch, stopped;
	Vector3 start, rest, amount;
	bool[] axes = new bool[3];
	float time = 1, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool punch)
	{
		Vector3 rest = target.transform.position;
		iTween old = target.components.OfType<iTween>().FirstOrDefault(t => t.punch == punch && !t.stopped && !t.destroyed);
		if (old != null)
		{
			if (punch) rest = old.rest;
			old.stopped = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.punch = punch;
		tween.rest = rest;
		tween.start = target.transform.position;
		string[] names = { "x", "y", "z" };
		float[] values = new float[3];
		for (int i = 0; i < 3; i++)
			if (args.Contains(names[i])) { tween.axes[i] = true; values[i] = Convert.ToSingle(args[names[i]]); }
		tween.amount = new Vector3(values[0], values[1], values[2]);
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
	}

	public void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float k = time > 0 ? Mathf.Min(elapsed / time, 1) : 1;
		Vector3 p = transform.position;
		float[] from = { start.x, start.y, start.z }, by = { amount.x, amount.y, amount.z }, at = { rest.x, rest.y, rest.z };
		float[] now = { p.x, p.y, p.z };
		for (int i = 0; i < 3; i++)
			if (axes[i]) now[i] = punch ? at[i] + by[i] * (float)Math.Sin(k * Math.PI * 2) * (1 - k) : from[i] + (by[i] - from[i]) * k;
		transform.position = new Vector3(now[0], now[1], now[2]);
		if (k >= 1) { stopped = true; Destroy(this); }
	}

	public static void PutOnPath(Transform target, Vector3[] path, float percent) { target.position = PointOnPath(path, percent); }

	public static void PutOnPath(GameObject target, Vector3[] path, float percent) { PutOnPath(target.transform, path, percent); }

	/// <summary>The point at that fraction of the way through the path's points.</summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path.Length == 1) return path[0];
		float f = Mathf.Clamp(percent, 0, 1) * (path.Length - 1);
		int i = Math.Min((int)f, path.Length - 2);
		return Vector3.Lerp(path[i], path[i + 1], f - i);
	}
}
