/*
 * Scrolls three water tiles toward negative z and recycles them. Start places three instances of
 * water at fixed offsets along their own axes. Update moves every tile by MOVE_SPEED plus an
 * arrow-key adjustment, and after any tile passes below MAX_X_POSITION it replaces the oldest tile
 * with one placed from the front tile.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Water : MonoBehaviour {
	private GameObject go, gt, g;
	private Queue<GameObject> gq;
	private bool isRemove;
	public GameObject water;
	public float MOVE_SPEED = 10f;
	private int MAX_X_POSITION = 9489;
	// Use this for initialization
	void Start () {
		gq = new Queue<GameObject>();
		go = Instantiate(water) as GameObject;
		go.transform.Translate(291.2819f, 21.63413f, 94.89659f);
		gq.Enqueue(go);
		gt = Instantiate(go) as GameObject;
		gt.transform.Translate(291.2819f, 21.63413f, go.transform.localScale.z * 100f);
		gq.Enqueue (gt);
		g = Instantiate(go) as GameObject;
		g.transform.Translate(291.2819f, 21.63413f, go.transform.localScale.z * 100f +  gt.transform.position.z - 800f);
		gq.Enqueue (g);
		isRemove = false;
	}

	private int speed = 0;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			// Each press shifts speed by 10 on top of MOVE_SPEED, and the sum can go negative.
			speed+=10;
		}

		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			speed-=10;
		}

		//move all position
		foreach(GameObject gs in gq){
			gs.transform.Translate(new Vector3(0, 0, -(MOVE_SPEED + speed)) * Time.deltaTime);
			if(gs.transform.position.z < MAX_X_POSITION){
				isRemove = true;
			}
		}

		// Only one tile is replaced per frame, however many tiles crossed the limit.
		if(isRemove){
			Destroy (gq.Dequeue());
			go = Instantiate(water) as GameObject;
			go.transform.Translate(291.2819f, 21.63413f, gq.Peek().transform.localScale.z * 100f * 2 + gq.Peek().transform.position.z - 800f);
			gq.Enqueue(go);
			isRemove = false;
		}
	}
}
