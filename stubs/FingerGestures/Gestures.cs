// Stand-in for FingerGestures, the touch gesture package: the drag and pinch that the host passes on to
// the scripts as OnDrag and OnPinch.
using UnityEngine;

public class DragGesture
{
	// The move since the drag began, in pixels.
	public Vector2 TotalMove;
}

public class PinchGesture
{
	// The change of the distance between the two fingers.
	public float Delta;
}
