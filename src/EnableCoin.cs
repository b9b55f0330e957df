	/*
	 * Each time the object is enabled, picks the first descendant whose name contains "Coin",
	 * draws a tier from the probability table with Library.RandomProbability and switches the
	 * matching child on; OnDisable switches it off again.
	 */
	using UnityEngine;
	
	public class EnableCoin : MonoBehaviour {
	
		private Transform tg;
		private GameObject child;
		private int i;
		private int[] probability = {GameParameter.BRONZE_PROBABILITY,GameParameter.SILVER_PROBABILITY,GameParameter.GOLD_PROBABILITY,GameParameter.RUBIES_PROBABILITY,GameParameter.DIAMOND_PROBABILITY};
	
		// Use this for initialization
		void Start () {
	 	
		}

		void OnEnable(){
			 
			tg = null;
			foreach(Transform tt in this.transform.GetComponentsInChildren<Transform>()){
				if(tt.gameObject.name.Contains("Coin")){
					tg = tt;
					break;
				}
			}

 			// Cases 1 to 5 select Bronze, Silver, Gold, Ruby and Diamond, in the order of the
 			// probability table; any other value, or a missing child, leaves child null, so
 			// nothing is shown.
 			int i = Library.RandomProbability(probability);
 			child = null;
			switch (i){
			case 1:
				if(tg.FindChild("Bronze")!=null){ 
					child = tg.FindChild("Bronze").gameObject;
 				}
				break;
			case 2:
				if(tg.FindChild("Silver")!=null){ 
					child = tg.FindChild("Silver").gameObject;
				}
				break;
			case 3:
				if(tg.FindChild("Gold")!=null){ 
					child = tg.FindChild("Gold").gameObject;
				}
				break;
			case 4:
				if(tg.FindChild("Ruby")!=null){ 
					child = tg.FindChild("Ruby").gameObject;
				}
				break;
			case 5:
				if(tg.FindChild("Diamond")!=null){ 
					child = tg.FindChild("Diamond").gameObject;
				}
				break;
			case 7:
				break;
			default:
				break;
			}
				
			if(child!=null){
				child.SetActive(true);
			}
		}
		void OnDisable(){
			if(child!=null){
				child.SetActive(false);
			}
 		}
	
	}
