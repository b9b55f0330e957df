/*
 * Receives Twitter results as static TwitterSNSAgent events and turns some of them into app state.
 * Login and logout outcomes set GuiManager.Instance.isTwitterLoginSuccede and the persisted
 * PlayerPrefs key "TWITTER" (1 or 0). Login and message-post outcomes also set the
 * GuiManager.Instance.postMessage text. Handlers are attached in OnEnable and detached in
 * OnDisable. The other results are only logged, and only when debug is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwitterSNSListener : MonoBehaviour 
{
    /// <summary>
    /// This flag is static, so every instance of this component shares it. Awake passes it by ref,
    /// which lets RetainGameObject update the shared value.
    /// </summary>
    private static bool _instanceFound = false;
    /// <summary>
    /// When false, every handler skips its Debug.Log output. State updates in the login and message
    /// handlers still happen.
    /// </summary>
    public bool debug = true;
    
    void Awake() 
	{
        TwitterSNSAgent.RetainGameObject(ref _instanceFound, gameObject, null);
        TwitterSNS.Instance();
    }
    
    void OnEnable() 
	{
        // The events are static, so each delegate added here keeps this component referenced from
        // TwitterSNSAgent. That reference lasts until OnDisable removes the delegate.
        TwitterSNSAgent.OnUserLoggedIn                  += OnUserLoggedIn;
        TwitterSNSAgent.OnUserFailedToLogIn             += OnUserFailedToLogIn;
        TwitterSNSAgent.OnUserLoggedOut                 += OnUserLoggedOut;
        TwitterSNSAgent.OnScreenShotPosted              += OnScreenShotPosted;
        TwitterSNSAgent.OnFailedToPostScreenShot        += OnFailedToPostScreenShot;
        TwitterSNSAgent.OnMessagePosted                 += OnMessagePosted;
        TwitterSNSAgent.OnFailedToPostMessage           += OnFailedToPostMessage;   
        TwitterSNSAgent.OnUserInfoArrived               += OnUserInfoArrived;
        TwitterSNSAgent.OnFailedToGetUserInfo           += OnFailedToGetUserInfo;
        TwitterSNSAgent.OnUserTimelineDataArrived       += OnUserTimelineDataArrived;
        TwitterSNSAgent.OnFailedToGetUserTimelineData   += OnFailedToGetUserTimelineData;        
        TwitterSNSAgent.OnImagePosted                   += OnImagePosted;
        TwitterSNSAgent.OnFailedToPostImage             += OnFailedToPostImage;
        TwitterSNSAgent.OnUserFollowed                  += OnUserFollowed;
        TwitterSNSAgent.OnFailedToFollowUser            += OnFailedToFollowUser;     
    }
    
    void OnDisable() 
	{
        // This must remove exactly the handlers added in OnEnable. A handler left attached would
        // keep firing on this component after it is disabled.
        TwitterSNSAgent.OnUserLoggedIn                  -= OnUserLoggedIn;
        TwitterSNSAgent.OnUserFailedToLogIn             -= OnUserFailedToLogIn;
        TwitterSNSAgent.OnUserLoggedOut                 -= OnUserLoggedOut;
        TwitterSNSAgent.OnScreenShotPosted              -= OnScreenShotPosted;
        TwitterSNSAgent.OnFailedToPostScreenShot        -= OnFailedToPostScreenShot;
        TwitterSNSAgent.OnMessagePosted                 -= OnMessagePosted;
        TwitterSNSAgent.OnFailedToPostMessage           -= OnFailedToPostMessage;
        TwitterSNSAgent.OnUserInfoArrived               -= OnUserInfoArrived;
        TwitterSNSAgent.OnFailedToGetUserInfo           -= OnFailedToGetUserInfo;
        TwitterSNSAgent.OnUserTimelineDataArrived       -= OnUserTimelineDataArrived;
        TwitterSNSAgent.OnFailedToGetUserTimelineData   -= OnFailedToGetUserTimelineData; 
        TwitterSNSAgent.OnImagePosted                   -= OnImagePosted;
        TwitterSNSAgent.OnFailedToPostImage             -= OnFailedToPostImage;    
        TwitterSNSAgent.OnUserFollowed                  -= OnUserFollowed;
        TwitterSNSAgent.OnFailedToFollowUser            -= OnFailedToFollowUser; 
    }   
    
    /// <summary>
    /// Records the login for the running session through the GuiManager flag. It also records it
    /// across sessions by setting PlayerPrefs "TWITTER" to 1.
    /// </summary>
    private void OnUserLoggedIn() 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnUserLoggedIn() Fired.");
		GuiManager.Instance.isTwitterLoginSuccede = true;
		PlayerPrefs.SetInt("TWITTER", 1);
		GuiManager.Instance.postMessage = "Twitter login completed .";
    }  
    
    /// <summary>
    /// Resets the flag and the stored value to 0, so an earlier successful login no longer counts.
    /// The err text is only logged.
    /// </summary>
    private void OnUserFailedToLogIn(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnUserFailedToLogIn() Fired. Error: " + err);
		GuiManager.Instance.isTwitterLoginSuccede = false;
		PlayerPrefs.SetInt("TWITTER", 0);
		GuiManager.Instance.postMessage = "Login failed .";
    }
    
    /// <summary>
    /// Clears the same two login markers as a failed login, but leaves postMessage unchanged.
    /// </summary>
    private void OnUserLoggedOut() 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnUserLoggedOut() Fired.");
		GuiManager.Instance.isTwitterLoginSuccede = false;
		PlayerPrefs.SetInt("TWITTER", 0);
    }
    
    /// <summary>
    /// Screenshot, image, timeline, user-info and follow results only log. They change no app
    /// state.
    /// </summary>
    private void OnScreenShotPosted() 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnScreenShotPosted() Fired.");
    }
    
    private void OnFailedToPostScreenShot(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToPostScreenShot() Fired. Error: " + err);
    }   

    private void OnImagePosted() 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnImagePosted() Fired.");
    }
    
    private void OnFailedToPostImage(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToPostImage() Fired. Error: " + err);
    }   
    
    /// <summary>
    /// Message outcomes change only postMessage. Login state is not touched.
    /// </summary>
    private void OnMessagePosted() 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnMessagePosted() Fired.");
		GuiManager.Instance.postMessage = "Message posted successfully.";
    }
    
    private void OnFailedToPostMessage(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToPostMessage() Fired. Error: " + err);
		GuiManager.Instance.postMessage = "Message failed to post .";
    }   
    
    /// <summary>
    /// Statuses are read only when debug is on. A null list logs the header line alone.
    /// </summary>
    private void OnUserTimelineDataArrived(List<TwitterTimelineStatus> statuses) 
	{
        if (debug)
        {
            Debug.Log(GetType().ToString() + " - OnUserTimelineDataArrived() Fired.");
            if (statuses != null)
            {
                for (int i = 0; i < statuses.Count; i++)
                {
                    Debug.Log("StatusInfo[" + i + "]: id -> " + statuses[i].id + ", dateCreated -> " + statuses[i].dateCreated + ", text -> " + statuses[i].text);
                }
            }
        }
    }
    
    private void OnFailedToGetUserTimelineData(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToGetUserTimelineData() Fired. Error: " + err);
    }
    
    /// <summary>
    /// userInfo is dereferenced only inside the debug branch.
    /// </summary>
    private void OnUserInfoArrived(TwitterUserInfo userInfo) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnUserInfoArrived Fired. id -> " + userInfo.id + ", screenName -> " + userInfo.screenName);    
    }
    
    private void OnFailedToGetUserInfo(string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToGetUserInfo() Fired. Error: " + err);
    }
    
    private void OnUserFollowed(string userScreenName) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnUserFollowed() Fired. userScreenName: " + userScreenName);
    }
    
    private void OnFailedToFollowUser(string userScreenName, string err) 
	{
        if (debug) Debug.Log(GetType().ToString() + " - OnFailedToFollowUser() Fired. userScreenName -> " + userScreenName + ", Error -> " + err);
    }
}
