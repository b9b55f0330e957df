using UnityEngine;

/// <summary>
/// Destroys this obstacle once its far edge on the z axis passes below 30.
/// </summary>
public class DestroyObstacle : MonoBehaviour {
	
	public float DESTROY_POSITION;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Adding the z extent means the whole collider must be behind, not just its centre.
		if (transform.position.z + gameObject.collider.bounds.extents.z < GameParameter.DESTROY_LOCATION) {
			Destroy (this.gameObject);
		}
	}
}
