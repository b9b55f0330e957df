/*
 * Shows a one-off text alert by moving the object, setting the TextMesh text and size, setting
 * every clip's speed, then playing the animation and a non-looping sound. isAnimationComplete goes
 * false on each show and true when AnimationEvent runs.
 */
using UnityEngine;

public class AlertMessage : MonoBehaviour {

	private static AlertMessage Myinstance;
	
	TextMesh text;
	
	Animation ani;
	AudioSource sound;
	public bool isAnimationComplete;

	public static AlertMessage Instance
	{
		get
		{
			// Falls back to a scene search when Start has not yet stored this instance.
			if(Myinstance == null)
			{
				Myinstance = FindObjectOfType(typeof(AlertMessage)) as AlertMessage;
			}
			
			return Myinstance;		
		}
	}


	void Start () {
		Myinstance=this;
		text = GetComponent<TextMesh>();
		ani = GetComponent<Animation>();
		sound = GetComponent<AudioSource>();
		sound.loop=false;
		isAnimationComplete=true;
	}

	public void ShowMessage(string Message,Vector3 position,float speed,int fontSize)
	{
		transform.position=position;
		text.text=Message;
		text.fontSize=fontSize;
		isAnimationComplete=false;
		foreach (AnimationState state in ani) {
			state.speed=speed;		
		}
		ani.Play();
		sound.Play();
	}

	public void AnimationEvent()
	{
		isAnimationComplete=true;
	}
}
