/*
 * While the left mouse button is held, vertical pointer drags move this object's local Y up or
 * down by a fixed step. The step is taken once per frame. Y is then clamped into a fixed range on
 * every frame.
 */
using UnityEngine;

public class ScrollScene : MonoBehaviour {
	
	private Vector2 oldMouseposition;
	private bool isScroll;
	/// <summary>
	/// This is a pixel threshold. The stored reference is reset only when a step is taken, so
	/// smaller drags add up until they pass it.
	/// </summary>
	private float mouseYsensitivity = 5;
	/// <summary>
	/// Each step is this size no matter how far the pointer moved. A 50-pixel jump and a 6-pixel
	/// drag both move Y by 0.3.
	/// </summary>
	private float moveAmount = 0.3f;
	private const float MAXIMUM_Y_POSITION =  21.35358f;
	private const float MINIMUM_Y_POSITION =  2.707698f;
	
	// Use this for initialization
	void Start () {
		isScroll = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Start scrolling - mouse button pressed
		if (Input.GetMouseButtonDown(0))
		{
			oldMouseposition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			isScroll = true;
		}
		// Stop scrolling - mouse button released
		if (Input.GetMouseButtonUp(0))
		{
			oldMouseposition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			isScroll = false;
		}
		
		// Scrolling
		if ((Mathf.Abs(Input.mousePosition.y - oldMouseposition.y) > mouseYsensitivity) && isScroll)
		{
			if (Input.mousePosition.y > oldMouseposition.y)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + moveAmount, transform.localPosition.z);
				oldMouseposition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
			else if (Input.mousePosition.y < oldMouseposition.y)
			{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - moveAmount, transform.localPosition.z);
				oldMouseposition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}
		}
		// Check Minimum Y position
		if (transform.localPosition.y <= MINIMUM_Y_POSITION)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, MINIMUM_Y_POSITION, transform.localPosition.z);
		}
		// Check Maximum Y position
		if (transform.localPosition.y >= MAXIMUM_Y_POSITION)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, MAXIMUM_Y_POSITION, transform.localPosition.z);
		}
	}
}
