using UnityEngine;

public class EnableAll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each time this object is enabled, every direct child is switched back on.
	/// </summary>
	void OnEnable(){
		// Iterating a Transform yields its direct children only, so deeper descendants keep their
		// own state.
		foreach(Transform g in this.transform.GetComponentInChildren<Transform>()){
			g.gameObject.SetActive(true);
		}
		print("enable allllll");
	}
}
