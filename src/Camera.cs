using UnityEngine;

/// <summary>
/// This class shadows UnityEngine.Camera for scripts in the global namespace, so ButtonScript
/// reaches the real camera through .camera.
/// </summary>
public class Camera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			transform.Rotate(new Vector3(5,0,0));

		}
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			transform.Rotate(new Vector3(-5,0,0));
			
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			transform.Rotate(new Vector3(0,5,0));
			
		}
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			transform.Rotate(new Vector3(0,-5,0));
			
		}
	}
}
