/*
 * Holds shared game state and tuning constants as static members that other scripts read and write
 * directly. The speed fields start at their constant starting values, and GetDistance makes them
 * more negative as distance grows. Coin counts multiplied by the per-coin values give the score,
 * and GetDistance raises MaximumCollision once that score passes a threshold. Because every field
 * is static, a value lasts for the life of the app domain unless other code resets it.
 */
using UnityEngine;

public static class GameParameter
{
    #region Static

	public const byte GAME_LEVEL_EASY		= 0;
	public const byte GAME_LEVEL_MODERATE	= 1;
	public const byte GAME_LEVEL_HARD		= 2;
	 
	/// <summary>
	/// The enum starts at 1, so BRONZE is 1 and NULL_COIN is 7. Zero is not a named member, so
	/// default(CoinType) matches none of them.
	/// </summary>
	public enum CoinType:int{
		BRONZE=1,
		SILVER,
		GOLD,
		RUBIES,
		DIAMOND,
		PEARL,
		NULL_COIN
	};
	
    /// <summary>
    /// Speeds are negative. GetDistance adds the absolute value of ObstacleMoveSpeed to the
    /// distance, so a more negative value means faster progress.
    /// </summary>
    public const float OBSTACEL_MOVE_START_SPEED = -3f;
    public const float WATER_START_SPEED = -0.5f;
    public const float WaterDeltaSpeed = -0.02f;
    public const float DESTROY_LOCATION = 30;
	public const int NO_OF_ICE_FLOOR	= 8;
	public const int NO_OF_ICE_TERRANT = 3;
	public const int NO_OF_TERNADO = 3;
	public const int NO_OF_ROCK_OBSTACLE = 10;
	public const int NO_OF_ROCK = 2;
	public const int NO_OF_ICELAND = 1;
	public const int NO_OF_HELL_STONE = 1;
	public const int NO_OF_ICE_OBSTACLE = 10;
	public const int NO_OF_ICE_TUNNEL = 1;	
	public const int NO_OF_SHARK = 5;
	public const int NO_OF_WHALE = 3;
	public const int NO_OF_BUCCANIOR_SHIPS = 5;
	public const int NO_OF_SPEED_BOAT = 5;
	public const int NO_OF_CAR_FALLING_OBSTACLE	= 2;


	/// <summary>
	/// The bronze through diamond weights sum to 30+30+20+10+10 = 100, so they read as percentages.
	/// The null weight is 0.
	/// </summary>
	public const int NULL_PROBABILITY = 0;
	public const int BRONZE_PROBABILITY = 30;
	public const int SILVER_PROBABILITY = 30;
	public const int GOLD_PROBABILITY = 20;
	public const int RUBIES_PROBABILITY = 10;
	public const int DIAMOND_PROBABILITY = 10;
    public static byte GameLevel;
    public static bool isGamePause;
    public static float ObstacleMoveSpeed = OBSTACEL_MOVE_START_SPEED;
    /// <summary>
    /// This is added to ObstacleMoveSpeed at each speed-up, so the speed goes -3 to -3.3 to -3.6.
    /// </summary>
    public static float DeltaSpeed = -0.3f;
    public static int Difficulty = 1;
    /// <summary>
    /// GetDistance adds the speed magnitude to this every half second, so the unit follows the
    /// speed scale rather than a physical distance.
    /// </summary>
    public static float distanceTravel;
    /// <summary>
    /// GetDistance sums the score from bronze, silver, gold, ruby and diamond counts only. The
    /// pearl and emerald values are not part of that sum.
    /// </summary>
    public const int VALUE_OF_ONE_BRONZE_COIN = 500;
    public const int VALUE_OF_ONE_SILVER_COIN = 1000;
    public const int VALUE_OF_ONE_GOLD_COIN = 1500;
    public const int VALUE_OF_ONE_RUBY_COIN = 2000;
    public const int VALUE_OF_ONE_PEARL_COIN = 2500;
    public const int VALUE_OF_ONE_EMEBRALD = 2000;
    public const int VALUE_OF_ONE_DIAMOND_COIN = 2500;

    public static int noOfBronze;
    public static int noOfSilver;
    public static int noOfGold;
    public static int noOfRubies;
    public static int noOfDiamond;
    public static int noOfPearl;
    public static int noOfEmerald;
    public static int currentBoat;

    /// <summary>
    /// For example, 100 bronze coins at 500 each reach this threshold exactly.
    /// </summary>
    public const int PILOT_SHIP_ACTIVATION_POINT		= 50000;

    public static float TempSpeed = -3f;
    public static float WaterSpeed = WATER_START_SPEED;
	
	/// <summary>
	/// GetDistance treats 3 as "not yet upgraded" and raises it once to a value between 4 and 8.
	/// </summary>
	public static int MaximumCollision = 3;
	
	//Sound
	public const float GAME_SOUND_VOLUME=1.0f;
	public const float SHARK_SOUND_VOLUME=0.2f;
	public const float WHALE_SOUND_VOLUME=1.0f;
	public const float TERNADO_SOUND_VOLUME=1.0f;
	public const float MONKEY_SOUND_VOLUME=1.0f;
	public const float SNAKE_SOUND_VOLUME=1.0f;
	public const float HELLSTONE_SOUND_VOLUME=1.0f;
	public const float BACKGROUND_VOLUME=0.3f;
	public const float COLLISION_SOUND_VOLUME=1.0f;
	public const float COIN_SOUND_VOLUME=0.3f;
	public const float BUCCANIER_SOUND_VOLUME=1.0f;
	public const float SPEED_BOAT_SOUND_VOLUME=1.0f;
	public const float METORE_SOUND_VOLUME=1.0f;
	public const float ALIGATOR_SOUND_VOLUME=1.0f;
	public const float CAR_FALLING_SOUND_VOLUME=1.0f;
	
	public static bool pauseSound;
	public static bool resumeSound;
	public static bool isPlayAudio=true;
	
	/// <summary>
	/// These flags hold 1 for an active boat. Boat 4's flag is mirrored to PlayerPrefs under
	/// "BOAT4" when it is won.
	/// </summary>
	public static int isBoat4Active;
	public static int isBoat5Active;
	public static int isBoat6Active;
	public static int isBoat7Active;
	public static int isBoat8Active;
	
	public static bool isCheckCollision;
	
	public const int MINIMUM_DISTANCE_TO_INCREASE_SPEED=100;
    #endregion
}
