using UnityEngine;

public class SetFPS : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Raises the frame cap. vSync and the platform can still limit the rate.
		Application.targetFrameRate = 300;
	}
}
