// Stand-in for the ad-session plugin: there is no ad service here, so a session request is only logged.
using UnityEngine;

public class RevMobAgent
{
	private static RevMobAgent instance;

	public static RevMobAgent Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RevMobAgent();
			}
			return instance;
		}
	}

	public void CreateSession()
	{
		Debug.Log("RevMobAgent: a session was asked for; there is no ad service here.");
	}
}
