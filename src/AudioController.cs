/*
 * Plays one clip on an AudioSource that Start adds, with its volume picked from GameParameter by a
 * word in the clip's name. Each frame Update follows the shared GameParameter flags. isPlayAudio
 * starts or stops the source. For clips other than background music, pauseSound and resumeSound
 * also pause or resume it.
 */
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
		
		// With no clip assigned, the source keeps its default volume and isBgMusic stays false.
		if(GameAudioClip!=null)
		{
			// The checks run in order and the first match wins, so a name containing both
			// "BgMusic" and "Shark" counts as background music. A name matching no word keeps the
			// default volume.
			if(GameAudioClip.name.Contains("BgMusic"))
			{
				GameAudioScouce.volume=GameParameter.BACKGROUND_VOLUME;
				isBgMusic=true;
			}
			else if(GameAudioClip.name.Contains("Snake"))
			{
				GameAudioScouce.volume=GameParameter.SNAKE_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Hailstorm"))
			{
				GameAudioScouce.volume=GameParameter.HELLSTONE_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Monkey"))
			{
				GameAudioScouce.volume=GameParameter.MONKEY_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Tornado"))
			{
				GameAudioScouce.volume=GameParameter.TERNADO_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Whale"))
			{
				GameAudioScouce.volume=GameParameter.WHALE_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Buccaneer"))
			{
				GameAudioScouce.volume=GameParameter.BUCCANIER_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("SpeedBoat"))
			{
				GameAudioScouce.volume=GameParameter.SPEED_BOAT_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Meteor"))
			{
				GameAudioScouce.volume=GameParameter.METORE_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Alligator"))
			{
				GameAudioScouce.volume=GameParameter.ALIGATOR_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("CarFalling"))
			{
				GameAudioScouce.volume=GameParameter.CAR_FALLING_SOUND_VOLUME;
			}
			else if(GameAudioClip.name.Contains("Shark"))
			{
				GameAudioScouce.volume=GameParameter.SHARK_SOUND_VOLUME;
			}
		}
	}

	
	// Update is called once per frame
	void Update () {
	
		if(GameParameter.isPlayAudio && !GameAudioScouce.isPlaying)
		{
			GameAudioScouce.Play();
		}

		if(!GameParameter.isPlayAudio)
		{
			GameAudioScouce.Stop();
		}

		// Background music is left out of pause and resume, so only isPlayAudio controls it.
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
