/*
 * Draws a settings popup with immediate-mode GUI and handles its clicks. LoadResources loads nine
 * textures, scales a 1536 by 2048 layout to the current screen and builds five buttons. Draw and
 * Handle read those textures and buttons, so LoadResources must run first. UnloadResources
 * releases the textures and clears isResourcesLoaded, so the caller knows to load them again.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

	private Texture2D[] guiTexture ;

	/// <summary>
	/// Set true at the end of LoadResources and false by UnloadResources, so callers can check it
	/// before calling Draw or Handle.
	/// </summary>
	public bool isResourcesLoaded ;

	/// <summary>
	/// Horizontal and vertical factors from the 1536 by 2048 layout to the screen. They are fixed
	/// when LoadResources runs, so a later change of screen size is not picked up until it runs
	/// again.
	/// </summary>
	public float scaleX ;
	public float scaleY ;

	/// <summary>
	/// Same values as scaleX and scaleY, applied to texture sizes so that each image keeps its
	/// place and proportion at any resolution.
	/// </summary>
	public float scaleWidth ;
	public float scaleHeight ;

	/// <summary>
	/// Top-left corners in layout pixels, where row i belongs to guiTexture[i]. On a 768 by 1024
	/// screen both factors are 0.5, so row 3, (300, 780), is drawn at (150, 390).
	/// </summary>
	private int[,] guiLocation = new int[,]
	{
	
		{171,159},
		{538,207},
		{159,356},
		{300,780},
		{300,980},
		{300,1178},
		{300,1379},
		{439,1687},
		{1285,121},
	
	};
	
	private ButtonEffect button1 ;
	private ButtonEffect button2 ;
	private ButtonEffect button3 ;
	private ButtonEffect button4 ;
	private ButtonEffect button5 ;

	private Main main ;

	public void LoadResources()
	{
	
		guiTexture = new Texture2D[9] ;

		scaleX = Screen.width  / 1536f  ;
		scaleY = Screen.height / 2048f  ;
		
		scaleWidth = Screen.width  / 1536f  ;
		scaleHeight = Screen.height / 2048f  ;
		
		main = GetComponent<Main>() ;

		guiTexture[0] = Resources.Load( "IPadHd/Common/Popup" ) as Texture2D ;
		guiTexture[1] = Resources.Load( "IPadHd/Setting/SettingText" ) as Texture2D ;
		guiTexture[2] = Resources.Load( "IPadHd/Setting/Renge" ) as Texture2D ;
		guiTexture[3] = Resources.Load( "IPadHd/Setting/Upgrade" ) as Texture2D ;
		guiTexture[4] = Resources.Load( "IPadHd/Setting/InviteFriends" ) as Texture2D ;
		guiTexture[5] = Resources.Load( "IPadHd/Setting/MoreGames" ) as Texture2D ;
		guiTexture[6] = Resources.Load( "IPadHd/Setting/PrivacyPolicy" ) as Texture2D ;
		guiTexture[7] = Resources.Load( "IPadHd/Setting/Wheel" ) as Texture2D ;
		guiTexture[8] = Resources.Load( "IPadHd/Common/close" ) as Texture2D ;

		
		// Only textures 3, 4, 5, 6 and 8 become buttons, and each takes its rect from the matching
		// guiLocation row; the other textures are drawn as plain images in Draw.
		button1 = new ButtonEffect( new Rect( guiLocation[3,0] * scaleX , guiLocation[3,1] * scaleY ,guiTexture[3].width * scaleWidth, guiTexture[3].height * scaleHeight ), true,30,10,50,10, guiTexture[3] ) ;
		button2 = new ButtonEffect( new Rect( guiLocation[4,0] * scaleX , guiLocation[4,1] * scaleY ,guiTexture[4].width * scaleWidth, guiTexture[4].height * scaleHeight ), true,30,10,50,10, guiTexture[4] ) ;
		button3 = new ButtonEffect( new Rect( guiLocation[5,0] * scaleX , guiLocation[5,1] * scaleY ,guiTexture[5].width * scaleWidth, guiTexture[5].height * scaleHeight ), true,30,10,50,10, guiTexture[5] ) ;
		button4 = new ButtonEffect( new Rect( guiLocation[6,0] * scaleX , guiLocation[6,1] * scaleY ,guiTexture[6].width * scaleWidth, guiTexture[6].height * scaleHeight ), true,30,10,50,10, guiTexture[6] ) ;
		button5 = new ButtonEffect( new Rect( guiLocation[8,0] * scaleX , guiLocation[8,1] * scaleY ,guiTexture[8].width * scaleWidth, guiTexture[8].height * scaleHeight ), true,30,10,50,10, guiTexture[8] ) ;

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
		Resources.UnloadAsset( guiTexture[7] ) ;
		Resources.UnloadAsset( guiTexture[8] ) ;

		isResourcesLoaded = false ;
	}

	public void Draw() 
	{
	
		GUI.DrawTexture( new Rect( guiLocation[0,0] * scaleX , guiLocation[0,1] * scaleY , guiTexture[0].width * scaleWidth , guiTexture[0].height * scaleHeight ), guiTexture[0] ) ;
		GUI.DrawTexture( new Rect( guiLocation[1,0] * scaleX , guiLocation[1,1] * scaleY , guiTexture[1].width * scaleWidth , guiTexture[1].height * scaleHeight ), guiTexture[1] ) ;
		GUI.DrawTexture( new Rect( guiLocation[2,0] * scaleX , guiLocation[2,1] * scaleY , guiTexture[2].width * scaleWidth , guiTexture[2].height * scaleHeight ), guiTexture[2] ) ;
				
		button1.Draw() ;
		button2.Draw() ;
		button3.Draw() ;
		button4.Draw() ;
		
		// Texture 7 is drawn after the first four buttons, so it covers them where they overlap,
		// and the close button is drawn last so it stays on top.
		GUI.DrawTexture( new Rect( guiLocation[7,0] * scaleX , guiLocation[7,1] * scaleY , guiTexture[7].width * scaleWidth , guiTexture[7].height * scaleHeight ), guiTexture[7] ) ;
		button5.Draw() ;
	
	}

	public void Handle()
	{
	
		if( button1.IsClicked() )
		{
		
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


		// Closing hands control back to the menu: its resources are loaded before gameState
		// switches to MENU, so it can draw on the next pass.
		if( button5.IsClicked() )
		{
			
			main.menu.LoadResources() ;
			main.gameState = GAME_STATE.MENU ;
		
		}

	}
}
