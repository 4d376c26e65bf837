/*
 * Models regenerating play energy as seconds accumulated toward a full refill. It keeps that as a
 * 0–1 fraction in static state, which static accessors expose through one persistent instance, so
 * they need its Start to have run. Update adds frame time; pause and quit save the fraction and
 * close time, and resume adds the wall-clock time spent away. Each use or set call recomputes
 * seconds and fraction together and saves the fraction.
 */
using UnityEngine;
using System;

public class EnergyManager : MonoBehaviour {
	private float secondsPlayed=0;
	public float maxSecToRefillEnergy=600;
	public float maxEnergy = 100; //Max energy for a user [in units]
	public float energyPerLevel = 10; //energy needed to play one level [in units]

	private static EnergyManager instance;

	private static float energyValue; //percentage
	private static float fuelValuePreviousSession;
	public static Action<float> onEnergyUpdate;

	void Awake(){
		print ("Hook for android");
		OnApplicationPause (false);
	}
	// Use this for initialization
	void Start () {
		if(instance != null) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		secondsPlayed += Time.deltaTime;
		if(secondsPlayed>maxSecToRefillEnergy)
			secondsPlayed = maxSecToRefillEnergy;
		energyValue = secondsPlayed / maxSecToRefillEnergy;

	}

	//Save energy on application pause, restore on app resume
	void OnApplicationPause(bool pauseStatus)
	{
				if (pauseStatus) {
					//App is quitting
					PreferenceManager.setGameCloseTime ();
					PreferenceManager.setEnergyValue (energyValue);
					
			
						} else {
								//App resumed
								print ("OnApplicationResume");
								fuelValuePreviousSession = PreferenceManager.getEnergyValue ();
								// Example: with maxSecToRefillEnergy 600, a saved fraction of 0.5
								// gives 300 s. Being away 400 s brings it to 700, which is clamped
								// to 600, so energy resumes full.
								secondsPlayed = maxSecToRefillEnergy * fuelValuePreviousSession;
								DateTime prevTime = PreferenceManager.getGameCloseTime ();
								if (prevTime != DateTime.MinValue) {
										secondsPlayed += (float)(System.DateTime.Now-prevTime).TotalSeconds;
						
								}
								if (secondsPlayed > maxSecToRefillEnergy)
										secondsPlayed = maxSecToRefillEnergy;
								energyValue = secondsPlayed / maxSecToRefillEnergy;

						} 
	}


	private void FillEnergyLocal()
	{
		secondsPlayed = maxSecToRefillEnergy;
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		//Synch data
		PreferenceManager.setEnergyValue (energyValue);
	}

	public static void FillEnergy()
	{
		instance.FillEnergyLocal ();

	}

	public static void SetEnergyValues(float curE, float maxE,float timeToFillOne)
	{
		instance.SetEnergyLocal(curE,maxE,timeToFillOne);
	}
	public static void SetEnergyValues(float curE)
	{
		instance.SetEnergyLocal(curE);
	}

	private void UseEnergyLocal()
	{
		// With the defaults 10/100, each level costs 0.1 of the fraction; a fraction of 0.05 would
		// go negative and is clamped to 0.
		energyValue -= energyPerLevel/maxEnergy;
		if (energyValue < 0)
			energyValue = 0;
		secondsPlayed = maxSecToRefillEnergy * energyValue;
		//Synch data
		PreferenceManager.setEnergyValue (energyValue);
	}

	private void SetEnergyLocal(float curE,float maxE, float timeToFillOne)
	{
		// Example: curE 5, maxE 100 and timeToFillOne 6 give 30 s of a 600 s refill, a fraction of
		// 0.05.
		secondsPlayed = curE * timeToFillOne;
		
		maxEnergy = maxE;
		maxSecToRefillEnergy = maxE * timeToFillOne;
		
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		//Synch data
		PreferenceManager.setEnergyValue (energyValue);
	}
	//CurE is in units
	private void SetEnergyLocal(float curE)
	{
		// Seconds per unit are maxSecToRefillEnergy / maxEnergy. With 600 and 100 that is 6, so
		// curE 50 gives 300 s and a fraction of 0.5.
		secondsPlayed =  curE * (maxSecToRefillEnergy/maxEnergy);
		
		energyValue = secondsPlayed / maxSecToRefillEnergy;
		//Synch data
		PreferenceManager.setEnergyValue (energyValue);
	}

	public static void UseEnergy()
	{
		instance.UseEnergyLocal ();

	}

	public static float EnergyValue{
		get{
			return energyValue * instance.maxEnergy;
		}
		
	}

	public static float TimeTillNextEnergy{
		get{
			// Fractional part of the units is the progress into the current unit; the result is
			// the seconds left until it fills.
			float unitProgress = energyValue*EnergyValueMax;
			unitProgress -= (int)unitProgress;
			// Example: a fraction of 0.355 of 100 gives 35.5 units, a progress of 0.5 and 6 s per
			// unit, so 3 s remain.
			return (instance.maxSecToRefillEnergy / EnergyValueMax)*(1-unitProgress);
		}
	}

	public static float EnergyValueMax{
		get{
			return instance.maxEnergy;
		}
	}
	
	public static float EnergyPercentage{
		get{
			return energyValue;
		}
	}

	public static float RemainingSeconds
	{
		get{
			return (1-energyValue)*instance.maxSecToRefillEnergy;
		}
	}

	public static bool HasEnoughEnergyToPlay()
	{
		// Strictly more than one level's cost is required; exactly energyPerLevel units returns
		// false.
		return (EnergyValue > instance.energyPerLevel);
	}

	public static bool isInitalized() 
	{
		return !(instance == null);
	}


	void OnApplicationQuit()
	{
		PreferenceManager.setGameCloseTime ();
		PreferenceManager.setEnergyValue (energyValue);
		// The seconds remaining until a full refill are passed in milliseconds to the handler
		// found by the FuelServiceManager tag.
		if (PreferenceManager.getNotificationStatus())
			GameObject.FindGameObjectWithTag ("FuelServiceManager").GetComponent<FuelPushServiceHandler> ().AppExit ((int)(RemainingSeconds * 1000)) ;
	}
}
