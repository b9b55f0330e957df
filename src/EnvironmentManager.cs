using UnityEngine;

/// <summary>
/// Switches a weather object on for a number of seconds; each weather keeps its own end time, so
/// two can overlap.
/// </summary>
public class EnvironmentManager : MonoBehaviour {

	public enum EnvironmentType
	{
		HELLSTONE_RAIN, RAIN, SNOW_FALL
	}

	private static EnvironmentManager myInstance;

	/// <summary>
	/// The weather objects, inactive in the scene until SetEnvironment switches one on.
	/// </summary>
	public GameObject HellStoneRain;
	public GameObject Rain;
	public GameObject SnowFall;

	/// <summary>
	/// Time.time at which each weather, indexed by EnvironmentType, goes off again.
	/// </summary>
	private float[] endTime = new float[3];

	public static EnvironmentManager Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(EnvironmentManager)) as EnvironmentManager;
			}
			return myInstance;
		}
	}

	void Start()
	{
		myInstance = this;
	}

	public void SetEnvironment(EnvironmentType type, float seconds)
	{
		Weather(type).SetActive(true);
		endTime[(int)type] = Time.time + seconds;
	}

	void Update()
	{
		for(int i = 0; i < endTime.Length; i++)
		{
			if(Weather((EnvironmentType)i).activeInHierarchy && Time.time >= endTime[i])
			{
				Weather((EnvironmentType)i).SetActive(false);
			}
		}
	}

	GameObject Weather(EnvironmentType type)
	{
		if(type == EnvironmentType.HELLSTONE_RAIN)
		{
			return HellStoneRain;
		}
		if(type == EnvironmentType.RAIN)
		{
			return Rain;
		}
		return SnowFall;
	}
}
