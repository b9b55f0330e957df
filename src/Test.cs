using UnityEngine;

public class Test : MonoBehaviour {
	private WaterPlusScript w;
	// Use this for initialization
	void Start () {
		WaterPlusScript ss = new WaterPlusScript();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
