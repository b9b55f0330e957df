/*
 * Drags the ship sideways with the first touch. A touch that begins on a layer-12 collider whose
 * name contains "GabriallaShip" starts the drag, and the drag ends when that touch ends. While
 * dragging, the ship's x moves toward the touch point, clamped to midX..maxX, with y and z taken
 * from BoatPos. Trigger contacts with obstacles report a collision to GameManager and play the
 * collision sound.
 */
using UnityEngine;

public class BoatMove : MonoBehaviour {

	public GameObject cam;
	public float diatance = 2f;
	public float boatMoveSpeed = 0.01f;
	public float midX ;
	public float maxX ;
	bool isClicked;

	private float rotateAngle = 10F;

	public Vector3 BoatPos=new Vector3();
	float oldX;
	float swipeDistance;
	bool isRotate=false;
	float TimeInterVarForBoatPosition=0.1F;
	float oldTempTime;

	Vector3 position;
	float time=0;

	int layerMask=1;
	Vector3 pos=new Vector3();

	// Use this for initialization
	void Start () {
	
		pos=Vector3.zero;
		// 1 << 12 makes the raycast hit layer 12 only.
		layerMask=layerMask<<12;


	}
	
	// Update is called once per frame
	void Update () {

		Ray screenRay;

		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				screenRay=cam.camera.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
				RaycastHit hit;
				if(Physics.Raycast(screenRay,out hit,Mathf.Infinity,layerMask))
				{
				
					if(hit.transform.name.Contains("GabriallaShip"))
					{
						isClicked=true;

						oldX=Input.GetTouch(0).position.x;
					}
				}
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				isClicked=false;
			}

			if(isClicked)
			{
			   screenRay=cam.camera.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
				position=cam.camera.WorldToScreenPoint(transform.position);
		
				// Uses the ship's screen depth as the distance along the touch ray to find a world
				// point near the ship.
				pos=screenRay.GetPoint(position.z);

				// MoveTowards with a step of 1 limits each frame to one unit: from x 0 toward a
				// target of 3 the ship goes to 1. With midX -2 and maxX 2, a result of 2.5 becomes
				// 2.
				transform.localPosition=new Vector3(Mathf.Clamp(Mathf.MoveTowards(transform.position.x,pos.x,1),midX,maxX),BoatPos.y,BoatPos.z);

				if(Input.GetTouch(0).position.x < oldX)
				{
					oldX=Input.GetTouch(0).position.x;
					oldTempTime=Time.time;
				}
				else if(Input.GetTouch(0).position.x >oldX)
				{
					oldX=Input.GetTouch(0).position.x;

					oldTempTime=Time.time;
				}
				else if(Time.time-oldTempTime>TimeInterVarForBoatPosition)
				{
				}
			}
		}

	}

	/// <summary>
	/// An obstacle touching the ship during a run costs it; OnCollision moves the state to
	/// BOAT_DESTROY, so the hit counts once.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<MoveObstacle>() != null && !GameParameter.isGamePause && GameManager.Instance.State != GameManager.GameState.BOAT_DESTROY && GameManager.Instance.State != GameManager.GameState.BOAT_CREATE)
		{
			GameManager.Instance.OnCollision();
			AudioManager.Instance.Play(AudioManager.SoundType.COLLISION_SOUND,GameParameter.COLLISION_SOUND_VOLUME,false);
		}
	}
}
