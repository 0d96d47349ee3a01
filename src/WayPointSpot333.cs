/*
 * Serializable inspector data for one waypoint spot, grouping parts, timing values, numbers and a
 * fade flag.
 */
using UnityEngine;
using System;
using Vectrosity;

[Serializable]
public class WayPointSpot333 {

	public GameObject[] TwinkleParts;
	public float WaitTime;
	public float sibalsibal;
	public float niminimi;
	public int WayPointSpotNo;
	public string TextNo;
	public bool FadeCheck;
}
