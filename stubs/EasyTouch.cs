// Stand-in for the EasyTouch library, which no registry serves: turns Input's pointer into the
// gestures that the game listens for.
using UnityEngine;

public enum SwipeDirection { None, Left, Right, Up, Down }

public class Gesture
{
	public Vector2 position;
	public SwipeDirection swipe;
	// The distance from the press.
	public float swipeLength;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void TouchStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);
	public delegate void Swipe2FingersHandler(Gesture gesture);

	public static event TouchStartHandler On_TouchStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;
	public static event Swipe2FingersHandler On_Swipe2Fingers;

	Vector3 pressedAt, lastPosition;
	bool moved;

	void Update()
	{
		Vector3 p = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			pressedAt = p;
			moved = false;
			On_TouchStart?.Invoke(MakeGesture(p));
		}
		else if (Input.GetMouseButton(0) && (p.x != lastPosition.x || p.y != lastPosition.y))
		{
			moved = true;
			if (Input.touchCount == 2) On_Swipe2Fingers?.Invoke(MakeGesture(p));
			else On_Swipe?.Invoke(MakeGesture(p));
		}
		if (Input.GetMouseButtonUp(0) && moved)
		{
			moved = false;
			On_SwipeEnd?.Invoke(MakeGesture(p));
		}
		lastPosition = p;
	}

	Gesture MakeGesture(Vector3 p)
	{
		float dx = p.x - pressedAt.x, dy = p.y - pressedAt.y;
		Gesture gesture = new Gesture();
		gesture.position = new Vector2(p.x, p.y);
		gesture.swipeLength = (float)System.Math.Sqrt(dx * dx + dy * dy);
		if (dx != 0 || dy != 0)
		{
			gesture.swipe = System.Math.Abs(dx) >= System.Math.Abs(dy) ? (dx < 0 ? SwipeDirection.Left : SwipeDirection.Right) : (dy < 0 ? SwipeDirection.Down : SwipeDirection.Up);
		}
		return gesture;
	}
}
