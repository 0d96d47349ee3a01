/*
 * Orbit camera driven by gesture messages: a one-finger drag turns the static x and y angles,
 * two-finger or right-click drags pan through MovePosition, and a pinch changes the main camera's
 * field of view. Each handler ignores gestures that hit a layer 8 object seen from either of the
 * first two cameras. Pan and pinch set short cooldowns that block the other gestures for 0.25
 * seconds. Every handler ends in LateCameraUpdate, which places OrbitObj on a fixed offset around
 * CameraTarget and CameraOrbit at that point plus the pan offset. When the pan drifts past bounds
 * that widen with the field of view, the offset decays instead.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it refers to the most recently started instance.
	/// </summary>
	public static TouchControl oneThis;
	public Transform model;
	public Transform CameraTarget;
	public Transform OrbitObj;
	public Transform CameraOrbit;

	public float xSpeed = 2.5f;
	public float ySpeed = 1.2f;
	
	public float yMinLimit = -100;
	public float yMaxLimit = 100;

	/// <summary>
	/// Offset of the orbit point from the target before rotation; Start resets it on each start.
	/// </summary>
	public static Vector3 distance = new Vector3(0, 60, -300);
	private float camera_distance = 45f;

	public static float x = 0.0f;
	public static float y = 0.0f;
	public float z = 0f;

	Quaternion rotation = Quaternion.Euler(0, 0, 0);
	Vector3 position = new Vector3(0, 0, 0);
	Vector3 MovePosition = new Vector3(0, 0, 0); // 마우스로 팬 (Pan) 할 때 계산되는 포지션
	bool EscapesCamera; // 카메라 무빙 Effect 한계치를 넘었을때 true;
	Vector3 ResetPositionValue;
	/// <summary>
	/// The value is used directly as field of view in degrees, clamped between MaxZoom and 45.
	/// </summary>
	float Camera_distance {
		get {
			return camera_distance;
		}
		
		set {
			camera_distance = Mathf.Clamp(value, MaxZoom, 45f);
		}
	}

	public UILabel TempLabel;
	/// <summary>
	/// Multiplies every rotate, pan and zoom delta; 0 makes the gestures have no effect.
	/// </summary>
	public static float _LockSpeed = 1.0f;

	RaycastHit hit;

	public float MaxZoom;

	public static bool DoNotTextEffect = true;

	Shader shader1;
	Shader shader2;
	
	public static float nextTapTime;
	float nextDragTime;
	Vector3 Move;
	float nextTwoFingerDrag;
	float Pinch;
	
	bool DontLeftClick;
	bool DontRightClick;

	void Start ()
	{
		oneThis = this;
		// 15 stays 15 after clamping only when MaxZoom is at most 15.
		Camera_distance = 15f;
		distance = new Vector3(0, 60, -300);

		if(GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;	

		MovePosition = Vector3.zero;

		// With x at 180, the orbit offset (0, 60, -300) rotates to (0, 60, 300), so the camera
		// starts on the far side of the target.
		x = 180;
		y = 0;
		z = 0;
		rotation = Quaternion.Euler(y, x, z);
		
		LateCameraUpdate();
	}

	void OnTap(TapGesture gesture)
	{

	}

	void OnDrag(DragGesture gesture)
	{
		if(Time.time < nextDragTime) return;

		if(DontLeftClick)
		{ 
			return;
		}		

		// Camera.allCameras must hold at least two cameras, or index 1 below throws.
		Ray ray = Camera.allCameras[0].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray, out hit, Mathf.Infinity)){

			
			if(hit.transform.gameObject.layer == 8) return;
		}

		Ray ray2 = Camera.allCameras[1].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray2, out hit, Mathf.Infinity)){
			
			
			if(hit.transform.gameObject.layer == 8) return;
		}

		// Only the dominant axis turns the camera; equal deltas change nothing. E.g. xSpeed 2.5
		// and a 100-pixel drag add 0.25 degrees to x.
		if(Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y))
		{
			x += xSpeed * 0.001f * gesture.DeltaMove.x * _LockSpeed;
		}
		if(Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x))
		{
			y -= ySpeed * 0.001f * gesture.DeltaMove.y  * _LockSpeed;
		}

		// ClampAngle wraps once by 360 and then limits y to yMinLimit..yMaxLimit, -100..100 by
		// default.
		y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		LateCameraUpdate();
	}
	


	void OnTwoFingerDrag(DragGesture gesture)
	{
		if(Time.time < nextTwoFingerDrag) return;


		Ray ray = Camera.allCameras[0].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
			
			if(hit.transform.gameObject.layer == 8) return;
		}

		Ray ray2 = Camera.allCameras[1].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray2, out hit, Mathf.Infinity)){
			
			
			if(hit.transform.gameObject.layer == 8) return;
		}		


		// 0.2 units per pixel, subtracted so the pan offset moves against the drag; a 10-pixel
		// right drag shifts MovePosition.x by -2.
		Move = (Vector3.right * gesture.DeltaMove.x + Vector3.up * gesture.DeltaMove.y) * 0.2f * _LockSpeed;

		MovePosition -= Move;
				
		// Blocks taps and one-finger rotation for 0.25 seconds so a lifted finger does not turn
		// the camera.
		nextTapTime = Time.time + 0.25f;
		nextDragTime = Time.time + 0.25f;
	
		// Pinch keeps the dominant drag delta; OnPinch ignores pinches until a recent pan moved at
		// least 0.3 on that axis.
		if(Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y))
		{
			Pinch = gesture.DeltaMove.x;
		}
		
		else if(Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x))
		{
			Pinch = gesture.DeltaMove.y;
		}
		
		LateCameraUpdate();
	}
	

	
	void OnPinch(PinchGesture gesture)
	{
		if(Mathf.Abs(Pinch) < 0.3f)
		{
			return;
		}
			// Uses fixedDeltaTime, so the zoom step does not depend on frame rate: Delta 10 at
			// 0.02 lowers the field of view by 0.42 before clamping.
			Camera_distance -=  gesture.Delta * Time.fixedDeltaTime * 2.1f  * _LockSpeed;

			nextDragTime = Time.time + 0.25f;
			nextTapTime = Time.time + 0.25f;
			nextTwoFingerDrag = Time.time + 0.25f;
			LateCameraUpdate();
	}

	
	void OnRightClickDrag(DragGesture gesture)
	{
		// Right-click panning mirrors the two-finger pan and shares its cooldown and Pinch update.
		if(Time.time < nextTwoFingerDrag) return;


				if(DontRightClick) 
		{ 
						return;
		}	

		Ray ray = Camera.allCameras[0].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray, out hit, Mathf.Infinity)){
			
			if(hit.transform.gameObject.layer == 8) return;
		}

		Ray ray2 = Camera.allCameras[1].ScreenPointToRay(gesture.Position);
		if(Physics.Raycast(ray2, out hit, Mathf.Infinity)){
			
			
			if(hit.transform.gameObject.layer == 8) return;
		}


		Move = (Vector3.right * gesture.DeltaMove.x + Vector3.up * gesture.DeltaMove.y) * 0.2f * _LockSpeed;

		MovePosition -= Move;

		nextTapTime = Time.time + 0.25f;
		nextDragTime = Time.time + 0.25f;
		
		if(Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y))
		{
			Pinch = gesture.DeltaMove.x;
		}
		
		else if(Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x))
		{
			Pinch = gesture.DeltaMove.y;
		}
		
		LateCameraUpdate();
	}

	void Update()
	{

	}
	
	
	void LateCameraUpdate() {

		// Zoom is applied before the CameraTarget check, so it works even with no target.
		Camera.main.fieldOfView = Camera_distance;


		if(!CameraTarget)
		{
			return;
		}
		ResetPositionValue = OrbitObj.transform.position - CameraOrbit.transform.position;
		// The escape check only runs with no touches; during a touch EscapesCamera keeps its last
		// value.
		if(Input.touchCount < 1)
		{
		// Allowed offset grows with the field of view: at 15 degrees and y 10, x and z may reach
		// 40 + 30 + 10 = 80 and y may range from -60 to 180.
		if(Mathf.Abs(ResetPositionValue.x) > 40f + Camera.main.fieldOfView * 2 + Mathf.Abs(y) || ResetPositionValue.y > 150f + Camera.main.fieldOfView * 2 ||
		   Mathf.Abs(ResetPositionValue.z) > 40f + Camera.main.fieldOfView * 2 + Mathf.Abs(y) || ResetPositionValue.y < -(30f + Camera.main.fieldOfView * 2))
		   {
			EscapesCamera = true;
		}

		else if(Mathf.Abs(ResetPositionValue.x) < 40f + Camera.main.fieldOfView * 2 + Mathf.Abs(y) || ResetPositionValue.y < 150f + Camera.main.fieldOfView * 2 ||
		   Mathf.Abs(ResetPositionValue.z) < 40f + Camera.main.fieldOfView * 2 + Mathf.Abs(y) || ResetPositionValue.y > -(30f + Camera.main.fieldOfView * 2))
		   {
			EscapesCamera = false;
		}
		}
		if(EscapesCamera)
		{
			// Each call keeps 95% of the pan offset, e.g. 100 becomes 95, pulling CameraOrbit back
			// while rotation stays frozen.
			MovePosition *= 0.95f;
			CameraOrbit.transform.position = position + rotation * MovePosition;
						
		}

		if(!EscapesCamera)
		{
			rotation = Quaternion.Euler(y, x, z);
			
			OrbitObj.transform.rotation = rotation;
			CameraOrbit.transform.rotation = rotation;
			
			// The orbit point is the rotated offset added to the target's position.
			position = rotation * distance + CameraTarget.position;
			
			OrbitObj.transform.position = position;
			CameraOrbit.transform.position = position + rotation * MovePosition;
			
		}



	}
	
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	void OnGUI() {
	}
}
