using UnityEngine;

public class MMove : MonoBehaviour {
	public bool isMove;
	public float moveSpeed = -15f;
	public float stopPosition;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// With the negative default, this moves down and back equally in local space until it
		// drops below stopPosition.
		transform.Translate(new Vector3(0, moveSpeed, moveSpeed) * Time.deltaTime);

		if(transform.position.y < stopPosition)
		{
			gameObject.SetActive(false);
		}
	}
}
