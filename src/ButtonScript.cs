/*
 * Turns a BoxCollider2D into a touch button. Start builds a rect from the collider's center and
 * size. Each frame TouchCalc converts the first touch to world space through m_cameraMain and
 * tests it against that rect. A press scales the object to m_scaleMe, and release or cancel
 * returns it to the original x scale. A completed click sends "AlphabetSelected" to
 * m_callbackObject with the object's name minus "Leaf_".
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public Camera m_cameraMain;

	public enum ButtonStates
	{
		Normal,
		Down,
		Released
	};
	
	private Rect m_bntRect;
	private ButtonStates m_btnState;
	public float m_scaleMe;
	private float m_originalScale;
	

    public GameObject m_callbackObject;



    public string m_functionName;

	// Use this for initialization
	void Start () {

		var box = gameObject.GetComponent<BoxCollider2D>();
		
		float factorScreen=1.0F;

		m_originalScale = this.transform.localScale.x;

		// A zero m_scaleMe is replaced by the original scale, so pressing then shows no visible
		// change.
		if(m_scaleMe == 0.0f)
		{
			m_scaleMe=m_originalScale;

		}
		// With factorScreen at 1 the rect is the collider box: center (0,0) and size (2,1) give x
		// -1, y -0.5, width 2, height 1.
		m_bntRect = new Rect(box.center.x - (box.size.x/2) * factorScreen, box.center.y - (box.size.y/2) * factorScreen, box.size.x * factorScreen, box.size.y * factorScreen);

		Debug.Log("rect is"+m_bntRect);
	}

	// Update is called once per frame
	void Update () {

		TouchCalc();
	}

	/// <summary>
	/// Tracks the first touch only. A click needs Began and Ended inside the rect, and moving
	/// outside or a cancelled touch cancels the press.
	/// </summary>
	void TouchCalc()
	{
		if(Input.touchCount > 0)
		{
			Touch curTouch = Input.GetTouch(0);
			
			if (curTouch.phase == TouchPhase.Began)
			{
				Debug.Log("on mouse down" +curTouch.position);

				if (HitTest(curTouch.position, m_bntRect))
				{
					m_btnState = ButtonStates.Down;
					// Vector3.one times a scalar sets all three axes to one value, and restoring
					// uses only the original x scale, so every axis ends equal to it.
					gameObject.transform.localScale = Vector3.one * m_scaleMe;
				}
				
			}
			else if (curTouch.phase == TouchPhase.Moved)
			{
				if (HitTest(curTouch.position, m_bntRect) == false)
				{
					if (m_btnState == ButtonStates.Down)
					{
						
						m_btnState = ButtonStates.Normal;
						gameObject.transform.localScale = Vector3.one * m_originalScale;
					}
				}
			}
			else if (curTouch.phase == TouchPhase.Ended)
			{
				if (HitTest(curTouch.position, m_bntRect) == true)
				{
					if (m_btnState == ButtonStates.Down)
					{
						
						Debug.Log("button has been clicked");
						m_btnState = ButtonStates.Normal;
						gameObject.transform.localScale = Vector3.one * m_originalScale;
						ButtonClicked();
					}
				}
			}
			else if (curTouch.phase == TouchPhase.Canceled)
			{
				m_btnState = ButtonStates.Normal;
				gameObject.transform.localScale = Vector3.one * m_originalScale;
			}
			
			
			
		}
		

	}

	void  ButtonClicked()
	{
		Debug.Log("name valus is "+name);
		// For a name "Leaf_A" the value sent is "A". A name without the prefix is sent whole.
		string nameValue=name.Replace("Leaf_",string.Empty);
		Debug.Log("name valus after is "+nameValue);
		m_callbackObject.SendMessage("AlphabetSelected",nameValue);
    }

	
	public bool HitTest(Vector2 position, Rect rect)
	{
		bool returnValue = false;
		
		// Without a camera every test returns false, so the button can never be pressed.
		if(null!=m_cameraMain){
				// Camera here resolves to this project's Camera script, because a global-namespace
				// type wins over the using import, so .camera fetches the Unity camera on that
				// object. The Vector2 becomes a Vector3 with z 0, and Contains reads only x and y.
				var inputInWorldSpace = m_cameraMain.camera.ScreenToWorldPoint(position);
				Debug.Log("actual wordl position is"+inputInWorldSpace);
				returnValue = rect.Contains(inputInWorldSpace);

		}
		
		return returnValue;
	}
}
