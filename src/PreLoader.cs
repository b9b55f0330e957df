using UnityEngine;

public class PreLoader : MonoBehaviour {
	/// <summary>
	/// Bar growth in design pixels per second.
	/// </summary>
	const int PROGRESS_BAR_SPEED = 150;
	// Texturas de fondo
	Texture2D bg, loadingBarBg, loadingBar, logo, SplashScreen, bluer;
	
	// Indica si se han cargado los recursos
	public bool isResourcesLoaded = false;
	
	Main main;
	
	// Ancho de la barra de progreso
	float progressBarWidth;
	
	// Tiempo anterior
	float oldTime;
	
	bool isPlayVideo = false;
	
	// Ubicación de la gui para esta pantalla
	int[,] guiLocation = new int[,]
									{
										{0, 0},
										{411, 1777},
										{432, 1909},
										{172,36}
									};
	
	// Carga los recursos necesarios
	public void LoadResources()
	{
		bg = Resources.Load("IpadHd/PreLoader/Bg") as Texture2D;
		loadingBarBg = Resources.Load("IpadHd/PreLoader/LoadingBarBg") as Texture2D;
		loadingBar = Resources.Load("IpadHd/PreLoader/LoadingBar") as Texture2D;
		logo = Resources.Load("IpadHd/PreLoader/logo") as Texture2D;
		SplashScreen = Resources.Load("IpadHd/01SplashScreen") as Texture2D;	
		bluer = Resources.Load("IpadHd/PreLoader/blackblur") as Texture2D;
		
		main  = this.GetComponent<Main>();
		
		isResourcesLoaded = true;
				
		// Reset here so a reload restarts the bar from empty.
		progressBarWidth = 0;
		oldTime = Time.time;
	}
	
	// Descarga todos los recursos cargados
	public void UnloadResources() 
	{
		Resources.UnloadAsset(bg);
		Resources.UnloadAsset(loadingBarBg);
		Resources.UnloadAsset(loadingBar);
		Resources.UnloadAsset(logo);
		Resources.UnloadAsset(SplashScreen);
		Resources.UnloadAsset(bluer);
		
		isResourcesLoaded = false;
	}
	
	// Se debe de llamar durante el OnGUI para que se dibuje
	public void Draw()
	{
		GUI.DrawTexture(new Rect(guiLocation[0,0] * main.scaleX, guiLocation[0,1] * main.scaleY, 
								 bg.width * main.scaleWidth, bg.height * main.scaleHeight),
						bg
						);
		
		GUI.DrawTexture(new Rect(guiLocation[1,0] * main.scaleX, guiLocation[1,1] * main.scaleY, 
								 loadingBarBg.width * main.scaleWidth, loadingBarBg.height * main.scaleHeight),
						loadingBarBg
						);
		
		
		// Width grows from zero to the texture width, scaled like every other width. With
		// PROGRESS_BAR_SPEED at 150 and a 600-pixel texture, it fills in about 4 seconds.
		GUI.DrawTexture(new Rect(guiLocation[2,0] * main.scaleX, guiLocation[2,1] * main.scaleY, 
								 progressBarWidth * main.scaleWidth, loadingBar.height * main.scaleHeight),
						loadingBar
						);
		
		GUI.DrawTexture(new Rect(guiLocation[3,0] * main.scaleX, guiLocation[3,1] * main.scaleY, 
								 logo.width * main.scaleWidth, logo.height * main.scaleHeight),
						logo
						);

	}
	
	// Se debe de llamar durante el update para que funcione la pantalla de carga
	public void Handle()
	{
		 // Frame-rate independent: deltaTime makes the fill depend on elapsed time, not frame
		 // count.
		 progressBarWidth += PROGRESS_BAR_SPEED * Time.deltaTime;
		 // Once full, this branch runs on every call while gameState stays the same; the state
		 // switch ends it.
		 if(progressBarWidth >= loadingBar.width ) 
		 {
			main.menu.LoadResources();
			main.gameState = GAME_STATE.MENU;
		 }
	}
}
