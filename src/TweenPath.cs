/*
 * Walks this object along TrailLine's children with iTween, where each MoveTo calls tween again on
 * completion, so the path loops without end. At the Point1 to Point4 indices it moves one pointmat
 * object onto layer 9 and the previous one back to layer 0, so the marker passes along the route
 * as the object travels. The first move of each loop waits 0.2 seconds.
 */
using UnityEngine;

public class TweenPath : MonoBehaviour {
	public Transform TrailLine; //메쉬 파티클 넣어주세요
	public Transform[] path;
	public int currentWaypoint;
	public float speed;
	public bool TweenOn;
	public int StartWayPoint;
	public int MaxWayPoint;
	float delaytime = 0.2f;

	public int Point1;
	public int Point2;
	public int Point3;
	public int Point4;
	public int Point5;

	public GameObject pointmat1;
	public GameObject pointmat2;
	public GameObject pointmat3;
	public GameObject pointmat4;
	public GameObject pointmat5;
	// Use this for initialization
	public void Start ()
	{
		StartWayPoint = 0;
		if(TrailLine)
		{
			path = new Transform[TrailLine.childCount];

			for(int i = 0; i < TrailLine.childCount ; i++)
			{
				path[i] = TrailLine.GetChild(i);
			}

			MaxWayPoint = TrailLine.childCount;
		}
		
		// path must hold at least one element here; without TrailLine it has to be filled in the
		// inspector.
		transform.position = path[0].transform.position;
		transform.eulerAngles = new Vector3(0, 0, 0);
		currentWaypoint = 0;
		tween();
	}
	
	public void tween()
	{
		// Past the last index the walk restarts at StartWayPoint; with 10 children, index 10 wraps
		// to 0.
		if(currentWaypoint > MaxWayPoint-1)
		{

			currentWaypoint = StartWayPoint;
		}
		
		if(currentWaypoint == 0)
		{
			pointmat5.layer = 0;
		}

		if(currentWaypoint == Point1)
		{
			pointmat1.layer = 0;
			pointmat2.layer = 9;
		}

		if(currentWaypoint == Point2) 
		{
			pointmat2.layer = 0;
			pointmat3.layer = 9;
		}

		if(currentWaypoint == Point3) 
		{
			pointmat3.layer = 0;
			pointmat4.layer = 9;
		}

		if(currentWaypoint == Point4) 
		{
			pointmat4.layer = 0;
			pointmat5.layer = 9;
		}

		if(currentWaypoint == 65) 
		{
			pointmat1.layer = 9;
		}

		// Only the loop's first move gets the delay; Start's first call moves to path[0], where
		// the object already stands.
		if(currentWaypoint == StartWayPoint)
		{
			iTween.MoveTo(gameObject, iTween.Hash(
				"position", path[StartWayPoint],
				"axis", "xyz",
				"time", speed,
				"delay", delaytime,
				"easetype", "linear",
				"oncomplete", "tween",
				"looktime", 0.4)
				);
		}


		if(currentWaypoint > StartWayPoint)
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
		
		// Incremented after scheduling, so the next completion handles the following waypoint.
		currentWaypoint++;
	}
}
