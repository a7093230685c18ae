// Plain stand-in for iTween and LeanTween: moves an object along its points at an even pace, as the
// game calls them, with no easing curves.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MoveTo swaps any running tween for a component that, from its first Update, walks from the
/// current position through the targets, looping if a looptype is set, else ending with oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { loop }

	Hashtable args;
	List<Vector3> points;
	float length, elapsed;

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Stop (target);
		target.AddComponent<iTween> ().args = args;
	}

	public static void Stop (GameObject target)
	{
		iTween tween = target.GetComponent<iTween> ();
		if (tween != null)
			target.Remove (tween);
	}

	void Update ()
	{
		bool local = Equals (args ["islocal"], true);
		if (points == null) {
			points = new List<Vector3> { local ? transform.localPosition : transform.position };
			if (args ["path"] is Vector3[] path)
				points.AddRange (path);
			else
				points.Add ((Vector3) args ["position"]);
			for (int i = 1; i < points.Count; i++)
				length += Vector3.Distance (points [i - 1], points [i]);
		}
		float time = System.Convert.ToSingle (args ["time"]);
		elapsed += Time.deltaTime;
		bool done = elapsed >= time && !args.ContainsKey ("looptype");
		elapsed %= time;
		Vector3 point = done ? points [points.Count - 1] : PointAt (elapsed / time);
		if (local)
			transform.localPosition = point;
		else
			transform.position = point;
		if (done) {
			gameObject.Remove (this);
			if (args ["oncomplete"] is string message)
				gameObject.SendMessage (message);
		}
	}

	Vector3 PointAt (float fraction)
	{
		float along = fraction * length;
		for (int i = 1; i < points.Count; i++) {
			float step = Vector3.Distance (points [i - 1], points [i]);
			if (along <= step && step > 0)
				return points [i - 1] + (points [i] - points [i - 1]) * (along / step);
			along -= step;
		}
		return points [points.Count - 1];
	}
}

public static class LeanTween
{
	public static void moveLocal (GameObject target, Vector3 to, float time)
	{
		Hashtable args = new Hashtable ();
		args.Add ("position", to);
		args.Add ("time", time);
		args.Add ("islocal", true);
		iTween.MoveTo (target, args);
	}
}
