/*
 * Draws a ship popup with two buttons, using the same load, draw and handle cycle as the other
 * popups. LoadResources loads six textures, scales a 1536 by 2048 layout to the screen and builds
 * the buttons, and it must run before Draw or Handle.
 */
using UnityEngine;

public class Ship : MonoBehaviour {

	private Texture2D[] guiTexture ;

	public bool isResourcesLoaded ;

	public float scaleX ;
	public float scaleY ;
	
	public float scaleWidth ;
	public float scaleHeight ;

	private ButtonEffect button1 ;
	private ButtonEffect button2 ;
	
	/// <summary>
	/// Layout-pixel corners, one row per guiTexture index. Each row is multiplied by the scale
	/// factors when its rect is built.
	/// </summary>
	private int[,] guiLocation = new int[,]
	{
		
		{171,159},
		{582,208},
		{175,265},
		{425,704},
		{300,1580},
		{1285,121},
		
	};

	private Main main ;

	public void LoadResources()
	{

		guiTexture = new Texture2D[6] ;

		scaleX = Screen.width  / 1536f  ;
		scaleY = Screen.height / 2048f  ;
		
		scaleWidth = Screen.width  / 1536f  ;
		scaleHeight = Screen.height / 2048f  ;

		main = GetComponent<Main>() ;
		
		guiTexture[0] = Resources.Load( "IPadHd/Common/Popup" ) as Texture2D ;
		guiTexture[1] =	Resources.Load( "IPadHd/Ship/Ship" ) as Texture2D ;
		guiTexture[2] = Resources.Load( "IPadHd/Ship/watch and glass" ) as Texture2D ;
		guiTexture[3] = Resources.Load( "IPadHd/Ship/ship1" ) as Texture2D ;
		guiTexture[4] = Resources.Load( "IPadHd/Ship/BuyMoreShips" ) as Texture2D ;
		guiTexture[5] = Resources.Load( "IPadHd/Common/close" ) as Texture2D ;

		// Textures 4 and 5 are the only clickable items; button2 uses texture 5, the shared close
		// image.
		button1 = new ButtonEffect( new Rect( guiLocation[4,0] * scaleX , guiLocation[4,1] * scaleY ,guiTexture[4].width * scaleWidth, guiTexture[4].height * scaleHeight), true,30,10,50,10, guiTexture[4] ) ;
		button2 = new ButtonEffect( new Rect( guiLocation[5,0] * scaleX , guiLocation[5,1] * scaleY ,guiTexture[5].width * scaleWidth, guiTexture[5].height * scaleHeight), true,30,10,50,10, guiTexture[5] ) ;
	
		isResourcesLoaded = true ;
	}

	/// <summary>
	/// Frees all six textures without rebuilding the array or the buttons, so LoadResources must
	/// run again before the next Draw.
	/// </summary>
	public void UnloadResources()
	{
	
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

		GUI.DrawTexture( new Rect( guiLocation[0,0] * scaleX , guiLocation[0,1] * scaleY , guiTexture[0].width * scaleWidth , guiTexture[0].height * scaleHeight ), guiTexture[0] ) ;
		// Index 2 is drawn before index 1, so texture 1 appears over texture 2 where their rects
		// overlap.
		GUI.DrawTexture( new Rect( guiLocation[2,0] * scaleX , guiLocation[2,1] * scaleY , guiTexture[2].width * scaleWidth , guiTexture[2].height * scaleHeight ), guiTexture[2] ) ;
		GUI.DrawTexture( new Rect( guiLocation[1,0] * scaleX , guiLocation[1,1] * scaleY , guiTexture[1].width * scaleWidth , guiTexture[1].height * scaleHeight ), guiTexture[1] ) ;
		GUI.DrawTexture( new Rect( guiLocation[3,0] * scaleX , guiLocation[3,1] * scaleY , guiTexture[3].width * scaleWidth , guiTexture[3].height * scaleHeight ), guiTexture[3] ) ;

		button1.Draw() ;
		button2.Draw() ;

	}

	public void Handle()
	{

		if( button1.IsClicked() )
		{

				
		}

		// Close button: loads the menu before setting gameState to MENU, matching the other popups.
		if( button2.IsClicked() )
		{
		
			main.menu.LoadResources() ;
			main.gameState = GAME_STATE.MENU ;
		}



	}
}
