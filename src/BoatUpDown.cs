using UnityEngine;

public class BoatUpDown : MonoBehaviour {

	
	Vector3 Op;
	public int UP_DOWN_SPEEN=5;
	public int UP_DISTANCE=10;
	float angle;
	public float deltaAngle=1f;
	public float scalarValue=2;
	public float delay=0.1f;
	
	float oldTime;
	
	bool isUp;
	
	// Use this for initialization
	void Start () {
		Op=transform.position;
		oldTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// angle is in degrees and runs a full turn, so the boat rises for half of it and sinks back.
		float value=Mathf.Sin(angle*Mathf.Deg2Rad)*Time.deltaTime;

		transform.position=new Vector3(transform.position.x,transform.position.y+value,transform.position.z);		

		oldTime=Time.time;

		angle+=deltaAngle;

		if(angle>=360)
		{
			angle=0;
		}
	}
}
