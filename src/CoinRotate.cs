/*
 * Swings a coin back and forth about its starting rotation. Start records the starting Euler
 * angles and picks a random first direction. Each frame the chosen axis angle steps by
 * rotationSpeed, clamped to the range around the start, and the direction flips at a limit. axis
 * is fixed at Y, and the Z and paired-axis cases do nothing.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour {
	private Vector3 or=new Vector3();
	private	Vector3 cr=new Vector3();
	private bool direction=false;
	private float rotationSpeed = 1f;
	private float maxAngle = 30f;
	private float minAngle = 30f;
	private RotationAxis axis = RotationAxis.Y;
	
	enum RotationAxis
	{
		X,
		Y,
		Z,
		XY,
		XZ,
		YZ
	}
	// Use this for initialization
	void Start () {
		or=transform.rotation.eulerAngles;
		cr=or;
		// Random.Range with int arguments excludes the upper bound, so it returns 0 or 1, making
		// either direction equally likely.
		if(Random.Range(0,2)==0)
		{
			direction=true;
		}
		else
		{
			direction=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(axis)
		{
		case RotationAxis.X:
			if(direction)
			{
				transform.rotation=Quaternion.Euler(Mathf.Clamp(cr.x+rotationSpeed,or.x-minAngle,or.x+maxAngle),or.y,or.z);
			}
			else
			{
				transform.rotation=Quaternion.Euler(Mathf.Clamp(cr.x-rotationSpeed,or.x-minAngle,or.x+maxAngle),or.y,or.z);
			}
			if(transform.rotation.eulerAngles.x>=or.x+maxAngle)
			{
				direction=!direction;
			}
			if(transform.rotation.eulerAngles.x<=or.x-maxAngle)
			{
				direction=!direction;
			}
			cr=transform.rotation.eulerAngles;
			break;
		case RotationAxis.Y:
			if(direction)
			{
				// With or.y 0, maxAngle 30 and a step of 1, the angle climbs one degree per frame
				// until it reaches 30, then the check below reverses it.
				transform.rotation=Quaternion.Euler(or.x,Mathf.Clamp(cr.y+rotationSpeed,or.y-minAngle,or.y+maxAngle),or.z);
			}
			else
			{
				transform.rotation=Quaternion.Euler(or.x,Mathf.Clamp(cr.y-rotationSpeed,or.y-minAngle,or.y+maxAngle),or.z);
			}
			// eulerAngles reads back in [0, 360), so the angle is taken from or.y the short way
			// round, and limits below 0 or at 360 and above hold.
			if(Mathf.DeltaAngle(or.y,transform.rotation.eulerAngles.y)>=maxAngle)
			{
				direction=!direction;
			}
			if(Mathf.DeltaAngle(or.y,transform.rotation.eulerAngles.y)<=-maxAngle)
			{
				direction=!direction;
			}
			// cr.y is kept relative to or.y rather than as the 0..360 reading: with or.y 10, a
			// readback of 355 becomes -5, so the clamp range still applies.
			cr.y=or.y+Mathf.DeltaAngle(or.y,transform.rotation.eulerAngles.y);
			break;
		case RotationAxis.Z:
			break;
		case RotationAxis.XY:
			break;
		case RotationAxis.XZ:
			break;
		case RotationAxis.YZ:
			break;
		}
	}
}
