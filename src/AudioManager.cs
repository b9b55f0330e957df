/*
 * Keeps three AudioSources on one object, one per SoundType, each added at Start with its assigned
 * clip. Play sets volume and looping on the chosen source and plays it only while
 * GameParameter.isPlayAudio is set. Stop stops it whatever that flag is. Other scripts reach the
 * manager through Instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	private static AudioManager myInstance;
	public AudioClip BgSound;
	public AudioClip CollisionSound;	
	public AudioClip CoinCollectSound;
	AudioSource BgSoundSource;
	AudioSource CollisionSoundSource;
	AudioSource CoinCollectSoundSource;

	public enum SoundType{
		
		BG_SOUND,
		COLLISION_SOUND,
		COIN_COLLECT
	}
	
	/// <summary>
	/// Counts Start calls across all AudioManager components. Only the first stores itself as
	/// myInstance. Later ones log a message but still add their own three sources.
	/// </summary>
	private static int instances=0;
	

	public static AudioManager Instance
	{
		get
		{
			// Until some Start has run, a scene search supplies the instance.
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
			}
			
			return myInstance;		
		}
	}
	
	void Start () {
		
		instances++;
		if( instances > 1 )
		{
			Debug.Log("More than one instances of AudioManager Present");
		}
		else
		{
			myInstance = this;
		}
		
		BgSoundSource =gameObject.AddComponent("AudioSource") as AudioSource;
		BgSoundSource.clip=BgSound;
		
		CollisionSoundSource =gameObject.AddComponent("AudioSource") as AudioSource;
		CollisionSoundSource.clip=CollisionSound;
		
		CoinCollectSoundSource =gameObject.AddComponent("AudioSource") as AudioSource;
		CoinCollectSoundSource.clip=CoinCollectSound;
		
	}
	
	public void Play(SoundType type,float volume,bool isLoop)
	{
		if(GameParameter.isPlayAudio)
		{
			switch(type)
			{
			case SoundType.BG_SOUND:
				BgSoundSource.volume=volume;
				BgSoundSource.loop=isLoop;
				BgSoundSource.Play();
				break;
			case SoundType.COLLISION_SOUND:
				CollisionSoundSource.volume=volume;
				CollisionSoundSource.loop=isLoop;
				CollisionSoundSource.Play();
				break;
			case SoundType.COIN_COLLECT:
				CoinCollectSoundSource.volume=volume;
				CoinCollectSoundSource.loop=isLoop;
				CoinCollectSoundSource.Play();
				break;
			}
		}
	}
	
	public void Stop(SoundType type)
	{
		switch(type)
		{
		case SoundType.BG_SOUND:
			BgSoundSource.Stop();
			break;
		case SoundType.COLLISION_SOUND:
			CollisionSoundSource.Stop();
			break;
		case SoundType.COIN_COLLECT:
			CoinCollectSoundSource.Stop();
			break;
		}
	}
}
