using UnityEngine;

/// <summary>
/// Runs the menu scene's screens: the one gameState names is handled in Update and drawn in OnGUI.
/// Each screen loads the next one's resources before switching gameState; the screen left behind
/// is unloaded here on the next Update.
/// </summary>
public class Main : MonoBehaviour {

	public Menu menu ;

	public int gameState ;

	public float scaleX ;
	public float scaleY ;

	public float scaleWidth ;
	public float scaleHeight ;

	/// <summary>
	/// The state Update last saw, so a change tells which screen to unload.
	/// </summary>
	private int oldState ;

	void Start()
	{

		menu = GetComponent<Menu>() ;

		// Layout is authored at 1536x2048, as in the popups.
		scaleX = Screen.width  / 1536f  ;
		scaleY = Screen.height / 2048f  ;

		scaleWidth = Screen.width  / 1536f  ;
		scaleHeight = Screen.height / 2048f  ;

		GetComponent<PreLoader>().LoadResources() ;
		gameState = oldState = GAME_STATE.PRELOADER ;

	}

	void Update()
	{

		if( gameState != oldState )
		{
			switch( oldState )
			{
			case GAME_STATE.PRELOADER :		GetComponent<PreLoader>().UnloadResources() ; break ;
			case GAME_STATE.MENU :			menu.UnloadResources() ; break ;
			case GAME_STATE.SETTING :		GetComponent<Setting>().UnloadResources() ; break ;
			case GAME_STATE.STORE :			GetComponent<Store>().UnloadResources() ; break ;
			case GAME_STATE.SHIP :			GetComponent<Ship>().UnloadResources() ; break ;
			case GAME_STATE.MY_COLLECTION :	GetComponent<MyCollection>().UnloadResources() ; break ;
			}
			oldState = gameState ;
		}

		switch( gameState )
		{
		case GAME_STATE.PRELOADER :		GetComponent<PreLoader>().Handle() ; break ;
		case GAME_STATE.MENU :			menu.Handle() ; break ;
		case GAME_STATE.SETTING :		GetComponent<Setting>().Handle() ; break ;
		case GAME_STATE.STORE :			GetComponent<Store>().Handle() ; break ;
		case GAME_STATE.SHIP :			GetComponent<Ship>().Handle() ; break ;
		case GAME_STATE.MY_COLLECTION :	GetComponent<MyCollection>().Handle() ; break ;
		}

	}

	void OnGUI()
	{

		switch( gameState )
		{
		case GAME_STATE.PRELOADER :		GetComponent<PreLoader>().Draw() ; break ;
		case GAME_STATE.MENU :			menu.Draw() ; break ;
		case GAME_STATE.SETTING :		GetComponent<Setting>().Draw() ; break ;
		case GAME_STATE.STORE :			GetComponent<Store>().Draw() ; break ;
		case GAME_STATE.SHIP :			GetComponent<Ship>().Draw() ; break ;
		case GAME_STATE.MY_COLLECTION :	GetComponent<MyCollection>().Draw() ; break ;
		}

	}
}
