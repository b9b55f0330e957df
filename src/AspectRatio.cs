using UnityEngine;

public class AspectRatio : MonoBehaviour {
		
	public AspectRatio() {
	}

	// Use this for initialization
	void Start () {
	
		// Forces a 3:4 view: 0.75 units of width per unit of height, whatever the screen.
		camera.aspect=0.75f;
	}
}
