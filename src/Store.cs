/*
 * Draws the store popup with immediate-mode GUI and reacts to its four buttons. LoadResources
 * loads seven textures, scales a 1536 by 2048 layout to the current screen and builds the buttons;
 * after that, Draw and Handle can run on each pass. UnloadResources frees the textures and clears
 * isResourcesLoaded.
 */
using UnityEngine;

public class Store : MonoBehaviour {

	private Texture2D[] guiTexture ;

	public bool isResourcesLoaded ;

	public float scaleX ;
	public float scaleY ;
	
	public float scaleWidth ;
	public float scaleHeight ;

	private ButtonEffect button1 ;
	private ButtonEffect button2 ;
	private ButtonEffect button3 ;
	private ButtonEffect button4 ;

	/// <summary>
	/// Layout-pixel corners paired by row with guiTexture. Unlike the other popups, the close image
	/// is at row 1, so on a 1536-wide screen it is drawn at (1285, 121) without scaling.
	/// </summary>
	private int[,] guiLocation = new int[,]
	{
		
		{171,159},
		{1285,121},
		{719,334},
		{439,208},
		{300,971},
		{300,1177},
		{300,1375},
		
	};

	private Main main ;

	public void LoadResources()
	{
		
		guiTexture = new Texture2D[7] ;

		scaleX = Screen.width  / 1536f  ;
		scaleY = Screen.height / 2048f  ;
		
		scaleWidth = Screen.width  / 1536f  ;
		scaleHeight = Screen.height / 2048f  ;
		
		main = GetComponent<Main>() ;


		guiTexture[0] = Resources.Load( "IPadHd/Common/Popup" ) as Texture2D ;
		guiTexture[1] = Resources.Load( "IPadHd/Common/close" ) as Texture2D ;
		guiTexture[2] = Resources.Load( "IPadHd/Store/huck" ) as Texture2D ;
		guiTexture[3] = Resources.Load( "IPadHd/Store/storeScreen" ) as Texture2D ;
		guiTexture[4] = Resources.Load( "IPadHd/Store/BuyShips" ) as Texture2D ;
		guiTexture[5] = Resources.Load( "IPadHd/Store/NoADs" ) as Texture2D ;
		guiTexture[6] = Resources.Load( "IPadHd/Store/BuyBook" ) as Texture2D ;
		
		
		// button1 is the close button, built from texture 1; buttons 2 to 4 use textures 4 to 6
		// and their matching rows.
		button1 = new ButtonEffect( new Rect( guiLocation[1,0] * scaleX , guiLocation[1,1] * scaleY ,guiTexture[1].width * scaleWidth, guiTexture[1].height * scaleHeight ), true,30,10,50,10, guiTexture[1] ) ;
		button2 = new ButtonEffect( new Rect( guiLocation[4,0] * scaleX , guiLocation[4,1] * scaleY ,guiTexture[4].width * scaleWidth, guiTexture[4].height * scaleHeight ), true,30,10,50,10, guiTexture[4] ) ;
		button3 = new ButtonEffect( new Rect( guiLocation[5,0] * scaleX , guiLocation[5,1] * scaleY ,guiTexture[5].width * scaleWidth, guiTexture[5].height * scaleHeight ), true,30,10,50,10, guiTexture[5] ) ;
		button4 = new ButtonEffect( new Rect( guiLocation[6,0] * scaleX , guiLocation[6,1] * scaleY ,guiTexture[6].width * scaleWidth, guiTexture[6].height * scaleHeight ), true,30,10,50,10, guiTexture[6] ) ;
		
		isResourcesLoaded = true ;
		
	}

	public void UnloadResources()
	{
		
		Resources.UnloadAsset( guiTexture[0] ) ;
		Resources.UnloadAsset( guiTexture[1] ) ;
		Resources.UnloadAsset( guiTexture[2] ) ;
		Resources.UnloadAsset( guiTexture[3] ) ;
		Resources.UnloadAsset( guiTexture[4] ) ;
		Resources.UnloadAsset( guiTexture[5] ) ;
		Resources.UnloadAsset( guiTexture[6] ) ;
		
		isResourcesLoaded = false ;
	}
	
	public void Draw()
	{
	
		GUI.DrawTexture( new Rect( guiLocation[0,0] * scaleX , guiLocation[0,1] * scaleY , guiTexture[0].width * scaleWidth , guiTexture[0].height * scaleHeight ), guiTexture[0] ) ;
		
		// The close button is drawn right after the popup background and before textures 2 and 3,
		// so those images cover it where they overlap.
		button1.Draw() ;
		
		GUI.DrawTexture( new Rect( guiLocation[2,0] * scaleX , guiLocation[2,1] * scaleY , guiTexture[2].width * scaleWidth , guiTexture[2].height * scaleHeight ), guiTexture[2] ) ;
		GUI.DrawTexture( new Rect( guiLocation[3,0] * scaleX , guiLocation[3,1] * scaleY , guiTexture[3].width * scaleWidth , guiTexture[3].height * scaleHeight ), guiTexture[3] ) ;
		
		button2.Draw() ;
		button3.Draw() ;
		button4.Draw() ;
	}

	public void Handle()
	{
	
		// The menu's resources are loaded before gameState becomes MENU, so the menu already has
		// its textures on its first draw.
		if( button1.IsClicked() )
		{
			
			main.menu.LoadResources() ;
			main.gameState = GAME_STATE.MENU ;
			
		}
		
		if( button2.IsClicked() )
		{
			
		}
		
		if( button3.IsClicked() )
		{
			
		}
		if( button4.IsClicked() )
		{
			
		}

	}
}
