/*
 * Plays child Splash2's particle system when this trigger touches any object whose name contains
 * WaterSurface.
 */
using UnityEngine;

public class Splash : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name.Contains ("WaterSurface")) {
			gameObject.transform.FindChild("Splash2").particleSystem.Play();
		}
	}
}
