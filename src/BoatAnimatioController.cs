using UnityEngine;

/// <summary>
/// Plays the ship's "Create" and "Destroy" clips on its Animation; each clip's end event sends
/// AnimationComplete, which GameManager waits for through isAnimationComplete.
/// </summary>
public class BoatAnimatioController : MonoBehaviour {

	public enum AnimationType
	{
		CREATE, DESTROY
	}

	private static BoatAnimatioController myInstance;

	/// <summary>
	/// False from PlayAnimation until the clip's end event arrives.
	/// </summary>
	public bool isAnimationComplete;

	public static BoatAnimatioController Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(BoatAnimatioController)) as BoatAnimatioController;
			}
			return myInstance;
		}
	}

	void Start()
	{
		myInstance = this;
	}

	public void PlayAnimation(AnimationType type)
	{
		isAnimationComplete = false;
		if(type == AnimationType.CREATE)
		{
			animation.Play("Create");
		}
		else
		{
			animation.Play("Destroy");
		}
	}

	/// <summary>
	/// Called by the animation event at the end of both clips.
	/// </summary>
	public void AnimationComplete()
	{
		isAnimationComplete = true;
	}

	public void ResetAnimation()
	{
		isAnimationComplete = false;
	}
}
