/*
 * Collects a coin when an object named "Ship" enters its trigger. It plays the coin sound if audio
 * is on, plays the child CoinCollectFlash particles and adds one to the GameParameter count for
 * the coin's kind. Update deactivates the coin 0.1 s later. The kind comes from a word in the
 * object's name at Start. isCollide blocks repeat counting until the coin is enabled again.
 */
using UnityEngine;

public class CoidTouchAnimation : MonoBehaviour {
	private bool isDeactive;
	private float deactiveTime=0.1f;
	private float tempTime;
	private bool isCollide;
	private CoinType type;
	// Use this for initialization
	void Start () {
		isCollide=false;
		string coinName=gameObject.name;
		// The first matching word wins. A name matching none leaves type at its default, BRONZE,
		// so such a coin counts as bronze.
		if(coinName.Contains("Bronze"))
		{
			type=CoinType.BRONZE;
		}
		else if(coinName.Contains("Silver"))
		{
			type=CoinType.SILVER;
		}
		else if(coinName.Contains("Gold"))
		{
			type=CoinType.GOLD;
		}
		else if(coinName.Contains("Pearl"))
		{
			type=CoinType.PEARL;
		}
		else if(coinName.Contains("Ruby"))
		{
			type=CoinType.RUBY;
		}
		else if(coinName.Contains("Diamond"))
		{
			type=CoinType.DIAMOND;
		}
		else if(coinName.Contains("Emerald"))
		{
			type=CoinType.EMERALD;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Times are in seconds, so a hit at 5.00 hides the coin on the first frame after 5.10.
		if(isDeactive && Time.time-tempTime>deactiveTime)
		{
			gameObject.SetActive(false);
			isDeactive=false;
		}
	}

	void OnEnable()
	{
		// Resetting here lets a reused coin be collected again after reactivation.
		isCollide=false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(!isCollide)
		{
			if(other.gameObject.name=="Ship")
			{
				print("Collider name"+other.gameObject.name);

				isCollide=true;
				if(GameParameter.isPlayAudio)
				{
					AudioManager.Instance.Play(AudioManager.SoundType.COIN_COLLECT,GameParameter.COIN_SOUND_VOLUME,false);
				}
				transform.FindChild("CoinCollectFlash").gameObject.particleSystem.Play();
				isDeactive=true;
				tempTime=Time.time;
				
				switch(type)
				{
				case CoinType.BRONZE:
					GameParameter.noOfBronze+=1;
					break;
				case CoinType.SILVER:
					GameParameter.noOfSilver+=1;
					break;
				case CoinType.GOLD:
					GameParameter.noOfGold+=1;
					break;
				case CoinType.PEARL:
					GameParameter.noOfPearl+=1;
					break;
				case CoinType.RUBY:
					GameParameter.noOfRubies+=1;
					break;
				case CoinType.DIAMOND:
					GameParameter.noOfDiamond+=1;
					break;
				case CoinType.EMERALD:
					GameParameter.noOfEmerald+=1;
					break;
				}
			}
		}
	}

	enum CoinType{
		
		BRONZE,SILVER,GOLD,PEARL,RUBY,DIAMOND,EMERALD
	}
}
