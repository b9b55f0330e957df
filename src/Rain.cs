/*
 * Drops rain from a fixed pool across the width of this object's collider. Start instantiates
 * noOfRainDrop copies of rainDrop. Once interval seconds have passed, Update places the next
 * pooled drop at a random x inside the collider's x extents, at this object's y and z, then
 * activates it with a random uniform scale. It cycles through the pool in order.
 */
using UnityEngine;

public class Rain : MonoBehaviour {
	
	public float distance;
	public int   noOfRainDrop;
	public float windSpeed;
	public bool  X,Y,Z;
	
	public float minSize = 0.0091f, maxSize = 0.02f;
	public float interval;
	public GameObject rainDrop;
	public float airFriction;
	
	private bool startRain = false;
	private float leftPosition,backPosition,rightPosition,frontPosition;
	private int counter;
	private int distanceCounter;
	private float oldTime;
	
	GameObject[] mtObject;
	float  previousPosition;
	// Use this for initialization
	void Start () {
		startRain = true;
		counter = 0;
		mtObject = new GameObject[noOfRainDrop];
		for(int counter = 0;counter < noOfRainDrop;counter++)
			mtObject[counter] =  Instantiate(rainDrop) as GameObject;
		counter = 0;
		// Seeds the spacing check with the left edge, so the first drop must land at least
		// distance away from it.
		previousPosition = transform.position.x - gameObject.collider.bounds.extents.x;
		distanceCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		leftPosition  = transform.position.x - gameObject.collider.bounds.extents.x;
		rightPosition = transform.position.x + gameObject.collider.bounds.extents.x;
		
		
		if(startRain)
		{
			
			// The timer restarts only when a drop is placed, so interval is the gap between drops.
			oldTime = Time.time;
			startRain = false;
			float newXpos = Random.Range(leftPosition,rightPosition);
			// Repeats until a draw is distance away from the previous drop. If no point in the span
			// qualifies, this never ends.
			while(Mathf.Abs(newXpos - previousPosition) < distance)
				newXpos = Random.Range(leftPosition,rightPosition);
			previousPosition = newXpos;
			mtObject[counter].transform.position = new Vector3(newXpos, transform.position.y,transform.position.z);
			mtObject[counter].SetActive(true);
			float newSize = Random.Range(minSize,maxSize);
			mtObject[counter].transform.localScale = new Vector3(newSize,newSize,newSize);
			counter++;
			if(counter >= noOfRainDrop)
				counter = 0;
		}
		
		// The comparison is strict; with interval 0 a drop is placed every frame.
		if(Time.time - oldTime > interval)
			startRain = true;
		
	}
}
