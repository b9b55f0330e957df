/*
 * Drives the game from text commands. Main registers the menu and game scene builders with Host,
 * starts the first scene, then reads standard input one line at a time and prints whatever Run
 * returns. Run turns each command into pointer presses, key presses and Host.Frame calls, or reads
 * back the last frame's GUI calls or the live objects through Describe. BuildMenu and BuildGame
 * create each scene's objects with the Make, Box, Obstacle, Particles and Sound helpers and set
 * their fields. Host runs a builder first and wakes what it made only afterwards, so Awake and
 * Start already see those fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the two scenes in code, as the scene files would
/// hold them, and runs frames on commands read one a line from standard input.
/// </summary>
public static class Program
{
	/// <summary>
	/// These are the keys the builders are registered under. A scene loaded by name must match one
	/// of them exactly, since Host looks the builder up in a dictionary.
	/// </summary>
	public const string MenuScene = "Menu";
	public const string GameScene = "Water+mobial_lite1_Final36";

	static void Main()
	{
		// Register must run before Host.Start, because Start loads the first scene registered,
		// which here is the menu.
		Register();
		Host.Start();
		string line;
		// The loop ends when ReadLine returns null at end of input. Each line a command returns is
		// printed on its own line.
		while ((line = Console.ReadLine()) != null)
		{
			foreach (string output in Run(line))
			{
				Console.WriteLine(output);
			}
		}
	}

	/// <summary>
	/// Registers both scenes; the menu, first, is the one loaded at start.
	/// </summary>
	public static void Register()
	{
		Host.Register(MenuScene, BuildMenu);
		Host.Register(GameScene, BuildGame);
	}

	/// <summary>
	/// Runs one command and returns what it prints.
	/// </summary>
	public static IEnumerable<string> Run(string line)
	{
		// Text after a '#' is dropped, and the rest is split on spaces with empty pieces removed.
		// So "click 10  20 # tap" gives [click, 10, 20], and a blank or comment-only line gives an
		// empty array and prints nothing.
		string[] word = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
		{
			return new string[0];
		}
		// n(i) parses word i as a float in the invariant culture, so "1.5" reads the same under
		// any locale. A missing or non-numeric argument throws instead of defaulting.
		Func<int, float> n = i => float.Parse(word[i], CultureInfo.InvariantCulture);
		switch (word[0])
		{
		case "frames":
			// The count is parsed as a float and then cast, so "frames 2.9" runs 2 frames.
			Frames((int)n(1));
			break;
		case "click":
			// A click needs two frames. The press frame leaves the phase Stationary, and the
			// pointer is cleared only at the end of a frame whose phase is Ended.
			Host.Press(n(1), n(2));
			Host.Frame();
			Host.Release(n(1), n(2));
			Host.Frame();
			break;
		case "drag":
			// "drag x1 y1 x2 y2 s" presses at the start, moves in s equal steps of one frame each,
			// then releases at the end. For "drag 0 0 100 50 4" the moves land at (25,12.5),
			// (50,25), (75,37.5) and (100,50). If s is 0 or less, the loop does not run and the
			// release follows the press.
			Host.Press(n(1), n(2));
			Host.Frame();
			for (int i = 1; i <= n(5); i++)
			{
				Host.Move(n(1) + (n(3) - n(1)) * i / n(5), n(2) + (n(4) - n(2)) * i / n(5));
				Host.Frame();
			}
			Host.Release(n(3), n(4));
			Host.Frame();
			break;
		case "key":
			// The key name must match a KeyCode member name. It counts for the next frame only,
			// because Host.Frame clears the keys at its end.
			Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), word[1]));
			Host.Frame();
			break;
		case "screen":
			// Drawn holds only the last frame's GUI calls, because each Frame clears it first.
			// ToList copies those calls so that later frames cannot change the returned lines.
			return Host.Drawn.ToList();
		case "objects":
			// A bare "objects" lists every live object, and "objects NAME" keeps those whose name
			// contains NAME, case-sensitively. Templates and inactive objects, such as the
			// obstacle prototypes and unused coins, are never listed.
			return Host.Objects.Where(g => word.Length < 2 || g.name.Contains(word[1])).Select(Describe).ToList();
		default:
			return new[] { "unknown command: " + word[0] };
		}
		return new string[0];
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame();
		}
	}

	static string Describe(GameObject g)
	{
		// Each object becomes one line: its name and world position, then only the extras that
		// apply to it.
		string text = g.name + " " + g.transform.position;
		// Rotation is shown only when some Euler angle is nonzero. For example, the camera, tilted
		// 30 degrees about x, shows it, while unrotated objects do not.
		if (g.transform.eulerAngles.x != 0 || g.transform.eulerAngles.y != 0 || g.transform.eulerAngles.z != 0)
		{
			text += " turned " + g.transform.eulerAngles;
		}
		if (g.GetComponent<TextMesh>() != null)
		{
			text += " text \"" + g.GetComponent<TextMesh>().text + "\"";
		}
		// Sources without a clip are skipped. Every other source adds its clip name and whether it
		// is playing.
		foreach (AudioSource a in g.GetComponents<AudioSource>().Where(a => a.clip != null))
		{
			text += " sound " + a.clip.name + (a.isPlaying ? " playing" : " stopped");
		}
		if (g.particleSystem != null)
		{
			text += g.particleSystem.isPlaying ? " particles playing" : " particles stopped";
		}
		return text;
	}

	/// <summary>
	/// A named object at a position (under a parent, relative to it), with components of the
	/// given types.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent, params Type[] types)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so the given position is relative to the parent,
		// or world space when parent is null.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = position;
		foreach (Type t in types)
		{
			g.AddComponent(t);
		}
		return g;
	}

	/// <summary>
	/// As Make, with a box collider of the given size.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent, params Type[] types)
	{
		GameObject g = Make(name, position, parent, types);
		// The collider goes on after the listed components. Host's trigger check compares collider
		// bounds, so this size decides where the ship, coins and obstacles meet.
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	static T Get<T>(GameObject g) where T : Component
	{
		return g.GetComponent<T>();
	}

	static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static void BuildMenu()
	{
		// All menu screens live on the one Main object, because Main reaches each screen through
		// GetComponent on itself to call Handle, Draw and UnloadResources.
		GameObject main = Make("Main", Vector3.zero, null, typeof(Main), typeof(PreLoader), typeof(Menu), typeof(Setting), typeof(Store), typeof(Ship), typeof(MyCollection));
		Get<MyCollection>(main).wndStyle = new GUIStyle();
		Make("gui", Vector3.zero, null, typeof(gui));
		Make("ChartboostAdListener", Vector3.zero, null, typeof(ChartboostAdListener));
		Make("TwitterSNSListener", Vector3.zero, null, typeof(TwitterSNSListener));
		Make("Wheel", new Vector3(0, 0, 10), null, typeof(Wheel));
		Make("ScrollScene", new Vector3(0, 10, 0), null, typeof(ScrollScene));
	}

	static void Sound(GameObject g, string clip)
	{
		g.AddComponent<AudioController>().GameAudioClip = new AudioClip(clip, 3);
	}

	static GameObject Particles(string name, Vector3 position, GameObject parent)
	{
		return Make(name, position, parent, typeof(ParticleSystem), typeof(Renderer));
	}

	/// <summary>
	/// An obstacle template for a lane: its collider, movement, retirement, a coin child (one of
	/// each coin, inactive, in the middle lane that the ship starts in) and its sound.
	/// </summary>
	static GameObject Obstacle(string name, float lane, Vector3 size, string sound, params Type[] types)
	{
		// The obstacle is a template placed at z -100, far behind the ship at z 37, so neither it
		// nor its children run or collide; only its clones do. MoveObstacle and EnableCoin are
		// added after the obstacle's own types.
		GameObject o = Host.Template(Box(name, new Vector3(0, 16, -100), size, null, types.Concat(new[] { typeof(MoveObstacle), typeof(EnableCoin) }).ToArray()));
		// The tornado, which carries StopTernado, gets no StopObstacle; every other obstacle does.
		if (o.GetComponent<StopTernado>() == null)
		{
			o.AddComponent<StopObstacle>();
		}
		// The coin group sits at -lane relative to the obstacle. An obstacle spawned at x -4 or 4
		// therefore places it at world x 0, while the tornado's lane 0 leaves it at the tornado's
		// own x.
		GameObject coins = Make("Coin", new Vector3(-lane, 0, 0), o);
		foreach (string coin in new[] { "Bronze", "Silver", "Gold", "Ruby", "Diamond" })
		{
			GameObject c = Inactive(Box(coin, Vector3.zero, new Vector3(1, 4, 1), coins, typeof(CoidTouchAnimation), typeof(CoinRotate)));
			Particles("CoinCollectFlash", Vector3.zero, c).AddComponent<ParticleOrder>();
		}
		if (sound != null)
		{
			Sound(o, sound);
		}
		return o;
	}

	static void BuildGame()
	{
		// Both UnityEngine.Camera and the game's Camera script go on this object; the namespace
		// keeps the two types apart.
		GameObject camera = Make("Main Camera", new Vector3(0, 26, 18), null, typeof(UnityEngine.Camera), typeof(Camera), typeof(AspectRatio));
		camera.transform.rotation = Quaternion.Euler(30, 0, 0);

		GameObject water = Box("WaterSurface", new Vector3(0, 15, 60), new Vector3(40, 1, 120), null, typeof(Renderer), typeof(WaterPlusScript), typeof(SplashPlay), typeof(FixAspectRatio));
		Get<SplashPlay>(water).Splash = Particles("HellStoneSplash", new Vector3(0, 15.5f, 60), null);

		// The ship and its touch boxes are tall, so they meet coins, obstacles and touches at any
		// height of its bob.
		GameObject ship = Box("Ship", new Vector3(0, 16, 37), new Vector3(2, 9, 4), null, typeof(Animation), typeof(BoatMove), typeof(BoatAnimatioController), typeof(BoatUpDown));
		Get<Animation>(ship).AddClip("Create", 1, "AnimationComplete");
		Get<Animation>(ship).AddClip("Destroy", 1, "AnimationComplete");
		BoatMove move = Get<BoatMove>(ship);
		move.cam = camera;
		// BoatMove gets -6 and 6 as midX and maxX, with the obstacle lanes at -4 and 4 lying
		// between them, and the ship's start position as BoatPos.
		move.midX = -6;
		move.maxX = 6;
		move.BoatPos = ship.transform.position;
		// Eight ship models hang under Ship and only Ship0 starts active. Each model holds a
		// GabriallaShip box on layer 12.
		for (int i = 0; i < 8; i++)
		{
			GameObject boat = Make("Ship" + i, Vector3.zero, ship);
			Box("GabriallaShip", Vector3.zero, new Vector3(2, 9, 4), boat).layer = 12;
			boat.SetActive(i == 0);
		}
		GameObject splash = Particles("Splash", new Vector3(0, 15.5f, 35), null);

		GameObject alert = Make("AlertMessage", new Vector3(-4.2f, 19, 31.4f), null, typeof(TextMesh), typeof(AudioSource), typeof(Animation), typeof(AlertMessage));
		Get<AudioSource>(alert).clip = new AudioClip("Alert", 0.5f);
		Get<Animation>(alert).AddClip("Show", 1, "AnimationEvent");

		// Obstacles take the side lanes, tall enough for the ship's bobbing; coins the middle one.
		GameObject iceTunnel = Obstacle("IceTunnel", -4, new Vector3(4, 6, 6), null);
		Make("GoldCoinDisplay", Vector3.zero, iceTunnel, typeof(DisplayGoldCoin));
		GameObject whale = Obstacle("Whale", 4, new Vector3(3, 6, 6), "Whale", typeof(Animation), typeof(FishAnimation), typeof(AnimationController));
		Get<Animation>(whale).AddClip("Swim", 2);
		Get<AnimationController>(whale).AnimationSpeed = 1;
		GameObject iceTerant = Obstacle("IceTerant", -4, new Vector3(3, 6, 4), null, typeof(Rigidbody), typeof(Float));
		Get<Float>(iceTerant).waterLevel = -0.8f;
		Get<Float>(iceTerant).floatHeight = 2;
		Get<Float>(iceTerant).bounceDamp = 0.5f;
		GameObject rock = Obstacle("RockObstacle", 4, new Vector3(3, 6, 4), null, typeof(EnableGroup));
		GameObject group = Make("Group", Vector3.zero, rock);
		foreach (string variant in new[] { "Rock1", "Rock2", "Rock3" })
		{
			Inactive(Make(variant, Vector3.zero, group));
		}
		GameObject shark = Obstacle("Shark", -4, new Vector3(2, 6, 4), "Shark", typeof(SharkMove));
		Get<SharkMove>(shark).MOVE_DISTANCE = 3;
		GameObject speedBoat = Obstacle("SpeedBoat", 4, new Vector3(2, 6, 4), "SpeedBoat", typeof(MoveLeftRight));
		MoveLeftRight patrol = Get<MoveLeftRight>(speedBoat);
		// The speed boat is given x 3 and 6 as its patrol ends and a speed of 2.
		patrol.LeftPosition = 3;
		patrol.RightPosition = 6;
		patrol.speed = 2;
		GameObject car = Obstacle("CarFalling", -4, new Vector3(3, 6, 4), "CarFalling", typeof(Splash));
		Particles("Splash2", Vector3.zero, car);

		// GuiManager after GetDistance, so that its screens are drawn over the HUD.
		GameObject manager = Make("GameManager", Vector3.zero, null, typeof(GameManager), typeof(CreateObstacle), typeof(EnvironmentManager), typeof(AudioManager), typeof(GetDistance), typeof(GuiManager), typeof(SetFPS));
		// These references are assigned directly because Host wakes the components only after
		// BuildGame returns.
		GameManager game = Get<GameManager>(manager);
		game.Ship = ship;
		game.WaterSurface = water;
		game.Splash = splash;
		CreateObstacle create = Get<CreateObstacle>(manager);
		create.WaterSurface = water;
		create.GameManager = manager;
		create.IceTunnel = iceTunnel;
		create.Whale = whale;
		create.IceTerant = iceTerant;
		create.RockObstacle = rock;
		// The remaining obstacle templates are built here and stored straight into
		// CreateObstacle's fields.
		create.IceLand = Obstacle("IceLand", 4, new Vector3(4, 6, 6), null);
		create.IceLandWithAnaConda = Obstacle("IceLandWithAnaConda", 4, new Vector3(4, 6, 6), "Snake");
		create.IceLandWithCrocodile = Obstacle("IceLandWithCrocodile", -4, new Vector3(4, 6, 6), "Alligator");
		create.Ternado = Obstacle("Ternado", 0, new Vector3(3, 6, 3), "Tornado", typeof(StopTernado));
		create.IceObstacle = Obstacle("IceObstacle", -4, new Vector3(3, 6, 3), null);
		create.Shark = shark;
		create.BuccaniorShip = Obstacle("BuccaniorShip", 4, new Vector3(3, 6, 6), "Buccaneer");
		create.SpeedBoat = speedBoat;
		create.CarFalling = car;
		// Every spawn position has y 16, the ship's height, and x -4 or 4. The coin offsets set in
		// Obstacle assume these lane values.
		create.IceTunnelPosition = new Vector3(-4, 16, 0);
		create.IceLandLeftPosition = new Vector3(-4, 16, 0);
		create.IceLandRightPosition = new Vector3(4, 16, 0);
		create.WhalePosition = new Vector3(4, 16, 0);
		create.IceTerantPosition = new Vector3(-4, 16, 0);
		create.RockObstaclePosition = new Vector3(4, 16, 0);
		create.IceObstaclePosition = new Vector3(-4, 16, 0);
		create.SharkPosition = new Vector3(-4, 16, 0);
		create.TernadoLeftPosition = new Vector3(-4, 16, 0);
		create.TernadoRightPosition = new Vector3(4, 16, 0);
		create.BuccaniorShipPosition = new Vector3(4, 16, 0);
		create.SpeedBoatPosition = new Vector3(4, 16, 0);
		create.CarFallingPosition = new Vector3(-4, 16, 0);

		// Rain, snow and hell-stone rain all start inactive. EnvironmentManager switches each one
		// on for a number of seconds.
		GameObject rain = Inactive(Box("Rain", new Vector3(0, 30, 50), new Vector3(20, 1, 1), null, typeof(Rain)));
		Rain drops = Get<Rain>(rain);
		drops.rainDrop = Host.Template(Make("RainDrop", Vector3.zero, null, typeof(MMove)));
		Get<MMove>(drops.rainDrop).stopPosition = 15;
		drops.noOfRainDrop = 10;
		drops.interval = 0.1f;
		drops.distance = 1;
		GameObject snow = Inactive(Box("SnowFall", new Vector3(0, 30, 50), new Vector3(20, 1, 1), null, typeof(Rain)));
		Rain flakes = Get<Rain>(snow);
		flakes.rainDrop = Host.Template(Make("SnowFlake", Vector3.zero, null, typeof(MMove)));
		Get<MMove>(flakes.rainDrop).moveSpeed = -5;
		Get<MMove>(flakes.rainDrop).stopPosition = 15;
		flakes.noOfRainDrop = 10;
		flakes.interval = 0.2f;
		flakes.distance = 1;
		GameObject hellStone = Inactive(Make("HellStoneRain", new Vector3(0, 30, 50), null, typeof(EnableAll)));
		for (int i = 0; i < 3; i++)
		{
			// The three hell stones sit at x -4, 0 and 4 and z 0, 5 and 10 relative to their
			// group, each with a unit box.
			Get<MMove>(Box("HellStone" + i, new Vector3(-4 + 4 * i, 0, 5 * i), Vector3.one, hellStone, typeof(MMove))).stopPosition = 14;
		}
		EnvironmentManager weather = Get<EnvironmentManager>(manager);
		weather.Rain = rain;
		weather.SnowFall = snow;
		weather.HellStoneRain = hellStone;

		AudioManager audio = Get<AudioManager>(manager);
		audio.BgSound = new AudioClip("Bg", 60);
		audio.CollisionSound = new AudioClip("Collision", 1);
		audio.CoinCollectSound = new AudioClip("CoinCollect", 0.5f);
		GetDistance hud = Get<GetDistance>(manager);
		// The as cast gives null instead of throwing when the loaded asset is not a Texture2D.
		hud.UpBar = Resources.Load("IPadHd/Hud/UpBar") as Texture2D;
		hud.DownBar = Resources.Load("IPadHd/Hud/DownBar") as Texture2D;
		hud.Compas = Resources.Load("IPadHd/Hud/Compas") as Texture2D;
		hud.Hook = Resources.Load("IPadHd/Hud/Hook") as Texture2D;
		hud.Pause = Resources.Load("IPadHd/Hud/Pause") as Texture2D;
		hud.pointStyle = new GUIStyle();
		hud.pointStyleShadow = new GUIStyle();
		hud.ButtonStyle = new GUIStyle();
		hud.WaterSurface = water;

		Sound(Make("BgMusic", Vector3.zero, null), "BgMusic");
		GameObject stars = Make("Stars", new Vector3(0, 60, 200), null, typeof(EnableOneGroup));
		Get<EnableOneGroup>(stars).interVal = 1;
		GameObject twinkle = Make("StarTwinkle", Vector3.zero, stars);
		for (int i = 0; i < 4; i++)
		{
			// The four stars sit at x -30, -10, 10 and 30 under StarTwinkle.
			Make("Star" + i, new Vector3(-30 + 20 * i, 0, 0), twinkle);
		}
		// The water tile is a template handed to the Water script, so only its clones run.
		Get<Water>(Make("Water", Vector3.zero, null, typeof(Water))).water = Host.Template(Make("WaterTile", Vector3.zero, null));
	}
}
