using UnityEngine;

/// <summary>
/// A touch zone given as a GUI rect (y from the top). The bool of the direction methods tells
/// whether the touch must be held: true counts only a touch that is moving or resting in the zone,
/// false counts any touch in it, including the one that begins this frame.
/// </summary>
public class TouchScreenVal
{
	public Rect AreaTouch;

	public TouchScreenVal(Rect areaTouch)
	{
		AreaTouch = areaTouch;
	}

	// True on the frame a touch begins inside the zone
	public bool OnTouchPress()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && AreaTouch.Contains(GUIPosition(touch)))
			{
				return true;
			}
		}
		return false;
	}

	// How far the touch moved since the last frame, y down as in the GUI
	public Vector2 OnDragDirection(bool isHeld)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (InZone(touch, isHeld))
			{
				return new Vector2(touch.deltaPosition.x, -touch.deltaPosition.y);
			}
		}
		return Vector2.zero;
	}

	// From the zone's centre to the touch
	public Vector2 OnTouchDirection(bool isHeld)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (InZone(touch, isHeld))
			{
				return GUIPosition(touch) - AreaTouch.center;
			}
		}
		return Vector2.zero;
	}

	bool InZone(Touch touch, bool isHeld)
	{
		if (isHeld && touch.phase != TouchPhase.Moved && touch.phase != TouchPhase.Stationary)
		{
			return false;
		}
		return AreaTouch.Contains(GUIPosition(touch));
	}

	// Touch positions count y from the bottom of the screen
	Vector2 GUIPosition(Touch touch)
	{
		return new Vector2(touch.position.x, Screen.height - touch.position.y);
	}
}
