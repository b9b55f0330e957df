using UnityEngine;

public class Move : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along negative local Z at a fixed 15 units per second.
		transform.Translate(new Vector3(0, 0, -15f) * Time.deltaTime);
	}
}
