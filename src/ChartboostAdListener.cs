/*
 * Logs Chartboost ad events for More Apps ads and interstitials while keeping one listener object
 * alive across scenes. Awake passes this object to ChartboostAdAgent for retention and then calls
 * ChartboostAd.Instance(). OnEnable attaches the twelve private handlers to static events on
 * ChartboostAdAgent, and OnDisable detaches the same twelve, so the handlers run only while the
 * component is enabled. Each handler only writes one Debug.Log line, gated by debug, with the
 * runtime type, the event, the ad location and, for failures, the error text.
 */
using UnityEngine;

////////////////////
//
// Chartboost Callback Listener
//
////////////////////

public class ChartboostAdListener : MonoBehaviour {
	
	/// <summary>
	/// Static, so every listener instance in every scene shares it; it is passed by ref, which lets
	/// RetainGameObject change it when choosing which object to keep.
	/// </summary>
	private static bool _instanceFound = false;
	
	/// <summary>
	/// Gates all twelve log calls; when it is false the handlers stay subscribed and simply print
	/// nothing.
	/// </summary>
	public bool debug = true; // set true to see log output
	
	void Awake() {

		// The game object this component is attached to is retained between scenes.
		// In a scene with multiple listener objects, only the first is retained.
		
		ChartboostAdAgent.RetainGameObject(ref _instanceFound, this.gameObject);

		// Called on every Awake, whether or not this object was the one retained.
		ChartboostAd.Instance();
	}
	
	/// <summary>
	/// Each delegate on a static event holds a reference to this instance, so every += here must be
	/// matched by a -= in OnDisable, or a disabled or destroyed listener would keep receiving
	/// callbacks.
	/// </summary>
	void OnEnable() { // subscribe
		// More Apps delegates
		ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
		ChartboostAdAgent.OnLeaveApplicationMoreApps += OnLeaveApplicationMoreApps;
		
		// Interstitial delegates
		ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		ChartboostAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		// Ad click delegates
		ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
		// The click handlers have no failure variant, and each one receives only the location.
		ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;
    }
	
	/// <summary>
	/// Mirrors OnEnable one for one; removing a handler that is not attached is a no-op for C#
	/// delegates, so a disable without a prior enable does not throw.
	/// </summary>
	void OnDisable() { // unsubscribe
		// More Apps delegates
		ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
		ChartboostAdAgent.OnLeaveApplicationMoreApps -= OnLeaveApplicationMoreApps;
		
		// Interstitial delegates
		ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		ChartboostAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		// Ad click delegates
		ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;
    }
	
	// More Apps callbacks
	private void OnReceiveAdMoreApps(string location) {
		// GetType() returns the runtime type, so a subclass would print its own name here rather
		// than ChartboostAdListener.
		if (debug) Debug.Log(GetType().ToString() + " - OnReceiveAdMoreApps() Fired. Location: " + location);
	}
	
	private void OnFailedToReceiveAdMoreApps(string location, string err) {
		// The failure callbacks are the only ones with a second argument, the error string, which
		// is appended after the location.
		if (debug) Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdMoreApps() Fired. Location: " + location + ", Error: " + err);
	}
	
	private void OnPresentScreenMoreApps(string location) {  
		if (debug) Debug.Log(GetType().ToString() + " - OnPresentScreenMoreApps() Fired. Location: " + location);
	}
	
	private void OnDismissScreenMoreApps(string location) {
		if (debug) Debug.Log(GetType().ToString() + " - OnDismissScreenMoreApps() Fired. Location: " + location);
	}
	
	private void OnLeaveApplicationMoreApps(string location) {
		if (debug) Debug.Log(GetType().ToString() + " - OnLeaveApplicationMoreApps() Fired. Location: " + location);
	}
	
	// Interstitial callbacks
	private void OnReceiveAdInterstitial(string location) {
		if (debug) Debug.Log (GetType().ToString() + " - OnReceiveAdInterstitial() Fired. Location: " + location);
	}
	
	private void OnFailedToReceiveAdInterstitial(string location, string err) {
		if (debug) Debug.Log (GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err);
	}
	
	private void OnPresentScreenInterstitial(string location) {  
		if (debug) Debug.Log (GetType().ToString() + " - OnPresentScreenInterstitial() Fired. Location: " + location);
	}
	
	private void OnDismissScreenInterstitial(string location) {
		if (debug) Debug.Log (GetType().ToString() + " - OnDismissScreenInterstitial() Fired. Location: " + location);
	}
	
	private void OnLeaveApplicationInterstitial(string location) {
		if (debug) Debug.Log (GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired. Location: " + location);
	}
	
	// Ad click callbacks
	private void OnAdMoreAppsClicked(string location) {
		if (debug) Debug.Log (GetType().ToString() + " - OnAdMoreAppsClicked() Fired. Location: " + location);
	}
	
	private void OnAdInterstitialClicked(string location) {
		if (debug) Debug.Log (GetType().ToString() + " - OnAdInterstitialClicked() Fired. Location: " + location);
	}
}
