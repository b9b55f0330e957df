/*
 * On enable, switches on one random child of the first descendant whose name contains "Group"; on
 * disable, switches off that same child through the stored index i.
 */
using UnityEngine;

public class EnableGroup : MonoBehaviour {
	
	private Transform[] t;
	private Transform tg;
	private int i;
	// Use this for initialization
	void Start () {
 	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnEnable(){
	 
		t = this.transform.GetComponentsInChildren<Transform>();
		tg = null;
		foreach(Transform tt in t){
 			if(tt.gameObject.name.Contains("Group")){
				tg = tt;
				break;
			}
		}

		if(tg!=null){
			i = Random.Range(0,tg.childCount);
			tg.GetChild(i).gameObject.SetActive(true);
		}
	}
	void OnDisable(){
		if((tg!=null)&&(tg.GetChild(i)!=null)){
			tg.GetChild(i).gameObject.SetActive(false);
		}
	}
}
