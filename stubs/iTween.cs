// Plain stand-in for iTween (MoveTo, Stop, Pause, Resume), written from the scripts' calls.
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// One tween is one component on the moved object: after "delay" seconds it moves the object's
/// position in a straight line to "position" (a Vector3 or a Transform) over "time" seconds, then
/// sends "oncomplete" to the object. With no position it only waits.
/// </summary>
public class iTween : MonoBehaviour
{
	internal static bool paused;

	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList()) tween.End();
	}

	public static void Pause() { paused = true; }
	public static void Resume() { paused = false; }

	float Seconds(string key) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f; }

	void End() { gameObject.Remove(this); }

	void Update()
	{
		if (paused) return;
		elapsed += Time.deltaTime;
		float delay = Seconds("delay"), time = Seconds("time");
		if (elapsed < delay) return;
		if (!begun) { begun = true; from = transform.position; }
		float t = time > 0 ? (elapsed - delay) / time : 1;
		object to = args["position"];
		if (to != null)
			transform.position = Vector3.Lerp(from, to is Transform tr ? tr.position : (Vector3)to, t);
		if (t < 1) return;
		End();
		if (args["oncomplete"] is string message) gameObject.SendMessage(message);
	}
}
