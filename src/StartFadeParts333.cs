/*
 * Serializable inspector group pairing an array of objects with an array of alpha floats.
 */
using UnityEngine;
using System;
using Vectrosity;

[Serializable]
public class StartFadeParts333 {
	public GameObject[] StartFadePart;
	public float[] Alphavariable;
}
