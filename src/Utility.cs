using UnityEngine;

/// <summary>
/// Pointer helpers for the 2D buttons that are not tk2dButtons.
/// </summary>
public static class Utility
{
	/// <summary>
	/// The phase of that touch or pointer press: Began on the frame it goes down, Moved while it is
	/// held, Ended on the frame it is let go, and Canceled when nothing is pressed.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int index)
	{
		if (Input.GetMouseButtonDown(index))
		{
			return TouchPhase.Began;
		}
		if (Input.GetMouseButtonUp(index))
		{
			return TouchPhase.Ended;
		}
		return Input.GetMouseButton(index) ? TouchPhase.Moved : TouchPhase.Canceled;
	}

	/// <summary>
	/// Whether the pointer is on that collider.
	/// </summary>
	public static bool isClicked_2D(BoxCollider2D collider)
	{
		return collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
	}
}
