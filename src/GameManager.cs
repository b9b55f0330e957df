using UnityEngine;

/// <summary>
/// Manage all the state of the game.
/// This include, start of the game, game is running, game is pause, game is over etc
/// 
/// All the main timing and control return by this game
/// </summary>
public class GameManager : MonoBehaviour {
	/// <summary>
	/// Game state.
	/// This indicates current state of the game.
	/// Below are different states of the game.
	/// </summary>
	public enum GameState
	{
		BEGIN, RUN, PAUSE, GAME_OVER, FLASH_SCREEN, BOAT_DESTROY,BOAT_CREATE, GUI, REPLAY
	}	
	/// <summary>
	/// The state of the game.
	/// </summary>
	private GameState _gameState;

	/// <summary>
	/// The instance.
	/// </summary>
	private static GameManager myInstance;

	/// <summary>
	/// The no of collision.
	/// </summary>
	private static int noOfCollision;

	/// <summary>
	/// The ship.
	/// </summary>
	public GameObject Ship;

	/// <summary>
	/// The water surface.
	/// </summary>
	public GameObject WaterSurface;

	/// <summary>
	/// The is collide.
	/// </summary>
	private bool isCollide;

	/// <summary>
	/// The is continue.
	/// </summary>
	private bool isContinue;
	
	/// <summary>
	/// The count down.
	/// </summary>
	private int countDown;

	/// <summary>
	/// The splash.
	/// </summary>
	public GameObject Splash;
	
	/// <summary>
	/// The instances.
	/// </summary>
	private static int instances = 0;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static GameManager Instance
	{
		// Falls back to a scene search when Start has not yet stored an instance; returns null if
		// no GameManager exists.
		get
		{		
			if(myInstance == null)
			{			
				myInstance = FindObjectOfType(typeof(GameManager)) as GameManager;	
			}
			return myInstance;
		}
	}

	/// <summary>
	/// Start this instance.
	/// 
	/// Called at very first, when gameobject is instantiate
	/// </summary>
	void Start()
	{		
		// The first instance to start becomes the singleton; later ones only log and leave
		// myInstance unchanged.
		instances++;
		if(instances>1)
		{
			Debug.Log("More than one instance of Game manager present");
		}
		else
		{
			myInstance = this;
		}
		isContinue = false;
		// Missing keys are seeded with defaults; existing values are copied into GameParameter
		// only where an else branch does so.
		if(!PlayerPrefs.HasKey("BRONZE"))
		{
			PlayerPrefs.SetInt("BRONZE", 0);
		}
		if(!PlayerPrefs.HasKey("SILVER"))
		{
			PlayerPrefs.SetInt("SILVER", 0);
		}
		if(!PlayerPrefs.HasKey("GOLD"))
		{
			PlayerPrefs.SetInt("GOLD", 0);
		}
		if(!PlayerPrefs.HasKey("RUBY"))
		{
			PlayerPrefs.SetInt("RUBY", 0);
		}
		if(!PlayerPrefs.HasKey("PEARL"))
		{
			PlayerPrefs.SetInt("PEARL", 0);
		}
		if(!PlayerPrefs.HasKey("DIAMOND"))
		{
			PlayerPrefs.SetInt("DIAMOND", 0);
		}
		if(!PlayerPrefs.HasKey("EMERALD"))
		{
			PlayerPrefs.SetInt("EMERALD", 0);
		}
		if(!PlayerPrefs.HasKey("MAXIMUM_COLLISION"))
		{
			// On first run 3 is stored but GameParameter.MaximumCollision keeps its own initial
			// value; the stored value is read only from the next launch.
			PlayerPrefs.SetInt("MAXIMUM_COLLISION", 3);
		}
		else
		{
			GameParameter.MaximumCollision = PlayerPrefs.GetInt("MAXIMUM_COLLISION");
		}
		if(!PlayerPrefs.HasKey("SCORE"))
		{
			PlayerPrefs.SetInt("SCORE", 0);
		}
		if(!PlayerPrefs.HasKey("BOAT4"))
		{
			PlayerPrefs.SetInt("BOAT4", 0);
		}
		else
		{
			GameParameter.isBoat4Active = PlayerPrefs.GetInt("BOAT4");
		}
		if(!PlayerPrefs.HasKey("BOAT5"))
		{
			PlayerPrefs.SetInt("BOAT5", 0);
		}
		else
		{
			GameParameter.isBoat5Active = PlayerPrefs.GetInt("BOAT5");
		}
		if(!PlayerPrefs.HasKey("BOAT6"))
		{
			PlayerPrefs.SetInt("BOAT6", 0);
		}
		else
		{
			GameParameter.isBoat6Active = PlayerPrefs.GetInt("BOAT6");
		}
		if(!PlayerPrefs.HasKey("BOAT7"))
		{
			PlayerPrefs.SetInt("BOAT7", 0);
		}
		else
		{
			GameParameter.isBoat7Active = PlayerPrefs.GetInt("BOAT7");
		}
		if(!PlayerPrefs.HasKey("BOAT8"))
		{
			PlayerPrefs.SetInt("BOAT8", 0);
		}
		else
		{
			GameParameter.isBoat8Active = PlayerPrefs.GetInt("BOAT8");
		}
		// Four ticks: the first decrement gives 3, so the player sees 3, 2, 1 before play resumes.
		countDown = 4;
		Run();
	}
	/// <summary>
	/// Gets or sets the state of the game.
	/// </summary>
	/// <value>The state of the game.</value>
	public GameState State
	{
		get
		{
			return _gameState;
		}
		set
		{
			_gameState = value;
		}
	}
	/// <summary>
	/// Begin this instance.
	/// 
	/// This belongs to the Game Begin State.
	/// In this state below are the things which need to be done
	/// 1.Set is distance travel to 0. 
	/// 2.Restart the obstacle generation
	/// 3.Set the ship at the initial position
	/// etc
	/// </summary>
	public void Begin()
	{		
		GameParameter.distanceTravel = 0;
		CreateObstacle.instance.Begin();
		GameParameter.isGamePause = false;

		//Repciprocate the ship back to is original position
		ResetShip();
		noOfCollision = 0;
		GameParameter.currentBoat = 0;
		GameParameter.pauseSound = false;
		GameParameter.resumeSound = true;
		GameParameter.noOfBronze = 0;
		GameParameter.noOfSilver = 0;
		GameParameter.noOfGold = 0;
		GameParameter.noOfPearl = 0;
		GameParameter.noOfRubies = 0;
		GameParameter.noOfDiamond = 0;
		GameParameter.noOfEmerald = 0;
		Splash.SetActive(true);
		WaterSurface.GetComponent<WaterPlusScript>().velocity = new Vector2(GameParameter.WATER_START_SPEED, GameParameter.WATER_START_SPEED);
		StartMove();
	}
	/// <summary>
	/// Resets the ship.
	/// 
	/// This method reset the ship at the starting position for new game play.
	/// </summary>
	public void ResetShip()
	{
		// Starts at 1 because Ship0 is switched on separately below; children Ship1 to
		// Ship(MaximumCollision-1) must exist or FindChild returns null.
		for(int i=1; i<GameParameter.MaximumCollision;i++)
		{
			Ship.transform.FindChild("Ship"+i).gameObject.SetActive(false);
		}
		Ship.transform.FindChild("Ship0").gameObject.SetActive(true);
	}
	/// <summary>
	/// Run this instance.
	/// 
	/// On Run, it calls the flash screen gui
	/// </summary>
	public void Run()
	{
		GuiManager.Instance.ShowMenu(GuiManager.MenuType.FLASH_SCREEN);
		// Called from Start, so the flash movie plays once at launch before any session is
		// created.
		Handheld.PlayFullScreenMovie("Flash.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.None);
		RevMobAgent.Instance.CreateSession();
	}
	/// <summary>
	/// Stops the move.
	/// 
	/// Called when boat is hit by an obstacle.
	/// </summary>
	void StopMove()
	{
	}
	/// <summary>
	/// Restart this instance.
	/// This is come into picture when boat is destroyed 3 times and game is over
	/// </summary>
	public void Restart()
	{
		// Unlike Begin, this does not call ResetShip, so it relies on GameOver having already
		// hidden the spare ships.
		CreateObstacle.instance.Begin();
		Ship.transform.FindChild("Ship0").gameObject.SetActive(true);
		GameParameter.currentBoat = 0;		
		noOfCollision = 0;
		GameParameter.pauseSound = false;
		GameParameter.resumeSound = true;
		_gameState = GameState.GUI;
		WaterSurface.GetComponent<WaterPlusScript>().velocity = new Vector2(GameParameter.WATER_START_SPEED, GameParameter.WATER_START_SPEED);
		GameParameter.isGamePause = false;
		Splash.SetActive(true);
		GameParameter.distanceTravel = 0;
		GameParameter.noOfBronze = 0;
		GameParameter.noOfSilver = 0;
		GameParameter.noOfGold = 0;
		GameParameter.noOfPearl = 0;
		GameParameter.noOfRubies = 0;
		GameParameter.noOfDiamond = 0;
		GameParameter.noOfEmerald = 0;
		StartMove();
	}
	/// <summary>
	/// Starts the move.
	/// </summary>
	void StartMove()
	{
	}
	/// <summary>
	/// Continues the game.
	/// This method is called when player choose to continue his game on the 
	/// alret message of this
	/// </summary>
	public void ContinueGame()
	{
		// Assumes ObstacleQueue is non-empty; Dequeue on an empty queue throws. The front obstacle
		// is hidden so the new ship does not hit it again.
		CreateObstacle.instance.ObstacleQueue.Dequeue().SetActive(false);
		CreateObstacle.instance.Continue();
		Splash.SetActive(true);
	}
	/// <summary>
	/// Resume this instance.
	/// 
	/// THis method is called when resume button is hit in game pause state.
	/// </summary>
	public void Resume()
	{
		GameParameter.isGamePause = false;
		CreateObstacle.instance.StartGeneration();
		GameParameter.pauseSound = false;
		GameParameter.resumeSound = true;
	}
	/// <summary>
	/// Pause this instance.
	/// 
	/// THis method is called when game is pause by the player hitting on the gui screen
	/// </summary>
	public void Pause()
	{
		GameParameter.isGamePause = true;
		CreateObstacle.instance.StopGeneration();
		GuiManager.Instance.ShowMenu(GuiManager.MenuType.GAME_PAUSE);
		GameParameter.pauseSound = true;
		GameParameter.resumeSound = false;		
	}
	
	public void GetNewShip()
	{
		// Hides the current ship before showing the next; currentBoat stops rising at
		// MaximumCollision, so a child named Ship(MaximumCollision) must exist if that is reached.
		Ship.transform.FindChild("Ship"+GameParameter.currentBoat).gameObject.SetActive(false);
		if(GameParameter.currentBoat< GameParameter.MaximumCollision)
		{
			GameParameter.currentBoat++;
			Ship.transform.FindChild("Ship"+GameParameter.currentBoat).gameObject.SetActive(true);
		}
		BoatAnimatioController.Instance.PlayAnimation(BoatAnimatioController.AnimationType.CREATE);
		_gameState = GameState.BOAT_CREATE;
		// isContinue plus a countdown of 4 makes Update run the 3-2-1 countdown in BOAT_CREATE
		// before play resumes.
		isContinue = true;
		countDown = 4;
		ContinueGame();
	}
	
	public void GameOver()
	{
		CreateObstacle.instance.StopGeneration();
		Ship.transform.FindChild("Ship"+GameParameter.currentBoat).gameObject.SetActive(false);
		GameParameter.currentBoat = 0;
		CreateObstacle.instance.ResetAllObstacle();
		StopMove();
		GuiManager.Instance.ShowMenu(GuiManager.MenuType.GAME_OVER);	
		isContinue = false;
		BoatAnimatioController.Instance.PlayAnimation(BoatAnimatioController.AnimationType.CREATE);
		_gameState = GameState.GUI;
		GameParameter.isGamePause = true;
		GameParameter.pauseSound = true;
		GameParameter.resumeSound = false;
		ResetShip();
	}

	void BoatDestroyState()
	{	
		// With MaximumCollision 3, the third collision ends the game; the first two each bring in
		// a new ship.
		noOfCollision++;
		if(noOfCollision >= GameParameter.MaximumCollision)
		{
			// The game's gem counts run on over its ships, so they are added to stored values once,
			// at game over; PEARL and EMERALD are not added here.
			PlayerPrefs.SetInt("BRONZE",GameParameter.noOfBronze+PlayerPrefs.GetInt("BRONZE"));
			PlayerPrefs.SetInt("SILVER",GameParameter.noOfSilver+PlayerPrefs.GetInt("SILVER"));
			PlayerPrefs.SetInt("GOLD",GameParameter.noOfGold+PlayerPrefs.GetInt("GOLD"));
			PlayerPrefs.SetInt("RUBY",GameParameter.noOfRubies+PlayerPrefs.GetInt("RUBY"));
			PlayerPrefs.SetInt("DIAMOND",GameParameter.noOfDiamond+PlayerPrefs.GetInt("DIAMOND"));
			GameOver();
			noOfCollision = 0;		
		}
		else
		{
			GetNewShip();
			
		}	
		// Runs after both branches, so the splash is off during the game-over screen and the
		// countdown; the countdown's end and Restart turn it back on.
		Splash.SetActive(false);	
	}
	
	/// <summary>
	/// Boats the create state.
	/// Procedures which will be execute when Boat Create state come into picture
	/// </summary>
	void BoatCreateState()
	{
	
	}

	/// <summary>
	/// Ons the collision.
	/// </summary>
	public void OnCollision()
	{
		BoatAnimatioController.Instance.PlayAnimation(BoatAnimatioController.AnimationType.DESTROY);

		// Update waits in BOAT_DESTROY until the destroy animation finishes before counting the
		// collision.
		_gameState = GameState.BOAT_DESTROY;
		CreateObstacle.instance.StopGeneration();
		WaterSurface.GetComponent<WaterPlusScript>().velocity =  Vector2.zero;
		StopMove();		
	}
	/// <summary>
	/// Update this instance.
	/// 
	/// This is called very frame. In the update method 
	/// state should be check here and process according to it
	/// </summary>
	void Update () 
	{
		switch(_gameState)
		{
		//When boat is hit by an obstacle, this state comes into picture
		case GameState.BOAT_DESTROY :
			// ResetAnimation follows BoatDestroyState so the CREATE animation started inside it is
			// then judged from a cleared flag.
			if(BoatAnimatioController.Instance.isAnimationComplete)
			{
				BoatDestroyState();
				BoatAnimatioController.Instance.ResetAnimation();
			}
			break;
		//When boat is create this state comes into picture
		case GameState.BOAT_CREATE:
			if(BoatAnimatioController.Instance.isAnimationComplete)
			{
				if(isContinue)
				{
					// Each tick waits for the previous number's message to finish, so the
					// countdown advances one message at a time, not one frame at a time.
					if(AlertMessage.Instance.isAnimationComplete)
					{
						countDown--;
						if(countDown<1)
						{
							isContinue = false;									
						}
						print("inside continue"+countDown);
					}
					// No message is shown once countDown reaches 0; the next frame takes the else
					// branch and restarts play.
					if(countDown>0 && AlertMessage.Instance.isAnimationComplete)
					{
						AlertMessage.Instance.ShowMessage(countDown.ToString(), new Vector3(-4.249034f, 19.0351f, 31.44375f), 2f,100);
					}
				}
				else
				{
					WaterSurface.GetComponent<WaterPlusScript>().velocity =  new Vector2(GameParameter.WaterSpeed, GameParameter.WaterSpeed);
					print("Boat creatddddddddddddddd");					
				
					GameParameter.isGamePause = false;
					StartMove();
				
					CreateObstacle.instance.StartGeneration();
					BoatAnimatioController.Instance.ResetAnimation();
					// Leaving BOAT_CREATE for GUI stops Update from re-running this branch every
					// frame.
					_gameState = GameState.GUI;
					Splash.SetActive(true);
				}
			}
			break;			
		}				
	}
}
