using UnityEngine;
using Vectrosity;

/// <summary>
/// Holds the waypoint spot list for editing in the Inspector.
/// </summary>
public class testaaa : MonoBehaviour {
	public WayPointSpot333[] WPspot;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
