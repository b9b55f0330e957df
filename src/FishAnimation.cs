using UnityEngine;

/// <summary>
/// After three seconds, replays the animation whenever it has stopped.
/// </summary>
public class FishAnimation : MonoBehaviour {
	private float oldTime;
	private Vector3 Op;
	// Use this for initialization
	void Start () {
		Op = this.transform.position;
		oldTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// oldTime is set only in Start, so after the first three seconds this loops without pause.
		if( (Time.time - oldTime) > 3.0f){
			if(!animation.isPlaying){
				animation.Play();
			}
		}	
	}
}
