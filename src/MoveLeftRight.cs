/*
 * Sweeps the object back and forth along local x between LeftPosition and RightPosition at speed
 * units per second, keeping y and z. Start and each OnEnable set left at random. When left is true
 * the object moves toward RightPosition, and when it is false it moves toward LeftPosition.
 */
using UnityEngine;

public class MoveLeftRight : MonoBehaviour {
	private bool left = false;
	public float LeftPosition;
	public float RightPosition;
	public float speed;

	// Use this for initialization
	void Start () {
		int dir = Random.Range(0, 2);
		if (dir == 0)
			left = true;
		else
			left = false;
	}

	void OnEnable() {
		int dir = Random.Range(0, 2);
		if (dir == 0)
			left = true;
		else
			left = false;
	}

	// Update is called once per frame
	void Update () {
		if (!left) 
		{
				// Clamp pins x to the limit. For example, x at LeftPosition+0.5 with speed 2 and a
				// 0.5 s frame yields LeftPosition, which flips the direction below.
				transform.localPosition = new Vector3 (Mathf.Clamp(transform.localPosition.x - speed * Time.deltaTime, LeftPosition, RightPosition), transform.localPosition.y, transform.localPosition.z);
				if (transform.localPosition.x <= LeftPosition) {
					transform.localPosition = new Vector3(LeftPosition, transform.localPosition.y, transform.localPosition.z);
					left = true;
				}
		} 
		else 
		{
				transform.localPosition = new Vector3 (Mathf.Clamp(transform.localPosition.x + speed * Time.deltaTime, LeftPosition, RightPosition), transform.localPosition.y, transform.localPosition.z);
				if (transform.localPosition.x >= RightPosition) {
					transform.localPosition = new Vector3(RightPosition, transform.localPosition.y, transform.localPosition.z);
					left = false;
				}
		}
	}
}
