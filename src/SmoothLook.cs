using UnityEngine;

/// <summary>
/// Faces the target every frame: with smooth set through LookingTarget's damped turn, else at once.
/// </summary>
public class SmoothLook : MonoBehaviour {
	public Transform target;

	float posX;
	float posY;
	float posZ;

	public float damping = 6.0f;
	public bool smooth = true;

	void Start () {
		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}

	void LateUpdate ()
	{	
		if (smooth) {
			LookingTarget ();
		} else if (target) {
			transform.LookAt (target);
		}
	}

	/// <summary>
	/// Slerp factor deltaTime * damping, e.g. 0.016 * 6 = 0.096 of the remaining turn per frame.
	/// </summary>
	void LookingTarget () {
		if (target) {
			Quaternion rotation = Quaternion.LookRotation (target.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
		}
	}
}
