	/*
	 * Pushes the body up each physics step, harder the further its offset point sinks below
	 * waterLevel plus floatHeight.
	 */
	using UnityEngine;
	
	public class Float : MonoBehaviour {
		public float waterLevel;
		public float floatHeight;
		public Vector3 buoyancyCentreOffset;
		public float bounceDamp;
		public bool isDoAction;
		// Use this for initialization
		void Start () {
			isDoAction = true;
			print ("Hello");
		}
		
		void FixedUpdate () {
			if(isDoAction){
				Vector3 actionPoint = transform.position + transform.TransformDirection(buoyancyCentreOffset);
				// The factor is 1 at waterLevel and 0 at floatHeight above it, and upward velocity
				// times bounceDamp reduces the push.
				float forceFactor = 1.0f - ((actionPoint.y - waterLevel)/floatHeight);
				if(forceFactor >0.0f){
					Vector3 uplift = -Physics.gravity*(forceFactor-rigidbody.velocity.y*bounceDamp);
 					rigidbody.AddForceAtPosition(uplift,actionPoint);
				}
			}
		}
		void OnEnable(){
			// Overwrites the inspector offset every time the component is enabled.
			buoyancyCentreOffset = new Vector3(0,-16.83f,0);
			print("Enable ");
		}
		void OnDisable(){
		}
	}
