/*
 * Serializable inspector data that holds a group of objects and one wait time.
 */
using UnityEngine;

[System.Serializable]
public class AllTwinkleParts
{
    public GameObject[] TwinkleParts;
    public float WaitTime;
}
