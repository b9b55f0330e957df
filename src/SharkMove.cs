/*
 * Patrols the object along world z between its start z and start z plus MOVE_DISTANCE at SPEED
 * units per second, turning 180 degrees about y when it heads back.
 */
using UnityEngine;

public class SharkMove : MonoBehaviour {
	public float SPEED = 0.5f;
	public float MOVE_DISTANCE = 5f;

	private bool isMoveUp = false; 
	private bool isMoveDown = false;
	private Vector3 Op;

	// Use this for initialization
	void Start () {
		Op = transform.position;
		isMoveUp = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoveUp) {

			if(transform.eulerAngles.y == 180)
			{
				transform.Rotate(new Vector3(0, 180, 0));
			}
				
			transform.position += new Vector3(0,0,SPEED) * Time.deltaTime;
			if(transform.position.z > Op.z + MOVE_DISTANCE){
				isMoveUp = false;
				isMoveDown = true;
			}
		}

		// This is checked after the up block in the same frame, so the frame that ends the outward
		// leg already starts the return.
		if(isMoveDown) {

			if(transform.eulerAngles.y >= 0 && transform.eulerAngles.y < 10 || transform.eulerAngles.y == 360)
			{
				transform.Rotate(new Vector3(0, 180, 0));
			}

			transform.position += new Vector3(0,0,-SPEED) * Time.deltaTime;
			if(transform.position.z <= Op.z){
				isMoveDown = false;
				isMoveUp = true;
			}
		}
	}
}
