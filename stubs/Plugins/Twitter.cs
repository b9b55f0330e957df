// Stand-in for the social-network plugin: there is no such service here, so its events are declared
// for the listener and never raised.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TwitterSNS
{
	private static TwitterSNS instance;

	public static TwitterSNS Instance()
	{
		if (instance == null)
		{
			instance = new TwitterSNS();
		}
		return instance;
	}
}

public class TwitterTimelineStatus
{
	public string id;
	public string dateCreated;
	public string text;
}

public class TwitterUserInfo
{
	public string id;
	public string screenName;
}

public static class TwitterSNSAgent
{
	public static event Action OnUserLoggedIn;
	public static event Action<string> OnUserFailedToLogIn;
	public static event Action OnUserLoggedOut;
	public static event Action OnScreenShotPosted;
	public static event Action<string> OnFailedToPostScreenShot;
	public static event Action OnMessagePosted;
	public static event Action<string> OnFailedToPostMessage;
	public static event Action<TwitterUserInfo> OnUserInfoArrived;
	public static event Action<string> OnFailedToGetUserInfo;
	public static event Action<List<TwitterTimelineStatus>> OnUserTimelineDataArrived;
	public static event Action<string> OnFailedToGetUserTimelineData;
	public static event Action OnImagePosted;
	public static event Action<string> OnFailedToPostImage;
	public static event Action<string> OnUserFollowed;
	public static event Action<string, string> OnFailedToFollowUser;

	/// <summary>
	/// The first listener is kept across scenes and sets instanceFound; later ones are destroyed.
	/// callbackObjectName is not used here (the listener passes null).
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject go, string callbackObjectName)
	{
		if (instanceFound)
		{
			UnityEngine.Object.Destroy(go);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(go);
		instanceFound = true;
	}
}
