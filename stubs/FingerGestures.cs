// Plain stand-in for FingerGestures (the gesture events the scripts receive), written from the scripts' calls.
using UnityEngine;

public class TapGesture { }

public class DragGesture
{
	public Vector2 Position;
	public Vector2 DeltaMove;
}

public class PinchGesture
{
	public float Delta;
}
