/*
 * Serializable inspector data that holds an object array and an integer array.
 */
using UnityEngine;

[System.Serializable]
public class TwinkleOrgans
{
    public GameObject[] OrgansParts;
    public int[] No;
}
