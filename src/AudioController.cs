using UnityEngine;

public class AudioController : MonoBehaviour {

	public AudioClip GameAudioClip;	
	AudioSource GameAudioScouce;
	private bool isBgMusic;

	public AudioController() {
	}

	// Use this for initialization
	void Start () {
	
		GameAudioScouce = gameObject.AddComponent("AudioSource") as AudioSource;
		GameAudioScouce.clip=GameAudioClip;
		
		if(GameAudioClip!=null)
		{
			// Volume comes from the first substring found in the clip name, in this order, so
			// "BgMusic" wins over "Shark". Unmatched names keep the AudioSource default of 1.
			if(GameAudioClip.name.Contains("BgMusic"))
			{
				GameAudioScouce.volume=0.3f;
				// Only background music ignores the pause and resume flags below.
				isBgMusic=true;
			}
			else if(GameAudioClip.name.Contains("Snake"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Hailstorm"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Monkey"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Tornado"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Whale"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Buccaneer"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("SpeedBoat"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Meteor"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Alligator"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("CarFalling"))
			{
				GameAudioScouce.volume=1.0f;
			}
			else if(GameAudioClip.name.Contains("Shark"))
			{
				GameAudioScouce.volume=0.2f;
			}
		}
	}

	
	// Update is called once per frame
	void Update () {
	
		if(GameParameter.isPlayAudio && !GameAudioScouce.isPlaying)
		{
			GameAudioScouce.Play();
		}

		// This runs every frame while audio is off, so sources start from the beginning once audio
		// is turned back on.
		if(!GameParameter.isPlayAudio)
		{
			GameAudioScouce.Stop();
		}

		// If pause and resume are both set in one frame, the resume branch runs last and wins.
		if(!isBgMusic && GameParameter.isPlayAudio && GameParameter.pauseSound)
		{
			if(GameAudioScouce.isPlaying)
			{
				GameAudioScouce.Pause();
			}
		}

		if(!isBgMusic && GameParameter.isPlayAudio && GameParameter.resumeSound)
		{
			if(!GameAudioScouce.isPlaying)
			{
				GameAudioScouce.Play();
			}
		}
	}

}
