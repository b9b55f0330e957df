/*
 * Every interVal seconds, flips one random descendant of the StarTwinkle child on or off, so the
 * stars twinkle.
 */
using UnityEngine;

public class EnableOneGroup : MonoBehaviour {
	public float interVal;
	public float tempTime;
	private GameObject star;
	private bool isDoAnimation;
	private Transform[] tr;
	// Use this for initialization
	void Start () {
		star = transform.FindChild("StarTwinkle").gameObject;
		tr = star.transform.GetComponentsInChildren<Transform>();
	}
	
	void OnEnable () {
		// Restarting the timer on enable delays the first flip by a full interval.
		tempTime = Time.time;
	}
	void Update () {
		if(Time.time-tempTime>=interVal){
			// Index 0 is StarTwinkle itself, which stays on.
			int i = Random.Range(1,tr.Length);
			print("index="+i+"length"+tr.Length);
			
			if(tr[i].gameObject.activeInHierarchy){
				tr[i].gameObject.SetActive(false);
			}else{
				tr[i].gameObject.SetActive(true);
			}
			tempTime = Time.time;
		}
	}
}
