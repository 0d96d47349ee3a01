/*
 * Loops this object along TrailLine's children through chained iTween moves, like TweenPath, but
 * pads the path with the first child and the last child repeated, so the object pauses at both
 * ends. The trail is switched off on each wrap and back on at index 2. Start does not call tween,
 * so the walk begins only when something else calls it.
 */
using UnityEngine;

public class testTween : MonoBehaviour {
	public Transform TrailLine; //메쉬 파티클 넣어주세요
	public Transform[] path;
	public int currentWaypoint;
	public float speed;
	public bool TweenOn;
	// Use this for initialization
	public void Start ()
	{
		if(TrailLine)
		{
			// Five children give nine entries: first child three times, then children 1 to 3, then
			// the last child three times; an empty TrailLine throws.
			path = new Transform[TrailLine.childCount + 4];
			path[0] = TrailLine.GetChild(0);
			path[1] = TrailLine.GetChild(0);
			for(int i = 0; i < TrailLine.childCount ; i++)
			{
				path[i+2] = TrailLine.GetChild(i);
			}
			path[TrailLine.childCount + 2] = TrailLine.GetChild(TrailLine.childCount-1);
			path[TrailLine.childCount + 3] = TrailLine.GetChild(TrailLine.childCount-1);
		}

		transform.position = path[0].transform.position;
		transform.eulerAngles = new Vector3(0, 0, 0);
		currentWaypoint = 0;
	}

	public void tween()
	{
		if(currentWaypoint > path.Length-1)
		{
			// The trail is switched off before the jump back to the start, and requires a
			// TrailRenderer on this object.
			gameObject.GetComponent<TrailRenderer>().enabled = false;
			currentWaypoint = 0;
		}

		if(currentWaypoint == 0)
		{
			// The loop's first move waits one second.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", path[currentWaypoint],
				"axis", "xyz",
				"time", speed,
				"delay", 1f,
				"easetype", "linear",
				"oncomplete", "tween",
				"looktime", 0.4)
			);
		}


		if(currentWaypoint > 0)
		{
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", path[currentWaypoint],
				"axis", "xyz",
				"time", speed,
				"easetype", "linear",
				"oncomplete", "tween",
				"looktime", 0.4)
			);
		}

		if(currentWaypoint == 2) 
		{
			// Re-enabled when the move to index 2 is scheduled, after the object has settled at
			// the start.
			gameObject.GetComponent<TrailRenderer>().enabled = true;
		}

		currentWaypoint++;
	}
}
