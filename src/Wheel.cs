/*
 * Rotates the object about z by rotateSpeed degrees per frame whenever mouse x differs from the
 * last recorded x: negative for rightward movement, positive for leftward, whatever the distance
 * moved.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
	private Vector3 oldMousePos;
	public float rotateSpeed = 10f;
	// Use this for initialization
	void Start () {
		oldMousePos = Input.mousePosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.mousePosition.x > oldMousePos.x){
			transform.Rotate(new Vector3(0, 0, -rotateSpeed));
			oldMousePos = Input.mousePosition;
		}
		else if(Input.mousePosition.x < oldMousePos.x){
			transform.Rotate(new Vector3(0, 0, rotateSpeed));
			oldMousePos = Input.mousePosition;
		}
	}
}
