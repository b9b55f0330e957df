/*
 * Drives the in-game HUD and the distance-based speed ramp. Every half second, Update adds the
 * obstacle speed's magnitude to the shared distance and re-arms a one-shot flag. OnGUI draws the
 * bars, pause button, compass, hook, distance and coin score. When the flag is armed and the
 * distance reaches a multiple of 100, OnGUI speeds up obstacles and water. Once the score reaches
 * the pilot-ship threshold while the collision limit is 3, it raises the limit, unlocks boat 4 and
 * saves both to PlayerPrefs. Start must run first to set the scale factors and the water script.
 */
using UnityEngine;

public class GetDistance : MonoBehaviour
{
    private int Constant = 1;
    private float oldTime;
    public Texture2D UpBar;
    public Texture2D DownBar;
    public Texture2D Compas;
    public Texture2D Hook;
    public Texture2D Pause;
    private float scaleX;
    private float scaleY;
    private ButtonEffect pauseButton;
    public GUIStyle pointStyle;
    public GUIStyle pointStyleShadow;
    public GUIStyle ButtonStyle;
    public GameObject WaterSurface;
    private WaterPlusScript waterScript;
    private bool isIncreaseSpeed;

    private void Start()
    {
        // Layout is authored for 1536x2048, and every rect multiplies by these factors. A 768-wide
        // screen gives scaleX 0.5.
        scaleX = Screen.width / 1536f;
        scaleY = Screen.height / 2048f;
        waterScript = (WaterPlusScript)this.WaterSurface.GetComponent(typeof(WaterPlusScript));
        // Font size scales with width only, so 70 at scaleX 0.5 becomes 35.
        this.pointStyle.fontSize = Mathf.CeilToInt(70f * this.scaleX);
        this.pointStyleShadow.fontSize = Mathf.CeilToInt(70f * this.scaleX);
        this.oldTime = Time.time;
        this.isIncreaseSpeed = true;
    }

    private void Update()
    {
        // Distance ticks at most twice a second, whatever the frame rate. At speed -3 that adds 3
        // per tick, or 6 per second. While paused, oldTime stays put, so the first tick after
        // resuming comes at once.
        if (!GameParameter.isGamePause && ((Time.time - this.oldTime) > 0.5f))
        {
            GameParameter.distanceTravel += Mathf.Abs(GameParameter.ObstacleMoveSpeed);
            this.oldTime = Time.time;
            this.isIncreaseSpeed = true;
        }
    }

    private void OnGUI()
    {
        GUI.DrawTexture(new Rect(0f, 0f, 1536f * this.scaleX, 600f * this.scaleY), UpBar);
        // The button is drawn even while paused, but a click only pauses the game when it is not
        // already paused.
        if (GUI.Button(new Rect(50f * this.scaleX, 30f * this.scaleY, this.Pause.width * this.scaleX, this.Pause.height * this.scaleY), string.Empty, this.ButtonStyle) && !GameParameter.isGamePause)
        {
            GameManager.Instance.Pause();
        }
        GUI.DrawTexture(new Rect(0f, 1920f * this.scaleY, 1536f * this.scaleX, 150f * this.scaleY), DownBar);
        GUI.DrawTexture(new Rect(1250f * this.scaleX, 1740f * this.scaleY, this.Compas.width * this.scaleX, this.Compas.height * this.scaleY), this.Compas);
        GUI.DrawTexture(new Rect(0f, 1560f * this.scaleY, this.Hook.width * this.scaleX, this.Hook.height * this.scaleY), this.Hook);
        GUI.Label(new Rect(700f * this.scaleX, 1950f * this.scaleY, 50f * this.scaleX, 100f * this.scaleY), Library.FormatNumber(Mathf.CeilToInt(GameParameter.distanceTravel)), this.pointStyle);
        // Runs in OnGUI because distance is only tested here; it fires only when the rounded-up
        // distance lands exactly on a multiple of 100 past the start. With steps of 3 from zero
        // that happens at 300, 600 and so on, and a step size that never hits a multiple skips the
        // increase.
        if ((this.isIncreaseSpeed && GameParameter.distanceTravel > 0 && (Mathf.CeilToInt(GameParameter.distanceTravel) % GameParameter.MINIMUM_DISTANCE_TO_INCREASE_SPEED) == 0))
			{
				// At the first step the obstacle speed goes from -3 to -3.3 and the water speed
				// from -0.5 to -0.52. The water surface gets the new value on both axes.
				GameParameter.ObstacleMoveSpeed += GameParameter.DeltaSpeed;
            GameParameter.WaterSpeed += GameParameter.WaterDeltaSpeed;
            this.waterScript.velocity = new Vector2(GameParameter.WaterSpeed, GameParameter.WaterSpeed);
            // OnGUI can run several times per frame, so clearing the flag keeps a single distance
            // value from applying the speed-up more than once. Update re-arms the flag on its next
            // tick.
            this.isIncreaseSpeed = false;
        }
        // For example, 40 bronze and 20 silver coins give 40*500 + 20*1000 = 40000.
        int ActualScore = ((((GameParameter.noOfBronze * GameParameter.VALUE_OF_ONE_BRONZE_COIN) + (GameParameter.noOfSilver * GameParameter.VALUE_OF_ONE_SILVER_COIN)) + (GameParameter.noOfGold * GameParameter.VALUE_OF_ONE_GOLD_COIN)) + (GameParameter.noOfRubies * GameParameter.VALUE_OF_ONE_RUBY_COIN)) + (GameParameter.noOfDiamond * GameParameter.VALUE_OF_ONE_DIAMOND_COIN);
		// The MaximumCollision == 3 test makes this run once, because the block always raises the
		// limit above 3. The boat checks run in ascending order, so the highest active boat wins:
		// with boats 5 and 7 active, the limit ends at 7.
		if ((ActualScore >= GameParameter.PILOT_SHIP_ACTIVATION_POINT) && (GameParameter.MaximumCollision == 3))
		{
			GameParameter.MaximumCollision = 4;
			if(GameParameter.isBoat5Active==1)
			{
				GameParameter.MaximumCollision = 5;
			}
			if(GameParameter.isBoat6Active==1)
			{
				GameParameter.MaximumCollision = 6;
			}
			if(GameParameter.isBoat7Active==1)
			{
				GameParameter.MaximumCollision = 7;
			}
			if(GameParameter.isBoat8Active==1)
			{
				GameParameter.MaximumCollision = 8;
			}
            AlertMessage.Instance.ShowMessage("<b>congratulation !!!</b>\nYou have won \n Captain’s Ship.",new Vector3(-4.249034f,19.0351f,31.44375f),0.5f,30);
			PlayerPrefs.SetInt("BOAT4",1);
			GameParameter.isBoat4Active=1;
			// The new limit is saved so it can be read back with the "BOAT4" flag.
			PlayerPrefs.SetInt("MAXIMUM_COLLISION",GameParameter.MaximumCollision);
		}
        // A zero score shows the fixed text "0000" instead of a formatted number.
        if (ActualScore == 0)
        {
            GUI.Label(new Rect(1180f * this.scaleX, 35f * this.scaleY, this.Pause.width * this.scaleX, this.Pause.height * this.scaleY), "0000", this.pointStyle);
        }
        else
        {
            GUI.Label(new Rect(1180f * this.scaleX, 35f * this.scaleY, this.Pause.width * this.scaleX, this.Pause.height * this.scaleY), Library.FormatNumber(ActualScore), this.pointStyle);
        }
    }
}
