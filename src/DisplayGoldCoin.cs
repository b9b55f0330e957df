	/*
	 * Each frame, logs a random value from 1 to 99 while isDisplay is false, and hides this object
	 * once its parent's MoveObstacle component is disabled.
	 */
	using UnityEngine;
	
	public class DisplayGoldCoin : MonoBehaviour {
		
		private bool isDisplay;
		private Vector3 Op;
		private Vector3 currentPositionOfParent;
		// Use this for initialization
		void Start () {
			isDisplay = false;
			Op = this.transform.localPosition;
		
		}
		
		// Update is called once per frame
		void Update () {
			 
			if(!isDisplay){
				int i = Random.Range(1,100);
				print("DisplayGoldCoin->"+i);
			}
			if(!transform.parent.gameObject.GetComponent<MoveObstacle>().enabled){
				this.gameObject.SetActive(false);
			 }
		}

	}
