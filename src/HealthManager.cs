/*
 * Keeps one persistent health meter that refills with play time: healthValue is secondsPlayed
 * divided by maxSecToRefillHealth, recomputed each frame. Static members forward to the instance
 * set in Start, and setters and deductions convert between health points and seconds by the same
 * ratio.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour
{
	
	private static HealthManager instance;
	private static float healthValue;
	private static float healthValuePreviousSession;
	
	private float secondsPlayed;
	private bool isReady = false;
	//100 minute
	public float maxSecToRefillHealth = 6000f;	
	public float maxHealth = 100f;	
	private bool waitingForSync=true;
	
	
	public static float HealthValue
	{
		get
		{
			
			return healthValue*instance.maxHealth;
		}
	}
	
	public static float HealthValueMax
	{
		get
		{
			
			return instance.maxHealth;
		}
	}

	
	public static float HealthPercentage
	{
		get
		{
			
			return healthValue;
		}
	}
	
	public static float RemainingSeconds
	{
		get
		{
			
			// Seconds still needed to reach full; with the defaults, a fraction of 0.25 leaves
			// 0.75*6000 = 4500.
			return (1f-healthValue)*instance.maxSecToRefillHealth;
		}
	}
	
	void Awake ()
	{
		if(Application.platform == RuntimePlatform.Android)
			print("Hook for android");
		
	}

	
	// instance initialisation
	
	void Start ()
	{
		// A later duplicate destroys itself, so the first instance survives scene loads.
		if (instance != null) {
			Destroy (this.gameObject);
			return;
		}
		instance = this;
			
	
		DontDestroyOnLoad(this.gameObject);
		
	}
	

	void Update ()
	{
		secondsPlayed += Time.deltaTime;
	
		if (secondsPlayed >=maxSecToRefillHealth)
		{
			secondsPlayed = maxSecToRefillHealth;
			if(waitingForSync)
			{
				if(isReady)
				{
					waitingForSync=false;	
				}
			}
			
		}
		else
		{
			waitingForSync=true;
		}
		healthValue = secondsPlayed/maxSecToRefillHealth;
		
	}
	
	private void FillHealthLocal ()
	{
		secondsPlayed=maxSecToRefillHealth;
		healthValue = secondsPlayed/maxSecToRefillHealth;
	}
	
	
	private void SetHealthLocal (float curH,float maxH,float timeToFillOne)
	{
		secondsPlayed=curH*timeToFillOne;
		maxHealth = maxH;
		// Refill time scales with max health: maxH 100 and timeToFillOne 60 give 6000 seconds, and
		// curH 50 gives 3000.
		maxSecToRefillHealth = maxH*timeToFillOne;
		healthValue = secondsPlayed/maxSecToRefillHealth;
		isReady = true;
		if(healthValue>=0.99f)
		{
			waitingForSync=false;
		}
	}
	private void SetHealthLocal (float curH)
	{
		secondsPlayed=curH*((maxSecToRefillHealth/maxHealth));
		healthValue = secondsPlayed/maxSecToRefillHealth;
		isReady = true;
		if(healthValue>=0.99f)
		{
			waitingForSync=false;
		}
	}
	
	
	public static void FillHealth ()
	{
		instance.FillHealthLocal();
	
	}
	
	
	public static void SetHealthValues (float curH,float maxH,float timeToFillOne)
	{
		instance.SetHealthLocal (curH,maxH,timeToFillOne);	
	}
	public static void SetHealthValues (float curH)
	{
		instance.SetHealthLocal (curH);	
	}
	
	
	
	private bool DeductHealthLocal (float val)
	{
		
		// Damage becomes a fraction, so 20 with maxHealth 100 takes off 0.2; secondsPlayed is then
		// matched so Update does not undo it.
		healthValue-=(val/maxHealth);
		
		
		// Returns true only when health goes below zero, after setting both values to 0; exactly
		// zero returns false.
		if(healthValue<0)
		{
			
			healthValue =0f;
			secondsPlayed = 0f;
			return true;
		}
		else
		{
			secondsPlayed = maxSecToRefillHealth * healthValue;
		}
		
		return false;
	}
	
	
	public static bool DeductHealth (float val)
	{
		
        return instance.DeductHealthLocal(val);	
		
	}
	
	
}
