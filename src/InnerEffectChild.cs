/*
 * Holds no behaviour: Start and Update are both empty.
 */
using UnityEngine;

public class InnerEffectChild : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
