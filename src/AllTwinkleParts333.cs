/*
 * Serializable inspector group pairing an array of objects with one wait time.
 */
using UnityEngine;
using System;
using Vectrosity;

[Serializable]
public class AllTwinkleParts333 {
	public GameObject[] TwinkleParts;
	public float WaitTime;
}
