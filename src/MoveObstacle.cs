using UnityEngine;

public class MoveObstacle : MonoBehaviour {
	private bool isPause = false;
	public bool isMoveing;
	// Use this for initialization
	void Start () {
		isMoveing = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameParameter.isGamePause)
		{
			// Moves in world Z at the shared speed and freezes while the game is paused.
			transform.position += new Vector3(0, 0, GameParameter.ObstacleMoveSpeed) * Time.deltaTime;
		}
	}
}
