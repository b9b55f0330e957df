/// <summary>
/// Values of Main.gameState, one per screen of the menu scene.
/// </summary>
public static class GAME_STATE
{
	public const int PRELOADER		= 1;
	public const int MENU			= 2;
	public const int SETTING		= 3;
	public const int STORE			= 4;
	public const int SHIP			= 5;
	public const int MY_COLLECTION	= 6;
}
