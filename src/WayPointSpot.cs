/*
 * Serializable inspector data for one spot: objects, a TwinkleOrgans group, a wait time,
 * identifiers and three flags.
 */
using UnityEngine;

[System.Serializable]
public class WayPointSpot
{
    public GameObject[] TwinkleParts;
    public TwinkleOrgans TwOrgans;
    public float WaitTime;
    public int WayPointSpotNo;
    public string TextNo;
    public bool FadeCheck;
    public bool ShaderChangeCheck;
    public bool OrgansCheck;
}
