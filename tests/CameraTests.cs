/*
 * Gesture messages go to a rig carrying TouchControl, which drives the main camera while a UI
 * camera stands beside it. The tests check the shared static angles TouchControl.x and y, the main
 * camera's field of view and its position. Host sets those angles to 0 and _LockSpeed to 1 before
 * each test.
 */
using UnityEngine;
using Xunit;

/// <summary>TouchControl orbits, pans and zooms the main camera from gesture messages.</summary>
public class CameraTests : Host
{
	readonly GameObject rig, mainCamera;
	readonly TouchControl touch;

	/// <summary>
	/// Play runs last, so every TouchControl field, including the MaxZoom and yMinLimit clamps, is
	/// set before the scene starts.
	/// </summary>
	public CameraTests()
	{
		mainCamera = Obj("Main Camera", null, "MainCamera");
		mainCamera.AddComponent<Camera>();
		Obj("UI Camera").AddComponent<Camera>();
		rig = Obj("CameraRig");
		touch = rig.AddComponent<TouchControl>();
		touch.CameraTarget = Obj("Target").transform;
		touch.OrbitObj = Obj("OrbitObj").transform;
		touch.CameraOrbit = mainCamera.transform;
		touch.MaxZoom = 10;
		touch.yMinLimit = -1;
		Play();
	}

	void Send(string message, float dx, float dy)
	{
		// Every gesture starts at the same pixel, so each camera's ray has one fixed origin and
		// only the delta changes between calls.
		rig.SendMessage(message, new DragGesture { Position = new Vector2(512, 384), DeltaMove = new Vector2(dx, dy) });
	}

	void Pinch(float delta) { rig.SendMessage("OnPinch", new PinchGesture { Delta = delta }); }

	[Fact]
	public void DragsTurnTheDominantAxisPansBlockDragsAndPinchesZoomWithinLimits()
	{
		Assert.Equal(15f, Camera.main.fieldOfView);
		Send("OnDrag", 100, 10);
		// After Play x sits at 180, as the blocked drags in the third test show, so (100, 10) adds
		// 0.25 and y stays 0.
		Near(180.25f, TouchControl.x);
		Assert.Equal(0f, TouchControl.y);
		Near(180.25f, mainCamera.transform.eulerAngles.y);
		Send("OnDrag", 5, 200);
		Near(180.25f, TouchControl.x);
		// (5, 200) moves y by -0.24 and leaves x alone; a drag of 100000 is clamped at yMinLimit,
		// -1.
		Near(-0.24f, TouchControl.y);
		Send("OnDrag", 0, 100000);
		Assert.Equal(-1f, TouchControl.y);

		Vector3 before = mainCamera.transform.position;
		Send("OnTwoFingerDrag", 10, 0);
		Assert.NotEqual(before, mainCamera.transform.position);
		// A one-finger drag right after a two-finger pan is ignored; after 13 steps drags turn
		// again.
		Send("OnDrag", 100, 0);
		Near(180.25f, TouchControl.x);
		EngineLoop.Step(13);
		Send("OnDrag", 100, 0);
		Near(180.5f, TouchControl.x);

		// Pinching works here only because a two-finger drag came first. 100 takes 15 to about
		// 10.8, 1000 clamps at MaxZoom 10, and -100000 clamps at 45.
		Pinch(100);
		Near(10.8f, Camera.main.fieldOfView);
		Pinch(1000);
		Assert.Equal(10f, Camera.main.fieldOfView);
		Pinch(-100000);
		Assert.Equal(45f, Camera.main.fieldOfView);

		before = mainCamera.transform.position;
		EngineLoop.Step(13);
		Send("OnRightClickDrag", 0, 10);
		Assert.NotEqual(before, mainCamera.transform.position);
	}

	[Fact]
	public void PinchWithoutATwoFingerMoveDoesNotZoom()
	{
		// No two-finger drag has come before, so the field of view stays at 15.
		Pinch(100);
		Assert.Equal(15f, Camera.main.fieldOfView);
	}

	[Fact]
	public void DragOverALayer8ColliderUnderEitherCameraOrWithTheLockOnTurnsNothing()
	{
		// The main camera looks along -z from (0, 60, 300); the UI camera along +z from the origin.
		var ui = new GameObject("Button") { layer = 8 };
		ui.AddComponent<BoxCollider>();
		ui.transform.localScale = new Vector3(10, 10, 10);
		// At (0, 60, 0) the box lies on the main camera's ray, and at (0, 0, 50) on the UI
		// camera's; either way x stays at 180.
		ui.transform.position = new Vector3(0, 60, 0);
		Send("OnDrag", 100, 0);
		Send("OnTwoFingerDrag", 100, 0);
		Near(180f, TouchControl.x);
		ui.transform.position = new Vector3(0, 0, 50);
		Send("OnDrag", 100, 0);
		Near(180f, TouchControl.x);
		ui.layer = 0;
		Send("OnDrag", 100, 0);
		Near(180.25f, TouchControl.x);

		// With _LockSpeed at 0, neither axis moves.
		TouchControl._LockSpeed = 0;
		Send("OnDrag", 100, 0);
		Send("OnDrag", 0, 100);
		Near(180.25f, TouchControl.x);
		Assert.Equal(0f, TouchControl.y);
	}
}
