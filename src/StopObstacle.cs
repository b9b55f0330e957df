using UnityEngine;

public class StopObstacle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the oldest queued obstacle once this object's far Z edge passes below 30.
		if(transform.position.z + gameObject.collider.bounds.extents.z < GameParameter.DESTROY_LOCATION){
			CreateObstacle.instance.ObstacleQueue.Dequeue().SetActive(false);
		}
	}
}
