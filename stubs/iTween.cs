// Replacement for the iTween tween library, written from the game's calls (not the library's source):
// MoveTo and ShakeRotation run as a component on the target, frame by frame over game time, then send
// their oncomplete message; Stop ends them without it.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each tween is a component on its target: Update waits out the delay, takes its start on the
/// first live frame, moves over game time, then removes itself and sends oncomplete; Stop removes
/// it silently.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCirc }

	string type, oncomplete;
	GameObject oncompletetarget;
	object oncompleteparams;
	float time, delay, elapsed, shakeZ;
	EaseType easetype;
	Vector3? position;
	float? x, y;
	Vector3[] path, points;
	Quaternion startRotation;
	bool started;

	public static void Init(GameObject target) { }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake"); }

	public static void Stop(GameObject target, string type)
	{
		foreach (Component c in EngineHost.ComponentsOf(target))
		{
			iTween t = c as iTween;
			if (t != null && t.type == type) Destroy(t);
		}
	}

	// The table is read now: callers clear and reuse it.
	static void Launch(GameObject target, Hashtable args, string type)
	{
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		// The default ease is linear here, where iTween defaults to easeOutExpo; only two ease
		// types exist.
		t.easetype = args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
		t.oncompleteparams = args["oncompleteparams"];
		if (args.Contains("position")) t.position = (Vector3)args["position"];
		if (args.Contains("x")) t.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) t.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) t.shakeZ = Convert.ToSingle(args["z"]);
		t.path = args["path"] as Vector3[];
	}

	void Begin()
	{
		started = true;
		startRotation = transform.rotation;
		Vector3 from = transform.position;
		if (path != null)
		{
			points = new Vector3[path.Length + 1];
			points[0] = from;
			path.CopyTo(points, 1);
			return;
		}
		Vector3 to = position ?? from;
		if (x.HasValue) to.x = x.Value;
		if (y.HasValue) to.y = y.Value;
		points = new Vector3[] { from, to };
	}

	void Update()
	{
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!started) Begin();
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (type == "move") transform.position = At(easetype == EaseType.easeOutCirc ? Mathf.Sqrt(1f - (p - 1f) * (p - 1f)) : p);
		else transform.rotation = p < 1f ? startRotation * Quaternion.Euler(0f, 0f, shakeZ * (1f - p) * Mathf.Sin(elapsed * 50f)) : startRotation;
		if (p < 1f) return;
		Destroy(this);
		if (oncomplete == null) return;
		if (oncompleteparams != null) oncompletetarget.SendMessage(oncomplete, oncompleteparams);
		else oncompletetarget.SendMessage(oncomplete);
	}

	// The point a fraction e of the way along the polyline, by length.
	Vector3 At(float e)
	{
		if (e >= 1f) return points[points.Length - 1];
		float total = 0f;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float d = e * total;
		for (int i = 1; i < points.Length; i++)
		{
			float len = Vector3.Distance(points[i - 1], points[i]);
			if (len > 0f && d <= len) return Vector3.Lerp(points[i - 1], points[i], d / len);
			d -= len;
		}
		return points[points.Length - 1];
	}
}
