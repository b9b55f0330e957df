/*
 * Shows a collections popup screen. LoadResources loads nine textures, caches the Main component
 * on the same object and builds the close button, so it must run before Draw or Handle. Draw is
 * called from OnGUI and opens a full-screen window whose callback draws each texture, scaled by
 * Main's factors. Handle checks the close button and returns to the menu. UnloadResources releases
 * the textures and clears the loaded flag.
 */
using UnityEngine;

public class MyCollection : MonoBehaviour
{
	Texture2D[] collectionTexture;
	public GUIStyle wndStyle;
	public bool isResourcesLoaded = false;
	ButtonEffect close = null;
	
	Main main;
	
	/// <summary>
	/// Unscaled x,y positions, one row per texture and in the same order as collectionTexture; row
	/// 8 places the close button. Each is multiplied by main.scaleX or main.scaleY, so with scaleX
	/// 0.5 the close button's x of 1285 becomes 642.5.
	/// </summary>
	int[,] guiLocation = new int[,]{	{171, 159},
										{477, 223},
										{343, 1632},
										{345, 1255},
										{345, 1453},
										{345, 1069},
										{245, 316},
										{345, 873},
										{1285, 121}
									};
	
	public void LoadResources()
	{
		collectionTexture = new Texture2D[9];
		collectionTexture[0] = Resources.Load("IpadHd/Common/Popup") as Texture2D;
		collectionTexture[1] = Resources.Load("IpadHd/Collections/Collections") as Texture2D;
		collectionTexture[2] = Resources.Load("IpadHd/Collections/Diamond") as Texture2D;
		collectionTexture[3] = Resources.Load("IpadHd/Collections/Gold") as Texture2D;
		collectionTexture[4] = Resources.Load("IpadHd/Collections/Ruby") as Texture2D;
		collectionTexture[5] = Resources.Load("IpadHd/Collections/Silver") as Texture2D;
		collectionTexture[6] = Resources.Load("IpadHd/Collections/Treasers") as Texture2D;
		collectionTexture[7] = Resources.Load("IpadHd/Collections/Bronze") as Texture2D;
		collectionTexture[8] = Resources.Load("IpadHd/Common/close") as Texture2D;
		
		// Must come before the close button is built, because the button's rect uses main's scale
		// factors.
		main  = this.GetComponent<Main>();
		
		// The button rect comes from row 8 and the close texture's own size, each scaled like the
		// other images.
		close = new ButtonEffect(new Rect(guiLocation[8,0] * main.scaleX, guiLocation[8,1] * main.scaleY, collectionTexture[8].width * main.scaleWidth, collectionTexture[8].height * main.scaleHeight), true, 30, 10, 50, 10, collectionTexture[8]);
		
		isResourcesLoaded = true;
	}
	
	public void UnloadResources()
	{
		Resources.UnloadAsset(collectionTexture[0]);
		Resources.UnloadAsset(collectionTexture[1]);
		Resources.UnloadAsset(collectionTexture[2]);
		Resources.UnloadAsset(collectionTexture[3]);
		Resources.UnloadAsset(collectionTexture[4]);
		Resources.UnloadAsset(collectionTexture[5]);
		Resources.UnloadAsset(collectionTexture[6]);
		Resources.UnloadAsset(collectionTexture[7]);
		Resources.UnloadAsset(collectionTexture[8]);
		
		isResourcesLoaded = false;
	}
	
	public void Draw()
	{
		// Window id 0 covers the whole screen with an empty title and uses wndStyle; its contents
		// are drawn by WndFunction.
		GUI.Window (0, new Rect(0,0, Screen.width, Screen.height),WndFunction, string.Empty, 
					wndStyle);
	}
	
	void WndFunction(int handler)
	{
		GUI.DrawTexture(new Rect(guiLocation[0,0] * main.scaleX, guiLocation[0,1] * main.scaleY,
								 collectionTexture[0].width * main.scaleWidth, collectionTexture[0].height * main.scaleHeight),
						collectionTexture[0]
					   );
		GUI.DrawTexture(new Rect(guiLocation[2,0] * main.scaleX, guiLocation[2,1] * main.scaleY,
								 collectionTexture[2].width * main.scaleWidth, collectionTexture[2].height * main.scaleHeight),
						collectionTexture[2]
					   );
		GUI.DrawTexture(new Rect(guiLocation[3,0] * main.scaleX, guiLocation[3,1] * main.scaleY,
								 collectionTexture[3].width * main.scaleWidth, collectionTexture[3].height * main.scaleHeight),
						collectionTexture[3]
					   );
		GUI.DrawTexture(new Rect(guiLocation[4,0] * main.scaleX, guiLocation[4,1] * main.scaleY,
								 collectionTexture[4].width * main.scaleWidth, collectionTexture[4].height * main.scaleHeight),
						collectionTexture[4]
					   );
		GUI.DrawTexture(new Rect(guiLocation[5,0] * main.scaleX, guiLocation[5,1] * main.scaleY,
								 collectionTexture[5].width * main.scaleWidth, collectionTexture[5].height * main.scaleHeight),
						collectionTexture[5]
					   );
		GUI.DrawTexture(new Rect(guiLocation[6,0] * main.scaleX, guiLocation[6,1] * main.scaleY,
								 collectionTexture[6].width * main.scaleWidth, collectionTexture[6].height * main.scaleHeight),
						collectionTexture[6]
					   );
		GUI.DrawTexture(new Rect(guiLocation[7,0] * main.scaleX, guiLocation[7,1] * main.scaleY,
								 collectionTexture[7].width * main.scaleWidth, collectionTexture[7].height * main.scaleHeight),
						collectionTexture[7]
					   );
		
		// The Collections texture is drawn after the item textures, so it lies over them; the
		// close button is drawn last, on top of everything.
		GUI.DrawTexture(new Rect(guiLocation[1,0] * main.scaleX, guiLocation[1,1] * main.scaleY,
								 collectionTexture[1].width * main.scaleWidth, collectionTexture[1].height * main.scaleHeight),
						collectionTexture[1]
					   );
		close.Draw();
					   
	}
	
	public void Handle()
	{
		if(close.IsClicked())
		{
			// The menu's resources are loaded before the state changes, so its textures exist when
			// the MENU state is next drawn.
			main.menu.LoadResources();
			main.gameState = GAME_STATE.MENU;	
		}
	}
}
