/*
 * Sets every animation clip's playback speed to AnimationSpeed once, at Start.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	
	public float AnimationSpeed;

	public AnimationController() {
	}

	void Start() {

		foreach (AnimationState state in animation) {
			state.speed=AnimationSpeed;		
		}
	}
}
