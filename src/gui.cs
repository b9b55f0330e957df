using UnityEngine;

public class gui : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		// LoadLevel by name needs this scene listed in the build settings.
		if(GUI.Button(new Rect(0, 0, 50, 50), "load"))
			Application.LoadLevel("Water+mobial_lite1_Final36");
	}
}
