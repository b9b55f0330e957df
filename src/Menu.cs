/*
 * Builds the main menu from six textures, places them by a 1536x2048 design layout scaled to the
 * current screen, draws them, and turns button clicks into screen changes. LoadResources fills the
 * texture array and builds the five ButtonEffect instances from guiLocation. Draw and Handle then
 * use them on each GUI pass, and UnloadResources releases the textures. Play loads a scene
 * directly, while the other buttons load their target component's resources and set Main's
 * gameState.
 */
using UnityEngine;

/// <summary>
/// Main menu drawn with immediate-mode GUI; LoadResources must run before Draw or Handle, since
/// both read the textures and buttons it creates.
/// </summary>
public class Menu : MonoBehaviour {

	private Texture2D[] guiTexture ;

	/// <summary>
	/// Set true by LoadResources and false by UnloadResources, so callers can tell whether Draw and
	/// Handle have what they need.
	/// </summary>
	public bool isResourcesLoaded ;

	/// <summary>
	/// Factors from design pixels to screen pixels for positions; a 768-pixel-wide screen gives
	/// scaleX 0.5, so the Play button's x of 318 becomes 159.
	/// </summary>
	public float scaleX ;
	public float scaleY ;

	/// <summary>
	/// Same values as scaleX and scaleY, applied to texture sizes so each image keeps its design
	/// proportions.
	/// </summary>
	public float scaleWidth ;
	public float scaleHeight ;

	/// <summary>
	/// Top-left corners in a 1536x2048 layout; row 0 is the background, rows 1 to 5 the Play,
	/// Setting, Store, Ship and Collection buttons.
	/// </summary>
	private int[,] guiLocation = new int[,]
	{

		{0,0},
		{318,700},
		{318,900},
		{318,1100},
		{318,1300},
		{318,1500},

	};

	private ButtonEffect playButton ;
	private ButtonEffect settingButton ;
	private ButtonEffect storeButton ;
	private ButtonEffect shipButton ;
	private ButtonEffect collectionButton ;

	private Main main ;

	public void LoadResources()
	{

		guiTexture = new Texture2D[6] ;

		scaleX = Screen.width  / 1536f  ;
		scaleY = Screen.height / 2048f  ;

		scaleWidth = Screen.width  / 1536f  ;
		scaleHeight = Screen.height / 2048f  ;

		// Main sits on the same GameObject; Handle writes its gameState.
		main = GetComponent<Main>() ;

		guiTexture[0] = Resources.Load( "IPadHd/Menu/Bg" ) as Texture2D ;
		guiTexture[1] = Resources.Load( "IPadHd/Menu/Play" ) as Texture2D ;
		guiTexture[2] = Resources.Load( "IPadHd/Menu/Setting" ) as Texture2D ;
		guiTexture[3] = Resources.Load( "IPadHd/Menu/Store" ) as Texture2D ;
		guiTexture[4] = Resources.Load( "IPadHd/Menu/Ship" ) as Texture2D ;
		guiTexture[5] = Resources.Load( "IPadHd/Menu/Collection" ) as Texture2D ;

		// The rects are fixed here, so a screen size change after loading only takes effect after
		// LoadResources runs again.
		playButton = new ButtonEffect( new Rect( guiLocation[1,0] * scaleX , guiLocation[1,1] * scaleY ,guiTexture[1].width * scaleWidth, guiTexture[1].height * scaleHeight ), true,30,10,50,10, guiTexture[1] ) ;
		settingButton = new ButtonEffect( new Rect( guiLocation[2,0] * scaleX , guiLocation[2,1] * scaleY ,guiTexture[2].width * scaleWidth, guiTexture[2].height * scaleHeight ), true,30,10,50,10, guiTexture[2] ) ;
		storeButton = new ButtonEffect( new Rect( guiLocation[3,0] * scaleX , guiLocation[3,1] * scaleY ,guiTexture[3].width * scaleWidth, guiTexture[3].height * scaleHeight ), true,30,10,50,10, guiTexture[3] ) ;
		shipButton = new ButtonEffect( new Rect( guiLocation[4,0] * scaleX , guiLocation[4,1] * scaleY ,guiTexture[4].width * scaleWidth, guiTexture[4].height * scaleHeight ), true,30,10,50,10, guiTexture[4] ) ;
		collectionButton = new ButtonEffect( new Rect( guiLocation[5,0] * scaleX , guiLocation[5,1] * scaleY ,guiTexture[5].width * scaleWidth, guiTexture[5].height * scaleHeight ), true,30,10,50,10, guiTexture[5] ) ;

		isResourcesLoaded = true ;

	}

	public void UnloadResources()
	{

		// Reads guiTexture directly, so calling this before LoadResources throws because the array
		// is still null.
		Resources.UnloadAsset( guiTexture[0] ) ;
		Resources.UnloadAsset( guiTexture[1] ) ;
		Resources.UnloadAsset( guiTexture[2] ) ;
		Resources.UnloadAsset( guiTexture[3] ) ;
		Resources.UnloadAsset( guiTexture[4] ) ;
		Resources.UnloadAsset( guiTexture[5] ) ;

		isResourcesLoaded = false ;
	}

	public void Draw()
	{

		// The background goes first because immediate-mode GUI paints in call order, and the
		// buttons must appear on top of it.
		GUI.DrawTexture( new Rect( guiLocation[0,0] * scaleX , guiLocation[0,1] * scaleY , guiTexture[0].width * scaleWidth , guiTexture[0].height * scaleHeight ), guiTexture[0] ) ;

		playButton.Draw() ;
		settingButton.Draw() ;
		storeButton.Draw() ;
		shipButton.Draw() ;
		collectionButton.Draw() ;

	}

	public void Handle()
	{

		if( playButton.IsClicked() )
		{

			// Play switches scene outright, without touching gameState or unloading the menu.
			Application.LoadLevel( "Water+mobial_lite1_Final36" ) ;

		}

		// Like the popups' close: the next screen's resources are loaded before gameState
		// switches, and Main unloads the menu on its next Update.
		if( settingButton.IsClicked() )
		{

			GetComponent<Setting>().LoadResources() ;
			main.gameState = GAME_STATE.SETTING ;

		}

		if( storeButton.IsClicked() )
		{

			GetComponent<Store>().LoadResources() ;
			main.gameState = GAME_STATE.STORE ;

		}

		if( shipButton.IsClicked() )
		{

			GetComponent<Ship>().LoadResources() ;
			main.gameState = GAME_STATE.SHIP ;

		}

		if( collectionButton.IsClicked() )
		{

			GetComponent<MyCollection>().LoadResources() ;
			main.gameState = GAME_STATE.MY_COLLECTION ;

		}

	}
}
