using UnityEngine;

/// <summary>
/// The game scene's menus: the flash screen, the pause popup and the game-over popup, one at a
/// time, plus the Twitter result message. Textures load in Awake, so ShowMenu works before Start.
/// </summary>
public class GuiManager : MonoBehaviour {

	public enum MenuType
	{
		FLASH_SCREEN, GAME_PAUSE, GAME_OVER
	}

	private static GuiManager myInstance;

	/// <summary>
	/// Set by TwitterSNSListener from the login results.
	/// </summary>
	public bool isTwitterLoginSuccede;

	/// <summary>
	/// Drawn as a line of text while it is neither null nor empty.
	/// </summary>
	public string postMessage;

	private Texture2D[] guiTexture;

	/// <summary>
	/// True while menuType is on screen; a button press clears it.
	/// </summary>
	private bool isMenuShown;
	private MenuType menuType;

	private float scaleX;
	private float scaleY;

	private float scaleWidth;
	private float scaleHeight;

	/// <summary>
	/// Top-left corners in a 1536x2048 layout; row i places guiTexture[i]: the flash screen, the
	/// pause popup and its resume button, the game-over popup and its replay button.
	/// </summary>
	private int[,] guiLocation = new int[,]
	{
		{0, 0},
		{171, 159},
		{318, 1100},
		{171, 159},
		{318, 1100}
	};

	private ButtonEffect flashButton;
	private ButtonEffect resumeButton;
	private ButtonEffect replayButton;

	public static GuiManager Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(GuiManager)) as GuiManager;
			}
			return myInstance;
		}
	}

	void Awake()
	{
		myInstance = this;
		LoadResources();
	}

	void LoadResources()
	{
		guiTexture = new Texture2D[5];

		scaleX = Screen.width / 1536f;
		scaleY = Screen.height / 2048f;

		scaleWidth = Screen.width / 1536f;
		scaleHeight = Screen.height / 2048f;

		guiTexture[0] = Resources.Load("IPadHd/Gui/FlashScreen") as Texture2D;
		guiTexture[1] = Resources.Load("IPadHd/Gui/PausePopup") as Texture2D;
		guiTexture[2] = Resources.Load("IPadHd/Gui/Resume") as Texture2D;
		guiTexture[3] = Resources.Load("IPadHd/Gui/GameOverPopup") as Texture2D;
		guiTexture[4] = Resources.Load("IPadHd/Gui/Replay") as Texture2D;

		// The whole flash screen is one button, so a press anywhere on it starts the run.
		flashButton = new ButtonEffect(new Rect(guiLocation[0,0] * scaleX, guiLocation[0,1] * scaleY, guiTexture[0].width * scaleWidth, guiTexture[0].height * scaleHeight), true, 30, 10, 50, 10, guiTexture[0]);
		resumeButton = new ButtonEffect(new Rect(guiLocation[2,0] * scaleX, guiLocation[2,1] * scaleY, guiTexture[2].width * scaleWidth, guiTexture[2].height * scaleHeight), true, 30, 10, 50, 10, guiTexture[2]);
		replayButton = new ButtonEffect(new Rect(guiLocation[4,0] * scaleX, guiLocation[4,1] * scaleY, guiTexture[4].width * scaleWidth, guiTexture[4].height * scaleHeight), true, 30, 10, 50, 10, guiTexture[4]);
	}

	/// <summary>
	/// Shows that menu until its button is pressed; GameManager calls it from its Start. The game
	/// does not run under a menu: Begin, Resume and Restart set it going again.
	/// </summary>
	public void ShowMenu(MenuType type)
	{
		menuType = type;
		isMenuShown = true;
		GameParameter.isGamePause = true;
	}

	void Update()
	{
		if(!isMenuShown)
		{
			return;
		}
		// Each button hides its menu before handing control back to GameManager.
		switch(menuType)
		{
		case MenuType.FLASH_SCREEN:
			if(flashButton.IsClicked())
			{
				isMenuShown = false;
				GameManager.Instance.Begin();
			}
			break;
		case MenuType.GAME_PAUSE:
			if(resumeButton.IsClicked())
			{
				isMenuShown = false;
				GameManager.Instance.Resume();
			}
			break;
		case MenuType.GAME_OVER:
			if(replayButton.IsClicked())
			{
				isMenuShown = false;
				GameManager.Instance.Restart();
			}
			break;
		}
	}

	void OnGUI()
	{
		if(isMenuShown)
		{
			switch(menuType)
			{
			case MenuType.FLASH_SCREEN:
				flashButton.Draw();
				break;
			case MenuType.GAME_PAUSE:
				GUI.DrawTexture(new Rect(guiLocation[1,0] * scaleX, guiLocation[1,1] * scaleY, guiTexture[1].width * scaleWidth, guiTexture[1].height * scaleHeight), guiTexture[1]);
				resumeButton.Draw();
				break;
			case MenuType.GAME_OVER:
				GUI.DrawTexture(new Rect(guiLocation[3,0] * scaleX, guiLocation[3,1] * scaleY, guiTexture[3].width * scaleWidth, guiTexture[3].height * scaleHeight), guiTexture[3]);
				replayButton.Draw();
				break;
			}
		}
		if(!string.IsNullOrEmpty(postMessage))
		{
			GUI.Label(new Rect(100 * scaleX, 1800 * scaleY, 1336 * scaleWidth, 100 * scaleHeight), postMessage);
		}
	}
}
