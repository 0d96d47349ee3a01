/*
 * Logs a fixed debug message whenever its tween method is called.
 */
using UnityEngine;

public class TweenPathPart : MonoBehaviour {

	public void tween()
	{
		Debug.Log("bbaksyer");
	}
}
