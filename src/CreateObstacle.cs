/*
 * Spawns obstacles from pools of pre-built objects, following one of three fixed sequences of
 * obstacle codes. Start builds every pool once, with all objects inactive. Begin parks every
 * object, picks a random sequence, places its first obstacle and turns generation on. After that,
 * each Update waits until the last placed obstacle's far edge has dropped below START_POSITION. It
 * then reads the next code and activates a free pooled object just beyond that line, or starts a
 * timed wait for a pause, a weather event or a full pool. lastObject, map, counter and the
 * isCreate, isWait and startTimer flags carry this state between frames, so Begin must run after
 * Start and before StartGeneration is relied on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Responsible For Obstacle Generation
/// </summary>
public class CreateObstacle : MonoBehaviour {
	
	/// <summary>
	/// Values are the codes in ObstacelMap, which Update and Begin switch on. Renumbering an entry
	/// changes which obstacle every sequence spawns.
	/// </summary>
	private enum ObstacleType { GAP=0, ICE_TUNNEL=1, ICE_LAND=2, WHALE=3, SHARK=4, ICE_TERANT=5, ICE_WALL_WITH_WATER_FALL=6, ROCK_WALL=7, ROCK=8, HELL_STONE=9, 
		ICE_OBSTACLE=10, TERNADO=11, ROCK_OBSTACLE=12, BUCCANIOR=13, SPEEDBOAT=14,CAR_FALLING=15, METOR=16, RAIN=17, SNOWFALL=18, ICE_LAND_WITH_ANACONDA=19, ICE_LAND_WITH_CROCODILE = 20};
	
	public GameObject WaterSurface, GameManager;
	
	/// <summary>
	/// Prefabs that Start clones into the pools. Every cloned prefab needs a collider, because
	/// placement reads collider.bounds.
	/// </summary>
	public GameObject IceTunnel;
	public GameObject FloatingRock, Whale, IceTerant;
	public GameObject RockObstacle, Rock;
	public GameObject IceLand;
	public GameObject IceLandWithAnaConda, IceLandWithCrocodile;
	public GameObject IceWallWithWaterFall;
	public GameObject Ternado;
	public GameObject Gap;
	public GameObject IceObstacle;
	public GameObject Shark;
	public GameObject BuccaniorShip, SpeedBoat, CarFalling;
	
	/// <summary>
	/// Where these are used, the full vector is the parked position that ResetAllObstacle and Begin
	/// assign. A placement takes only x and y from them; its z comes from START_POSITION.
	/// </summary>
	public Vector3 IceTerantPosition, TunnelPosition, RockPosition;
	public Vector3 IceLandLeftPosition, IceLandRightPosition;
	public Vector3 TernadoLeftPosition, TernadoRightPosition, RockObstaclePosition, IceObstaclePosition;
	public Vector3 IceTunnelPosition, SharkPosition, WhalePosition;
	public Vector3 BuccaniorShipPosition, SpeedBoatPosition;
	public Vector3 CarFallingPosition;
	/// <summary>
	/// Begin creates a new queue. Each obstacle activated by Begin or Update is enqueued in spawn
	/// order, so the head is the oldest placement.
	/// </summary>
	public Queue<GameObject> ObstacleQueue;
	
	
	
	public float GAP, SMALL_GAP;
	/// <summary>
	/// Time.time when the current wait began. Update measures waitTime from this value.
	/// </summary>
	private float oldTime;
	
	/// <summary>
	/// The current sequence, split into one string per code. counter indexes it.
	/// </summary>
	private string[] map;
	private string[] typeValue;
	/// <summary>
	/// Codes are separated by '*' and parsed with Convert.ToInt32 into ObstacleType, so each token
	/// must be a plain integer. For example, the first sequence opens with 10, 20, 1: ICE_OBSTACLE,
	/// ICE_LAND_WITH_CROCODILE, ICE_TUNNEL.
	/// </summary>
	private string[] ObstacelMap ={
		"10*20*1*10*3*12*4*12*1*12*12*5*10*3*10*12*4*12*10*2*4*10*10*13*17*3*12*12*0*11*0*12*4*13*12*12*20*13*13*0*5*0*13*10*10*10*3*10*12*4*12*10*2*4*10*10*3*12*12*10*2*4*10*10*3*12*17*12*0*11*0*12*4*13*12*12*13*13*5*13*10*10*10*3*10*12*4*12*10*2*4*10*10*3*12",
		"12*20*1*12*13*20*2*17*13*5*0*13*13*13*12*12*13*4*12*12*12*3*18*10*10*10*10*10*5*5*1*0*9*0*17*4*4*4*12*20*12*13*13*2*3*3*4*4*13*13*13*13*13*10*10*10*10*1*12*12*13*13*13*2*17*10*10*12*12*12*5*5*0*9*12*12*13*10*2*13*13*2*3*3*4*4*13*13*13*13*13*10*10*10*10*1*12*12*13",
		"13*20*1*13*13*10*12*10*10*10*13*12*10*5*13*13*13*2*5*5*1*18*10*10*10*10*10*10*3*3*3*10*10*10*12*4*4*4*4*4*5*5*17*13*2*13*13*0*9*0*13*13*13*13*13*13*13*2*0*11*0*1*10*3*3*3*10*10*10*12*4*4*4*4*4*5*5*17*13*2*13*13*0*9"
	};
	
	
	/// <summary>
	/// Length in seconds of the current wait. GAP sets it to 0.5 and HELL_STONE to 10, and it
	/// returns to TimeIntervar whenever a wait ends.
	/// </summary>
	private float waitTime = 1.0f;
	/// <summary>
	/// The value waitTime falls back to after every wait. A full-pool retry therefore waits 1
	/// second.
	/// </summary>
	private float TimeIntervar = 1.0f;
	
	public CreateObstacle ()
	{
		
	}
	
	/// <summary>
	/// Counts instances that have run Start. Only the first of them becomes myInstance; later ones
	/// just log a message.
	/// </summary>
	static int instances=0;
	
	static CreateObstacle myInstance;
	/// <summary>
	/// Returns the registered instance. If none is set yet, it searches the scene with
	/// FindObjectOfType, so a caller that arrives before Start still finds one. It yields null when
	/// no CreateObstacle exists.
	/// </summary>
	public static CreateObstacle instance {
		
		get {
			if(myInstance==null) {
				
				myInstance =FindObjectOfType(typeof (CreateObstacle)) as CreateObstacle;  
			}
			
			return myInstance;
		}
	}
	
	void Start () {
		instances ++;
		if(instances > 1){
			Debug.Log ("There are more than one instances present for obstacle creation");
		}else{
			myInstance = this;
		}
		// Every pool is created inactive here, once, as GameParameter counts it; the loops in
		// ResetAllObstacle, Begin, Continue and Update run to the same counts.
		indexOfIceFloor = new int[3];
		indexOfRock = new int[3];
		
		
		
		// Points at the first code; Begin resets this again before generation.
		counter = 0;
		start = true;
		
		IceTerrantPool = new GameObject[GameParameter.NO_OF_ICE_TERRANT];
		RockPool = new GameObject[GameParameter.NO_OF_ROCK];
		RockObstaclePool = new GameObject[GameParameter.NO_OF_ROCK_OBSTACLE];
		IceLandPool=new GameObject[GameParameter.NO_OF_ICELAND];
		IceTunnelPool=new GameObject[GameParameter.NO_OF_ICE_TUNNEL];
		IceObstaclePool=new GameObject[GameParameter.NO_OF_ICE_OBSTACLE];
		SharkPool = new GameObject[GameParameter.NO_OF_SHARK];
		WhalePool = new GameObject[GameParameter.NO_OF_WHALE];
		TernadoPool = new GameObject[GameParameter.NO_OF_TERNADO];
		BuccaniorShipPool = new GameObject[GameParameter.NO_OF_BUCCANIOR_SHIPS];
		SpeedBoatPool = new GameObject[GameParameter.NO_OF_SPEED_BOAT];
		CarFallingObstaclePool = new GameObject[GameParameter.NO_OF_CAR_FALLING_OBSTACLE];
		
		
		nextBuccaniorShip = 0;
		nextIceFloor = 0;
		nextIceLand = 0;
		nextIceTerrane = 0;
		nextIceWall = 0;
		nextRock = 0;
		nextRockObstacle = 0;
		nextShark = 0;
		nextWhale = 0;
		nextGap = 0;
		
		
		for(int i=0;i<GameParameter.NO_OF_ICE_TERRANT;i++)
		{
			IceTerrantPool[i] = (GameObject)Instantiate(IceTerant);
			IceTerrantPool[i].SetActive(false);
		}
		
		for(int i=0;i<GameParameter.NO_OF_ROCK_OBSTACLE;i++)
		{
			RockObstaclePool[i] = (GameObject)Instantiate(RockObstacle);
			RockObstaclePool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICELAND;i++) {
			IceLandPool[i]=(GameObject)Instantiate(IceLand);
			IceLandPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_TUNNEL;i++) {
			IceTunnelPool[i]=(GameObject)Instantiate(IceTunnel);
			IceTunnelPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_OBSTACLE;i++) {
			IceObstaclePool[i]=(GameObject)Instantiate(IceObstacle);
			IceObstaclePool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SHARK; i++) {
			SharkPool[i]=(GameObject)Instantiate(Shark);
			SharkPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_WHALE; i++) {
			WhalePool[i]=(GameObject)Instantiate(Whale);
			WhalePool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_TERNADO; i++) {
			TernadoPool[i]=(GameObject)Instantiate(Ternado);
			TernadoPool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_BUCCANIOR_SHIPS; i++) {
			BuccaniorShipPool[i]=(GameObject)Instantiate(BuccaniorShip);
			BuccaniorShipPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SPEED_BOAT; i++) {
			SpeedBoatPool[i]=(GameObject)Instantiate(SpeedBoat);
			SpeedBoatPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_CAR_FALLING_OBSTACLE; i++) {
			CarFallingObstaclePool[i]=(GameObject)Instantiate(CarFalling);
			CarFallingObstaclePool[i].SetActive(false);
		}
		
		// The anaconda and crocodile ice lands are single objects, not arrays, so at most one of
		// each is placed at a time. Update waits while that object is active.
		IcelandWithAnacondaPool = (GameObject)Instantiate(IceLandWithAnaConda);
		IcelandWithAnacondaPool.SetActive(false);
		
		IcelandWithCrocodilePool = (GameObject)Instantiate(IceLandWithCrocodile);
		IcelandWithCrocodilePool.SetActive(false);
		
	}
	
	/// <summary>
	/// Parks every pooled object at its rest position and deactivates it, so Update's pool searches
	/// find every slot free. Unlike Begin, it leaves ObstacleQueue, counter, map and the generation
	/// flag as they are and places nothing.
	/// </summary>
	public void ResetAllObstacle ()
	{
		for(int i=0;i<GameParameter.NO_OF_ICE_TERRANT;i++)
		{
			IceTerrantPool[i].transform.position = IceTerantPosition;
			IceTerrantPool[i].SetActive(false);
		}
		
		for(int i=0;i<GameParameter.NO_OF_ROCK_OBSTACLE;i++)
		{
			RockObstaclePool[i].transform.position = RockObstaclePosition;
			RockObstaclePool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICELAND;i++) {
			IceLandPool[i].transform.position=IceLandLeftPosition;
			IceLandPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_TUNNEL;i++) {
			IceTunnelPool[i].transform.position=IceTunnelPosition;
			IceTunnelPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_OBSTACLE;i++) {
			IceObstaclePool[i].transform.position=IceObstaclePosition;
			IceObstaclePool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SHARK; i++) {
			SharkPool[i].transform.position=SharkPosition;
			SharkPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_WHALE; i++) {
			WhalePool[i].transform.position=WhalePosition;
			WhalePool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_TERNADO; i++) {
			TernadoPool[i].transform.position=TernadoLeftPosition;
			TernadoPool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_BUCCANIOR_SHIPS; i++) {
			BuccaniorShipPool[i].transform.position=BuccaniorShipPosition;
			BuccaniorShipPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SPEED_BOAT; i++) {
			SpeedBoatPool[i].transform.position=SpeedBoatPosition;
			SpeedBoatPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_CAR_FALLING_OBSTACLE; i++) {
			CarFallingObstaclePool[i].transform.position=CarFallingPosition;
			CarFallingObstaclePool[i].SetActive(false);
		}
		
		IcelandWithAnacondaPool.transform.position = IceLandRightPosition;
		IcelandWithAnacondaPool.SetActive(false);
		
		IcelandWithCrocodilePool.transform.position = IceLandLeftPosition;
		IcelandWithCrocodilePool.SetActive(false);
	}
	
	public void Begin(){
		// A new queue drops the references left from an earlier run.
		ObstacleQueue = new Queue<GameObject>();
		counter = 0;
		
		// Restores the shared obstacle speed in GameParameter to its starting value for the new
		// run.
		GameParameter.ObstacleMoveSpeed = GameParameter.OBSTACEL_MOVE_START_SPEED;
		
		// Random.Range with int arguments excludes the upper bound, so this picks sequence 0, 1 or
		// 2 with equal chance.
		map = ObstacelMap[UnityEngine.Random.Range(0, ObstacelMap.Length )].Split( "*".ToCharArray() );
		
		
		for(int i=0;i<GameParameter.NO_OF_ICE_TERRANT;i++)
		{
			IceTerrantPool[i].transform.position = IceTerantPosition;
			IceTerrantPool[i].SetActive(false);
		}
		
		for(int i=0;i<GameParameter.NO_OF_ROCK_OBSTACLE;i++)
		{
			RockObstaclePool[i].transform.position = RockObstaclePosition;
			RockObstaclePool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICELAND;i++) {
			IceLandPool[i].transform.position=IceLandLeftPosition;
			IceLandPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_TUNNEL;i++) {
			IceTunnelPool[i].transform.position=IceTunnelPosition;
			IceTunnelPool[i].SetActive(false);
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_OBSTACLE;i++) {
			IceObstaclePool[i].transform.position=IceObstaclePosition;
			IceObstaclePool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SHARK; i++) {
			SharkPool[i].transform.position=SharkPosition;
			SharkPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_WHALE; i++) {
			WhalePool[i].transform.position=WhalePosition;
			WhalePool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_TERNADO; i++) {
			TernadoPool[i].transform.position=TernadoLeftPosition;
			TernadoPool[i].SetActive(false);
		}
		
		for (int i=0; i<GameParameter.NO_OF_BUCCANIOR_SHIPS; i++) {
			BuccaniorShipPool[i].transform.position=BuccaniorShipPosition;
			BuccaniorShipPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_SPEED_BOAT; i++) {
			SpeedBoatPool[i].transform.position=SpeedBoatPosition;
			SpeedBoatPool[i].SetActive(false);
		}
		for (int i=0; i<GameParameter.NO_OF_CAR_FALLING_OBSTACLE; i++) {
			CarFallingObstaclePool[i].transform.position=CarFallingPosition;
			CarFallingObstaclePool[i].SetActive(false);
		}
		
		IcelandWithAnacondaPool.transform.position = IceLandRightPosition;
		IcelandWithAnacondaPool.SetActive(false);
		
		IcelandWithCrocodilePool.transform.position = IceLandLeftPosition;
		IcelandWithCrocodilePool.SetActive(false);
		
		// lastObject is read right after this switch, so the first code of each sequence must
		// match one of these cases. The three sequences open with 10, 12 and 13.
		ObstacleType decidedObstacle = (ObstacleType)Convert.ToInt32(map[counter]);
		switch(decidedObstacle){
		case ObstacleType.BUCCANIOR:
			lastObject = BuccaniorShipPool[0];
			// The first obstacle is centred on START_POSITION. Update instead adds the collider
			// half-depth, so that the near edge sits on the line.
			lastObject.transform.position = new Vector3(BuccaniorShipPosition.x, BuccaniorShipPosition.y, START_POSITION);
			break;
		case ObstacleType.CAR_FALLING:
			lastObject = CarFallingObstaclePool[0];
			lastObject.transform.position = new Vector3(CarFallingPosition.x, CarFallingPosition.y, START_POSITION);
			break;
		case ObstacleType.ICE_LAND:
			lastObject = IceLandPool[0];
			lastObject.transform.position = new Vector3(IceLandLeftPosition.x, IceLandLeftPosition.y, START_POSITION);
			break;
		case ObstacleType.ICE_OBSTACLE:
			lastObject = IceObstaclePool[0];
			lastObject.transform.position = new Vector3(IceObstaclePosition.x, IceObstaclePosition.y, START_POSITION);
			break;
		case ObstacleType.ICE_TERANT:
			lastObject = IceTerrantPool[0];
			lastObject.transform.position = new Vector3(IceTerantPosition.x, IceTerantPosition.y, START_POSITION);
			break;
		case ObstacleType.ICE_TUNNEL:
			lastObject = IceTunnelPool[0];
			lastObject.transform.position = new Vector3(IceTunnelPosition.x, IceTunnelPosition.y, START_POSITION);
			break;
		case ObstacleType.ROCK_OBSTACLE:
			lastObject = RockObstaclePool[0];
			lastObject.transform.position = new Vector3(RockObstaclePosition.x, RockObstaclePosition.y, START_POSITION);
			break;
		case ObstacleType.SHARK:
			lastObject = SharkPool[0];
			lastObject.transform.position = new Vector3(SharkPosition.x, SharkPosition.y, START_POSITION);
			break;
		case ObstacleType.SPEEDBOAT:
			lastObject = SpeedBoatPool[0];
			lastObject.transform.position = new Vector3(SpeedBoatPosition.x, SpeedBoatPosition.y, START_POSITION);
			break;
		case ObstacleType.WHALE:
			lastObject = WhalePool[0];
			lastObject.transform.position = new Vector3(WhalePosition.x, WhalePosition.y, START_POSITION);
			break;
		}
		
		// Skips the code just placed, so Update begins with the second code of the sequence.
		counter++;
		lastObstaclePosition = lastObject.transform.position;
		lastObject.SetActive(true);
		ObstacleQueue.Enqueue(lastObject);
		// Read only after SetActive(true), because an inactive object's collider reports empty
		// bounds.
		lastObjGap = lastObject.collider.bounds.extents.z;
		
		// Update does nothing until this flag is set.
		StartGeneration();
		
		print ("Inside Begin " + isStartGenerationOfObstacle);
	}
	
	/// <summary>
	/// Gate checked by Update. StopGeneration pauses spawning without moving placed obstacles or
	/// changing counter, so StartGeneration resumes at the same code.
	/// </summary>
	bool isStartGenerationOfObstacle;
	public void StartGeneration ()
	{
		isStartGenerationOfObstacle = true;
	}
	public void StopGeneration ()
	{
		isStartGenerationOfObstacle = false;
	}
	
	
	/// <summary>
	/// Moves every active pooled obstacle MinBackPosition (5) units toward higher z, the spawn
	/// side, and leaves inactive ones parked. If lastObject's far edge sat at 88, it moves to 93,
	/// so a pending spawn waits until it is back below 90.
	/// </summary>
	public void Continue()
	{
		for(int i=0;i<GameParameter.NO_OF_ICE_TERRANT;i++)
		{
			if(IceTerrantPool[i] .activeInHierarchy)
			{
				IceTerrantPool[i].transform.position = new Vector3(IceTerrantPool[i].transform.position.x,IceTerrantPool[i].transform.position.y,IceTerrantPool[i].transform.position.z + MinBackPosition);
			}
		}
		
		for(int i=0;i<GameParameter.NO_OF_ROCK_OBSTACLE;i++)
		{
			if(RockObstaclePool[i].activeInHierarchy)
			{
				RockObstaclePool[i].transform.position = new Vector3(RockObstaclePool[i].transform.position.x,RockObstaclePool[i].transform.position.y,RockObstaclePool[i].transform.position.z + MinBackPosition);
			}
		}
		
		for(int i=0;i<GameParameter.NO_OF_ICELAND;i++) {
			if(IceLandPool[i] .activeInHierarchy)
			{
				IceLandPool[i].transform.position=new Vector3(IceLandPool[i].transform.position.x,IceLandPool[i].transform.position.y,IceLandPool[i].transform.position.z + MinBackPosition);
			}
		}
		
		for(int i=0;i<GameParameter.NO_OF_ICE_TUNNEL;i++) {
			if(IceTunnelPool[i].activeInHierarchy)
			{
				IceTunnelPool[i].transform.position=new Vector3(IceTunnelPool[i].transform.position.x,IceTunnelPool[i].transform.position.y,IceTunnelPool[i].transform.position.z + MinBackPosition);
			}
		}
		for(int i=0;i<GameParameter.NO_OF_ICE_OBSTACLE;i++) {
			if(IceObstaclePool[i].activeInHierarchy)
			{
				IceObstaclePool[i].transform.position=new Vector3(IceObstaclePool[i].transform.position.x,IceObstaclePool[i].transform.position.y,IceObstaclePool[i].transform.position.z + MinBackPosition);
			}
		}
		for (int i=0; i<GameParameter.NO_OF_SHARK; i++) {
			if(SharkPool[i].activeInHierarchy)
			{
				SharkPool[i].transform.position=new Vector3(SharkPool[i] .transform.position.x,SharkPool[i].transform.position.y,SharkPool[i].transform.position.z + MinBackPosition);
			}
		}
		for (int i=0; i<GameParameter.NO_OF_WHALE; i++) {
			if(WhalePool[i].activeInHierarchy)
			{
				WhalePool[i].transform.position=new Vector3(WhalePool[i].transform.position.x,WhalePool[i] .transform.position.y,WhalePool[i].transform.position.z + MinBackPosition);
			}
		}
		
		for (int i=0; i<GameParameter.NO_OF_TERNADO; i++) {
			if(TernadoPool[i].activeInHierarchy)
			{
				TernadoPool[i].transform.position=new Vector3(TernadoPool[i].transform.position.x,TernadoPool[i].transform.position.y,TernadoPool[i].transform.position.z + MinBackPosition);
			}
		}
		
		for (int i=0; i<GameParameter.NO_OF_BUCCANIOR_SHIPS; i++) {
			if(BuccaniorShipPool[i].activeInHierarchy)
			{
				BuccaniorShipPool[i].transform.position=new Vector3(BuccaniorShipPool[i] .transform.position.x,BuccaniorShipPool[i].transform.position.y,BuccaniorShipPool[i].transform.position.z + MinBackPosition);
				print ("BuccaniorShipBack");
			}
		}
		for (int i=0; i<GameParameter.NO_OF_SPEED_BOAT; i++) {
			if(SpeedBoatPool[i].activeInHierarchy)
			{
				SpeedBoatPool[i].transform.position=new Vector3(SpeedBoatPool[i].transform.position.x,SpeedBoatPool[i].transform.position.y,SpeedBoatPool[i].transform.position.z + MinBackPosition);
			}
		}
		for (int i=0; i<GameParameter.NO_OF_CAR_FALLING_OBSTACLE; i++) {
			if(CarFallingObstaclePool[i].activeInHierarchy)
			{
				CarFallingObstaclePool[i].transform.position=new Vector3(CarFallingObstaclePool[i].transform.position.x,CarFallingObstaclePool[i].transform.position.y,CarFallingObstaclePool[i].transform.position.z + MinBackPosition);
			}
		}
		
		if(IcelandWithAnacondaPool.activeInHierarchy)
		{
			IcelandWithAnacondaPool.transform.position = new Vector3(IcelandWithAnacondaPool.transform.position.x,IcelandWithAnacondaPool.transform.position.y,IcelandWithAnacondaPool.transform.position.z + MinBackPosition);
		}
		
		if(IcelandWithCrocodilePool.activeInHierarchy)
		{
			IcelandWithCrocodilePool.transform.position = new Vector3(IcelandWithCrocodilePool.transform.position.x,IcelandWithCrocodilePool.transform.position.y,IcelandWithCrocodilePool.transform.position.z + MinBackPosition);
		}
	}
	
	/// <summary>
	/// Each pool pairs with an index that Update sets to the first inactive slot it finds. The
	/// index only matters right after that search.
	/// </summary>
	GameObject[] IceFloorPool;
	int nextIceFloor;
	
	GameObject[]	IceTerrantPool;
	int nextIceTerrane;
	
	GameObject[] IceWallPool;
	int nextIceWall;
	
	GameObject[] RockObstaclePool;
	int nextRockObstacle;
	
	GameObject[] RockPool;
	int nextRock;
	
	GameObject[] IceLandPool;
	int nextIceLand;
	
	GameObject[] TernadoPool;
	int nextTernado;
	
	GameObject[] GapPool;
	int nextGap;
	
	GameObject[]IceObstaclePool;
	int nextIceObstacle;
	
	GameObject[] IceTunnelPool;
	int nextIceTunnel;
	
	GameObject[] SharkPool;
	int nextShark;
	GameObject[] WhalePool;
	int nextWhale;
	
	GameObject[] BuccaniorShipPool;
	int nextBuccaniorShip;
	
	GameObject[] SpeedBoatPool;
	int nextSpeedBoat;
	
	GameObject[] CarFallingObstaclePool;
	int nextCarFalling;
	
	GameObject IcelandWithAnacondaPool, IcelandWithCrocodilePool;
	
	
	/// <summary>
	/// Index in map of the next code to handle. It advances only when that code has been consumed.
	/// </summary>
	int counter=0;
	
	bool start;
	Vector3 lastObstaclePosition;
	/// <summary>
	/// The most recently placed obstacle. Its far edge decides when Update places the next one.
	/// </summary>
	GameObject lastObject;

	
	int[]indexOfIceFloor;
	int[]indexOfRock;
	float currentWidth;
	
	/// <summary>
	/// The distance Continue adds to each active obstacle's z.
	/// </summary>
	private float MinBackPosition = 5f;
	
	/// <summary>
	/// z of the spawn line. New obstacles get their near edge here, and the next one is due once
	/// the last one's far edge passes below it.
	/// </summary>
	public float START_POSITION=90.0f;
	public float SPEED = -5.0f, DELTA_SPEED = -2.0f;
	
	
	/// <summary>
	/// Set once the spawn line is clear and a code is due; cleared when that code is consumed.
	/// </summary>
	bool isCreate;
	/// <summary>
	/// While set, no code is read; it covers pauses and full-pool retries.
	/// </summary>
	bool isWait = false;
	/// <summary>
	/// Tells Update to compare the elapsed time since oldTime against waitTime.
	/// </summary>
	bool startTimer = false;
	int decision;
	int decisionRockPlace;
	float lastObjGap;
	
	bool isNextRockWallAvailabel = false;
	// Update is called once per frame
	void Update () {
		GameObject obj = null;
		
		if(lastObject!=null) {
			lastObstaclePosition=lastObject.transform.position;
		}
		
		if(isStartGenerationOfObstacle) {
			if(!isCreate) {
				// extents.z is half the depth, so this is the far edge for a centred pivot. An
				// obstacle 10 deep placed at z = 95 (90 + 5) sets isCreate once its z falls below
				// 85.
				if(lastObject.transform.collider.bounds.extents.z + lastObject.transform.position.z <START_POSITION) {
					isCreate=true;
				}
			}
			if(isCreate && !isWait) {
				// A code with no case below leaves isCreate true and counter unchanged, so it is
				// read again on the next frame. Every code used in the sequences has a case.
				ObstacleType decidedObstacle = (ObstacleType)Convert.ToInt32(map[counter]);
				
				switch(decidedObstacle) {
				// A pause. It consumes the code and blocks the next read for 0.5 s through the
				// timer at the end of Update.
				case ObstacleType.GAP:
					startTimer = true;
					oldTime=Time.time;
					isWait = true;
					waitTime = 0.5f;	
					isCreate = false;
					break;
				case ObstacleType.ICE_TUNNEL:
					
					// Pattern used by every pooled case: assume the pool is full, then clear
					// isWait at the first inactive slot. If no slot is free, isCreate stays set
					// and the retry timer starts, so the same code is tried again after waitTime.
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_ICE_TUNNEL; i++) {
						if (!IceTunnelPool[i].activeInHierarchy) {
							nextIceTunnel = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						
						obj = IceTunnelPool[nextIceTunnel];
						obj.SetActive (true);
						// Activated before bounds are read, because an inactive collider reports
						// empty bounds. Adding the half-depth puts the near edge on the spawn
						// line: a half-depth of 6 with START_POSITION 90 gives z = 96.
						obj.transform.position = new Vector3(IceTunnelPosition.x, IceTunnelPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						obj.SetActive (true);
						lastObject = obj;
						lastObjGap = lastObject.collider.bounds.extents.z;
						isCreate = false;
						
						ObstacleQueue.Enqueue(lastObject);
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.ICE_LAND:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_ICELAND; i++) {
						if (!IceLandPool[i].activeInHierarchy) {
							nextIceLand = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						// decision is set to 1 just before this check, so ice lands are placed at
						// IceLandRightPosition.
						decision = 1;
						if (decision == 0) {
							obj = IceLandPool[nextIceLand];
							obj.SetActive(true);
							obj.transform.position = new Vector3(IceLandLeftPosition.x, IceLandLeftPosition.y, START_POSITION+obj.collider.bounds.extents.z);
						}
						else if(decision == 1){
							obj =IceLandPool[nextIceLand];
							obj.SetActive(true);
							obj.transform.position = new Vector3(IceLandRightPosition.x, IceLandRightPosition.y, START_POSITION+obj.collider.bounds.extents.z);
						}
						else {
							obj = IceLandPool[nextIceLand];
							obj.SetActive (true);
							obj.transform.position = new Vector3 (IceLandLeftPosition.x, IceLandLeftPosition.y, START_POSITION + obj.collider.bounds.extents.z);
							isWait = true;
							for (int i=0; i<GameParameter.NO_OF_ICELAND; i++) {
								if (!IceLandPool[i].activeInHierarchy) {
									nextIceLand = i;
									isWait = false;
									break;
								}
							}
							if (!isWait) {
								obj = IceLandPool[nextIceLand];
								obj.SetActive (true);
								obj.transform.position = new Vector3 (IceLandRightPosition.x, IceLandRightPosition.y, START_POSITION + obj.collider.bounds.extents.z);
							}
							isWait = false;
						}
						
						lastObject = obj;
						ObstacleQueue.Enqueue(lastObject);
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.ICE_LAND_WITH_ANACONDA:
					isWait = true;
					// The single object is free only while inactive.
					if(!IcelandWithAnacondaPool.activeInHierarchy) {
						isWait = false;
					}
					
					if (isCreate && !isWait) {
						IcelandWithAnacondaPool.SetActive(true);
						// The anaconda variant goes on the right and the crocodile variant, below,
						// on the left.
						IcelandWithAnacondaPool.transform.position = new Vector3(IceLandRightPosition.x, IceLandRightPosition.y, START_POSITION+IcelandWithAnacondaPool.collider.bounds.extents.z);
						lastObject = IcelandWithAnacondaPool;
						ObstacleQueue.Enqueue(lastObject);
						lastObjGap=lastObject.collider.bounds.extents.z;
						
						isCreate = false;
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.ICE_LAND_WITH_CROCODILE:
					isWait = true;
					if(!IcelandWithCrocodilePool.activeInHierarchy) {
						isWait = false;
					}
					
					if (isCreate && !isWait) {
						IcelandWithCrocodilePool.SetActive(true);
						IcelandWithCrocodilePool.transform.position = new Vector3(IceLandLeftPosition.x, IceLandLeftPosition.y, START_POSITION+IcelandWithCrocodilePool.collider.bounds.extents.z);
						lastObject = IcelandWithCrocodilePool;
						ObstacleQueue.Enqueue(lastObject);
						lastObjGap=lastObject.collider.bounds.extents.z;
						
						isCreate = false;
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.WHALE:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_WHALE; i++) {
						if (!WhalePool[i].activeInHierarchy) {
							nextWhale = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						
						
						obj = WhalePool[nextWhale];
						obj.SetActive (true);
						obj.transform.position = new Vector3(WhalePosition.x, WhalePosition.y, START_POSITION + obj.collider.bounds.extents.z);
						lastObject = obj;
						isCreate = false;
						
						print ("check point 3");
						ObstacleQueue.Enqueue(lastObject);
					}
					else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.ICE_TERANT:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_ICE_TERRANT; i++) {
						if (!IceTerrantPool[i].activeInHierarchy) {
							nextIceTerrane = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = IceTerrantPool[nextIceTerrane];
						obj.SetActive (true);
						obj.transform.position = new Vector3(IceTerantPosition.x, IceTerantPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						
						ObstacleQueue.Enqueue(lastObject);
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.HELL_STONE:
					// Starts a 10 s hellstone environment and holds further codes for the same 10
					// s, so no obstacle is placed during it.
					EnvironmentManager.Instance.SetEnvironment (EnvironmentManager.EnvironmentType.HELLSTONE_RAIN, 10f);
					
					waitTime = 10f;
					startTimer=true;
					oldTime=Time.time;
					isWait = true;
					isCreate = false;
					break;
				case ObstacleType.ICE_OBSTACLE:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_ICE_OBSTACLE; i++) {
						if (!IceObstaclePool[i].activeInHierarchy) {
							nextIceObstacle = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = IceObstaclePool[nextIceObstacle];
						obj.SetActive (true);
						obj.transform.position = new Vector3(IceObstaclePosition.x, IceObstaclePosition.y, START_POSITION + obj.collider.bounds.extents.z);
						
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						
						ObstacleQueue.Enqueue(lastObject);
						
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.ROCK_OBSTACLE:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_ROCK_OBSTACLE; i++) {
						if (!RockObstaclePool[i].activeInHierarchy) {
							nextRockObstacle = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = RockObstaclePool[nextRockObstacle];
						obj.SetActive (true);
						obj.transform.position = new Vector3(RockObstaclePosition.x, RockObstaclePosition.y, START_POSITION + obj.collider.bounds.extents.z);
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						ObstacleQueue.Enqueue(lastObject);
					}
					else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.SHARK:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_SHARK; i++) {
						if (!SharkPool[i].activeInHierarchy) {
							nextShark = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = SharkPool[nextShark];
						obj.SetActive (true);
						obj.transform.position = new Vector3(SharkPosition.x, SharkPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						
						lastObject = obj;
						isCreate = false;
						
						ObstacleQueue.Enqueue(lastObject);
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.TERNADO:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_TERNADO; i++) {
						
						if (!TernadoPool[i].activeInHierarchy) {
							nextTernado = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						
						
						// Random.Range(0, 2) returns 0 or 1, so the tornado appears on the left or
						// the right with equal chance.
						decision = UnityEngine.Random.Range(0, 2);
						
						if (decision == 0) {
							
							obj = TernadoPool[nextTernado];
							obj.SetActive (true);
							obj.transform.position = new Vector3(TernadoLeftPosition.x, TernadoLeftPosition.y, START_POSITION + obj.collider.bounds.extents.z);
							print(nextTernado+"      "+obj.collider.bounds.extents.z+"          "+obj.transform.position);
						}
						else{
							
							obj = TernadoPool[nextTernado];
							obj.SetActive (true);
							obj.transform.position = new Vector3(TernadoRightPosition.x, TernadoRightPosition.y, START_POSITION + obj.collider.bounds.extents.z);
							print(nextTernado+"      "+obj.collider.bounds.extents.z+"          "+obj.transform.position);
						}
						
						
						lastObject = obj;
						isCreate = false;
						ObstacleQueue.Enqueue(lastObject);
						
					}
					else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.BUCCANIOR:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_BUCCANIOR_SHIPS; i++) {
						if (!BuccaniorShipPool[i].activeInHierarchy) {
							nextBuccaniorShip = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = BuccaniorShipPool[nextBuccaniorShip];
						obj.SetActive (true);
						obj.transform.position = new Vector3(BuccaniorShipPosition.x, BuccaniorShipPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						ObstacleQueue.Enqueue(lastObject);
					}
					else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.SPEEDBOAT:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_SPEED_BOAT; i++) {
						if (!SpeedBoatPool[i].activeInHierarchy) {
							nextSpeedBoat = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = SpeedBoatPool[nextSpeedBoat];
						obj.SetActive (true);
						obj.transform.position = new Vector3(SpeedBoatPosition.x, SpeedBoatPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						ObstacleQueue.Enqueue(lastObject);
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.CAR_FALLING:
					isWait = true;
					for (int i=0; i<GameParameter.NO_OF_CAR_FALLING_OBSTACLE; i++) {
						if (!CarFallingObstaclePool[i].activeInHierarchy) {
							nextCarFalling = i;
							isWait = false;
							break;
						}
					}
					
					if (isCreate && !isWait) {
						obj = CarFallingObstaclePool[nextCarFalling];
						obj.SetActive (true);
						obj.transform.position = new Vector3(CarFallingPosition.x, CarFallingPosition.y, START_POSITION + obj.collider.bounds.extents.z);
						
						lastObject = obj;
						lastObjGap=lastObject.collider.bounds.extents.z;
						isCreate = false;
						ObstacleQueue.Enqueue(lastObject);
					}else{
						startTimer=true;
						oldTime=Time.time;
					}
					break;
				case ObstacleType.RAIN:
					
					// Unlike HELL_STONE, rain and snowfall start no wait. The spawn line is still
					// clear, so the next code is read on the next frame while the 10 s effect
					// runs.
					EnvironmentManager.Instance.SetEnvironment (EnvironmentManager.EnvironmentType.RAIN, 10f);
					isCreate = false;
					
					break;
				case ObstacleType.SNOWFALL:
					
					EnvironmentManager.Instance.SetEnvironment (EnvironmentManager.EnvironmentType.SNOW_FALL, 10f);
					isCreate = false;
					break;
				}
				// A code counts as consumed when its case cleared isCreate. A full-pool case
				// leaves isCreate set, so the same index is retried.
				if(!isCreate) {
					counter++;
				}
				// After the last code, a new random sequence is chosen (possibly the same one) and
				// reading restarts at its first code.
				if(counter>=map.Length){
					counter = 0;
					map = ObstacelMap[UnityEngine.Random.Range(0, ObstacelMap.Length )].Split( "*".ToCharArray() );
					
				}
			}
			
			// Ends a wait once waitTime seconds have passed since oldTime, and restores waitTime
			// so a 0.5 s or 10 s value does not carry over. A GAP read at Time.time 12.0 unblocks
			// on the first frame after 12.5. Because this sits inside the generation check, a wait
			// does not end while generation is stopped. Time keeps running, though, so the wait
			// can end on the first frame after StartGeneration.
			if(startTimer && Mathf.Abs(Time.time-oldTime) > waitTime)
			{
				isWait = false;
				startTimer = false;
				waitTime = TimeIntervar;
			}
		}
	}
}
