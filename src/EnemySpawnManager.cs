using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives enemy spawning for the current level. Survival stops spawning once g_enemyUnitsRemaining
/// reaches zero; PointAtoB keeps spawning until gameplayOver is set.
/// </summary>
public class EnemySpawnManager : MonoBehaviour {

	public LevelPositionData[] SADlevelPositionData;
	public LevelPositionData[] PABlevelPositionData;

	public float levelCompleteOrBossShowDelay;
	public EnemySoldierScript simpleSoldierPrefab;
	public EnemyCommandoScript commandoPrefab;
	public EnemyHUMVScript humVPrefab;
	public EnemyTankScript tankPrefab;
	public EnemyCopterScript helicopterPrefab;
	public GameObject LevelCompleteFailPrefab;

	LevelManager levelManagerScript;

	List<GameObject> soldierStartSpawnPointList;
	List<GameObject> tankStartSpawnPointList;
	List<GameObject> copterStartSpawnPointList;

	List<GameObject> soldierExitSpawnPointList;
	List<GameObject> tankExitSpawnPointList;
	List<GameObject> copterExitSpawnPointList;

	float mStartSpawnDelay = 3.0f;
	float spawnTimer = 1f; //default value to avoid error

	public LevelData lvlData; //used only for testing
	public HudScript hud;

	SADLevelManager sadLvlManager;

	public PlayerScript player;

	public static event Action OnLevelCompleted;

	int spc; //used to alternate between left and right start spawn point for the soldier
	int tpc; //used to alternate between left and right start spawn point for the tank
	int cpc; //used to alternate between left and right start spawn point for the copter

	int espc; //used to alternate between left and right exit spawn point for the soldier
	int etpc; //used to alternate between left and right exit spawn point for the tank
	int ecpc; //used to alternate between left and right exit spawn point for the copter

	#region Handle Events

	void OnEnable(){
		EnemyScript.OnEnemyExit += enemyExitPAB;
		EnemyScript.OnEnemyKilled += enemyKilled;
		FiringRangeDummy.OnDummyHit += onDummyHit;
	}

	void OnDisable(){
		EnemyScript.OnEnemyExit -= enemyExitPAB;
		EnemyScript.OnEnemyKilled -= enemyKilled;
		FiringRangeDummy.OnDummyHit -= onDummyHit;
	}

	/// <summary>
	/// Once gameplayOver is set, further escapes are ignored entirely.
	/// </summary>
	void enemyExitPAB(){//used for point A to B mission only
		if( !LMC.gameplayOver ){
			LMC.g_enemiesEscaped++;
			// The escape is counted before this check, so the tally stays accurate after the
			// player dies, but the fail and HUD update are skipped.
			if(player.isPlayerDead()) return;
			if(LMC.g_enemiesEscaped >= LMC.currentLevelData.PABEscapeCount){
				// The fail goes through the player's own damage path rather than through
				// OnLevelCompleted.
				player.setDamage(999999f);
				LMC.gameplayOver = true;
			}
			hud.updateHUD();
		}
	}
	
	/// <summary>
	/// Several kills can arrive after the counter hits zero; the gameplayOver flag keeps
	/// showLevelComplete scheduled only once.
	/// </summary>
	void enemyKilled(){ //to show win after all the enemies are killed call showLevelComplete after a delay
		int enemiesKilled = getLevelManager().getTotalEnemies() - LMC.g_enemyUnitsRemaining;
		if( !LMC.gameplayOver && LMC.g_enemyUnitsRemaining <= 0 ){
			// Invoked by name, so renaming showLevelComplete breaks this without a compile error.
			Invoke("showLevelComplete",levelCompleteOrBossShowDelay);
			LMC.gameplayOver = true;
		}
	}

	/// <summary>
	/// Dummy hits go through the same completion check as real kills.
	/// </summary>
	void onDummyHit(){
		enemyKilled();
	}

	#endregion

	void Awake(){
		// Must run before SADLevelManager is built, since that reads currentLevelData.
		if(LMC.isTestMode)  LMC.currentLevelData = lvlData; //used to test invidual scene without going to the main menu
		sadLvlManager = new SADLevelManager (LMC.currentLevelData);
		levelManagerScript = sadLvlManager;
		LMC.g_enemyUnitsRemaining = sadLvlManager.getTotalEnemies();
		// Spreads spawns over the level time, e.g. 120 s over 40 enemies gives one spawn every 3
		// s. With zero enemies, float division gives infinity, not an exception.
		spawnTimer = LMC.currentLevelData.levelTime / sadLvlManager.getTotalEnemies();
		createPools ();
		switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.Survival:
				saveSpawnPoints(LMC.currentLevelData.SADLevelPosition);
				break;
			case LevelData.MissionType.PointAtoB:
				saveSpawnPoints(LMC.currentLevelData.PABLevelPosition);
				break;
		}
	}

	void createPools(){
		simpleSoldierPrefab.CreatePool();
		commandoPrefab.CreatePool();
		humVPrefab.CreatePool();
		tankPrefab.CreatePool();
		helicopterPrefab.CreatePool();
	}

	//main spawn logic for the enemy starts here
	public void startSpawning(){
		switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.Survival:
				StartCoroutine("SADSpawnRoutine");
				break;
			case LevelData.MissionType.PointAtoB:
				StartCoroutine("PointAtoBpawnRoutine");
				break;
		}
	}

	IEnumerator spawnRoutine(){
		yield return new WaitForSeconds(mStartSpawnDelay);//all the levels have a delay for start
		while( LMC.g_enemyUnitsRemaining > 0 ) {
			if(!Methods.isPaused()){
				spawnEnemy( levelManagerScript.generateEnemySpawnId() );
				// Gives an interval of roughly 3.0 to 5.5 s between spawns.
				spawnTimer = Methods.getRandomNumber(300,550) / 100f;
			}
			yield return new WaitForSeconds(spawnTimer);
		}
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		// The last kill has already scheduled showLevelComplete and set gameplayOver.
		if(OnLevelCompleted != null && !LMC.gameplayOver) OnLevelCompleted();
	}

	void showLevelComplete(){
		if (OnLevelCompleted != null)
						OnLevelCompleted ();
	}
	
	//use this routine for spawn the enemy in survival mission
	IEnumerator SADSpawnRoutine(){
		yield return new WaitForSeconds( LMC.currentLevelData.startDelay ); //SAD has level start delay
		while( LMC.g_enemyUnitsRemaining > 0 ) {
			// A paused tick spawns nothing but still waits a full interval.
			if(!Methods.isPaused())
				spawnEnemy( sadLvlManager.generateSADEnemyId() );
			yield return new WaitForSeconds(spawnTimer);
		}
		yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
		// The last kill has already scheduled showLevelComplete and set gameplayOver.
		if(OnLevelCompleted != null && !LMC.gameplayOver) OnLevelCompleted();
	}

	IEnumerator PointAtoBpawnRoutine(){
		yield return new WaitForSeconds( LMC.currentLevelData.startDelay );//PAB has level start delay
		while( true ) {  //infinite as it has no win condition
			// Caps live PAB units at 12. This routine only raises the counter, so unless it is
			// lowered elsewhere, spawning stops for good after 12 units.
			if(!Methods.isPaused() && !LMC.gameplayOver && LMC.totalEnemyUnitsInScene < 12){
				spawnEnemy( sadLvlManager.generatePABEnemyId() );
				LMC.totalEnemyUnitsInScene++;
			}
			yield return new WaitForSeconds(spawnTimer);
		}
	}

	void spawnEnemy(int pEnemyType){
		switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.Survival:
				spawnEnemySAD (pEnemyType);
				break;
			case LevelData.MissionType.PointAtoB:
				spawnEnemyPAB (pEnemyType);
				break;
		}
	}

	////////// SPAWN LOGIC FOR ENEMIES STARTS HERE ///////////////
	
	void spawnEnemySAD( int pEnemyType ){
		// NO_ENEMY means nothing to spawn this tick; the interval is still consumed.
		if( pEnemyType == LevelManager.NO_ENEMY )
			return;

		switch (pEnemyType + 1) {  //adding 1 as the enemy type is a zero base index
			// Type -1 is a squad. Each member is sent back through spawnEnemy and stops once
			// totalSpawn passes the level total.
			case 0:
				int[] soldiers = levelManagerScript.getEnemySquad ();
				for (int i = 0; i < soldiers.Length; i++) {
					if (Constants.totalSpawn > levelManagerScript.getCurrentLevelTotalEnemies ())
							return;
					spawnEnemy (soldiers [i]);
				}
				break;
			case 1:
				EnemySoldierScript simpleSoldier = simpleSoldierPrefab.Spawn( getSoldierStartFixedSpawnPoint() );
				simpleSoldier.playStepSound();
				// The getEnemyData index equals the enemy type: 0 soldier, 1 commando, 2 humvee, 3
				// copter, 4 tank.
				simpleSoldier.onSoldierSpawnSAD( sadLvlManager.getEnemyData( 0 ) );
				break;
			case 2:
				EnemyCommandoScript commando = commandoPrefab.Spawn( getSoldierStartFixedSpawnPoint() );
				commando.onRocketSpawnSAD( sadLvlManager.getEnemyData( 1 ));
				break;
			case 3:
				EnemyHUMVScript humv = humVPrefab.Spawn( getTankStartFixedSpawnPoint());
				humv.onHUMVSpawnSAD( sadLvlManager.getEnemyData( 2 ) );
				break;
			case 4:
				EnemyCopterScript copter = helicopterPrefab.Spawn( getCopterStartFixedSpawnPoint());
				copter.onCopterSpawnSAD( sadLvlManager.getEnemyData( 3 ) );
				break;
			case 5:
				EnemyTankScript tank = tankPrefab.Spawn( getTankStartFixedSpawnPoint() );
				tank.onTankSpawnSAD( sadLvlManager.getEnemyData( 4 ) );
				break;
		}
	}

	void spawnEnemyPAB( int pEnemyType ){
		if( pEnemyType == LevelManager.NO_ENEMY )
			return;
		
		// PAB has no squad case, so type -1 spawns nothing here.
		switch (pEnemyType + 1) {  //adding 1 as the enemy type is a zero base index
			case 1:
				EnemySoldierScript simpleSoldier = simpleSoldierPrefab.Spawn( getSoldierStartFixedSpawnPoint() );
				simpleSoldier.playStepSound();
				simpleSoldier.onSoldierSpawnPAB( sadLvlManager.getEnemyData( 0 ), getSoldierExitFixedSpawnPoint() );
				break;
			case 2:
				EnemyCommandoScript commando = commandoPrefab.Spawn( getSoldierStartFixedSpawnPoint() );
				commando.onRocketSpawnPAB( sadLvlManager.getEnemyData( 1 ), getSoldierExitFixedSpawnPoint() );
				break;
			case 3:
				EnemyHUMVScript humv = humVPrefab.Spawn( getTankStartFixedSpawnPoint());
				humv.onHUMVSpawnPAB( sadLvlManager.getEnemyData( 2 ), getTankExitFixedSpawnPoint() );
				break;
			case 4:
				EnemyCopterScript copter = helicopterPrefab.Spawn( getCopterStartFixedSpawnPoint());
				copter.onCopterSpawnPAB( sadLvlManager.getEnemyData( 3 ), getCopterExitFixedSpawnPoint() );
				break;
			case 5:
				EnemyTankScript tank = tankPrefab.Spawn( getTankStartFixedSpawnPoint() );
				tank.onTankSpawnPAB( sadLvlManager.getEnemyData( 4 ), getTankExitFixedSpawnPoint() );
				break;
		}
	}

	/// <summary>
	/// Round robin over the points. With 2 points this yields 0, 1, 0, 1. Soldiers and commandos
	/// share this counter, as humvees and tanks share the tank one. An empty list throws on the
	/// first call.
	/// </summary>
	Vector3 getSoldierStartFixedSpawnPoint(){
		if( spc == soldierStartSpawnPointList.Count )
			spc = 0;
		return soldierStartSpawnPointList[spc++].transform.position;
	}
	
	Vector3 getTankStartFixedSpawnPoint(){
		if( tpc == tankStartSpawnPointList.Count )
			tpc = 0;
		return tankStartSpawnPointList[tpc++].transform.position;
	}
	
	Vector3 getCopterStartFixedSpawnPoint(){
		if( cpc == copterStartSpawnPointList.Count )
			cpc = 0;
		return copterStartSpawnPointList[cpc++].transform.position;
	}

	//////// EXIT FIXED POINTS ///////////

	Transform getSoldierExitFixedSpawnPoint(){  //used for point A to B mission
		if( espc == soldierExitSpawnPointList.Count )
			espc = 0;
		return soldierExitSpawnPointList[espc++].transform;
	}

	Transform getTankExitFixedSpawnPoint(){  //used for point A to B mission
		if( etpc == tankExitSpawnPointList.Count )
			etpc = 0;
		return tankExitSpawnPointList[etpc++].transform;
	}
	
	Transform getCopterExitFixedSpawnPoint(){  //used for point A to B mission
		if( ecpc == copterExitSpawnPointList.Count )
			ecpc = 0;
		return copterExitSpawnPointList[ecpc++].transform;
	}

	/////////// SAVE START AND EXIT POINTS /////////////

	void saveSpawnPoints(int lvlPos){   //different type of mission have different spawn points so actions must take accordingly
		switch (LMC.currentLevelData.missionType) {
			case LevelData.MissionType.Survival:
				SADSavePoint (lvlPos);
				break;
			case LevelData.MissionType.PointAtoB:
				PABSavePoint (lvlPos);
				break;
		}
	}

	/// <summary>
	/// Every direct child becomes a point, in hierarchy order. Exit lists are left unset in
	/// Survival.
	/// </summary>
	void SADSavePoint(int lvlPos){
		soldierStartSpawnPointList = new List<GameObject>();
		foreach ( Transform child in SADlevelPositionData[lvlPos].SoldierSpawnPointParent.transform )
			soldierStartSpawnPointList.Add(child.gameObject);
		tankStartSpawnPointList = new List<GameObject>();
		foreach ( Transform child in SADlevelPositionData[lvlPos].TankSpawnPointParent.transform )
			tankStartSpawnPointList.Add(child.gameObject);
		copterStartSpawnPointList = new List<GameObject>();
		foreach ( Transform child in SADlevelPositionData[lvlPos].CopterSpawnPointParent.transform )
			copterStartSpawnPointList.Add(child.gameObject);
	}

	void PABSavePoint(int lvlPos){
		soldierStartSpawnPointList = new List<GameObject>();
		soldierExitSpawnPointList = new List<GameObject>();
		// Each parent needs children named exactly "Start" and "Exit", or .gameObject throws.
		GameObject startParent = PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.Find("Start").gameObject;
		GameObject exitParent = PABlevelPositionData[lvlPos].SoldierSpawnPointParent.transform.Find("Exit").gameObject;
		saveStartAndExitPoints (startParent, exitParent, soldierStartSpawnPointList, soldierExitSpawnPointList);

		//do the same for tank
		tankStartSpawnPointList = new List<GameObject>();
		tankExitSpawnPointList = new List<GameObject>();
		startParent = PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.Find("Start").gameObject;
		exitParent = PABlevelPositionData[lvlPos].TankSpawnPointParent.transform.Find("Exit").gameObject;
		saveStartAndExitPoints (startParent, exitParent, tankStartSpawnPointList, tankExitSpawnPointList);

		//do the same for copter
		copterStartSpawnPointList = new List<GameObject>();
		copterExitSpawnPointList = new List<GameObject>();
		startParent = PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.Find("Start").gameObject;
		exitParent = PABlevelPositionData[lvlPos].CopterSpawnPointParent.transform.Find("Exit").gameObject;
		saveStartAndExitPoints (startParent, exitParent, copterStartSpawnPointList, copterExitSpawnPointList);
	}

	/// <summary>
	/// The count comes from start. Children must be named s0..sN-1, and exit must hold matching
	/// e0..eN-1; any gap throws.
	/// </summary>
	void saveStartAndExitPoints( GameObject start, GameObject exit, List<GameObject> startList, List<GameObject> endList){
		for (int i=0; i < start.transform.childCount; i++) {
			startList.Add( start.transform.Find("s"+i).gameObject );
			endList.Add( exit.transform.Find("e"+i).gameObject );
		}
	}

	public SADLevelManager getLevelManager(){ return sadLvlManager; }
}
