using UnityEngine;

/// <summary>
/// Tells whether a mouse button went down or up this frame inside GuiLocation, in GUI coordinates
/// (y from the top of the screen).
/// </summary>
public class MouseHandler
{
	public Rect GuiLocation;
	public bool isActive;

	public bool IsMouseDown(int button)
	{
		return isActive && Input.GetMouseButtonDown(button) && IsInside();
	}

	public bool IsMouseUp(int button)
	{
		return isActive && Input.GetMouseButtonUp(button) && IsInside();
	}

	/// <summary>
	/// Input.mousePosition counts y from the bottom, so it is flipped to the GUI's y from the top.
	/// </summary>
	bool IsInside()
	{
		return GuiLocation.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	}
}
