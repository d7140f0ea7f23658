// Stand-in for iTween (a third-party tween plug-in, not served by NuGet): a small working MoveTo.
// It moves the object there in a straight line over the time, frame by frame, then sends "oncomplete" to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float time, elapsed;
	string oncomplete;

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		Hashtable args = new Hashtable();
		args.Add("x", position.x);
		args.Add("y", position.y);
		args.Add("z", position.z);
		args.Add("time", time);
		MoveTo(target, args);
	}

	// x, y, z のないものはそのまま
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		Vector3 p = target.transform.position;
		tween.from = p;
		tween.to = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		tween.time = Get(args, "time", 1f);
		tween.oncomplete = args["oncomplete"] as string;
	}

	static float Get (Hashtable args, string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float k = Math.Min(1f, elapsed / time);
		transform.position = from + (to - from) * k;
		if (k >= 1f) {
			Destroy(this);
			if (oncomplete != null) {
				SendMessage(oncomplete);
			}
		}
	}
}
