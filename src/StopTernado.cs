using UnityEngine;

public class StopTernado : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Hides this object once its pivot passes below z 30.
		if(transform.position.z < GameParameter.DESTROY_LOCATION){
			gameObject.SetActive(false);
		}
	}
}
