using UnityEngine;

/// <summary>
/// Holds a distance value. The inspector value replaces the default.
/// </summary>
public class FallIce : MonoBehaviour {

	public float distance = 45;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
