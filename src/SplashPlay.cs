using UnityEngine;

public class SplashPlay : MonoBehaviour {
	public GameObject Splash;
	public float distance;
	// Use this for initialization
	void Start () {
	
	}
			
			// Update is called once per frame
	void Update () {

	}		
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Contains("HellStone"))
		{
			// Moves the shared splash to the stone's X and Z at a fixed height and then plays it.
			this.Splash.transform.position = new Vector3(other.gameObject.transform.position.x, 15.51212f, other.gameObject.transform.position.z);
			this.Splash.particleSystem.Play();
			print("fdsfdsfdfdssssssssss");
		}
	}
}
