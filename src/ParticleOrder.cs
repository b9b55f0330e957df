using UnityEngine;

public class ParticleOrder : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Puts these particles in the Foreground sorting layer at order 5.
		particleSystem.renderer.sortingLayerName = "Foreground";
		particleSystem.renderer.sortingOrder = 5;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
