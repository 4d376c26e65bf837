/*
 * Tracks play time as a 0 to 1 fraction of maxSecToCompleteTimer, capped at full, and stores it
 * under id through PreferenceManager on pause and quit. On resume it restores the stored fraction
 * and adds the time since the recorded close time. The object persists across scene loads.
 */
using UnityEngine;

public class GenericTimer : MonoBehaviour
{
	/// <summary>
	/// Fraction from 0 to 1; the public properties scale it.
	/// </summary>
	private float timerValue;
	private float timerValuePreviousSession;
	private float secondsPlayed;

    public float maxSecToCompleteTimer = 600f;  // How many seconds to completely fill the timer


    public float maxTimerValue = 100f;   // The value of a full timer

    // ID that can be used for multiple timers in the same scene
    public string id = "null";
    public string ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    void Awake()
    {

        // Runs the resume path at start on Android.
        if (Application.platform == RuntimePlatform.Android)
        {
            print("Hook for android");

            OnApplicationPause (false);
        }
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
 
    }

    /// <summary>
    /// Example: with timerValue 0.25 and maxTimerValue 100, this gives 25, and RemainingSeconds
    /// with 600 gives (1 - 0.25) * 600 = 450.
    /// </summary>
    public float TimerValue { get { return timerValue * maxTimerValue; } }
    public float TimerValueMax { get { return maxTimerValue; } }
    public float TimerPercentage { get { return timerValue; } }
    public float RemainingSeconds { get { return (1f - timerValue) * maxSecToCompleteTimer; } }

    void Update()
	{
		secondsPlayed += Time.deltaTime;

        // Accumulate the seconds played, capped at a full timer
        {
			if(secondsPlayed > maxSecToCompleteTimer)
			{
				secondsPlayed = maxSecToCompleteTimer;
			}
			timerValue = secondsPlayed/maxSecToCompleteTimer;
		}

    }

	void OnApplicationPause (bool pauseStatus)
    {
        if (pauseStatus)
        {
			PreferenceManager.setGenericTimerValue (id, timerValue);
        }
        else
        {
			print("OnApplicationResume");
			timerValuePreviousSession = PreferenceManager.getGenericTimerValue(id);
			secondsPlayed = maxSecToCompleteTimer * timerValuePreviousSession;

			System.DateTime closeTime = PreferenceManager.getGameCloseTime();
			// MinValue means no close time was stored, so no offline time is added.
			if(closeTime!=System.DateTime.MinValue)
			{
				System.TimeSpan t = System.DateTime.Now - closeTime;
				
				secondsPlayed += (float)t.TotalSeconds;
			}
			
			if(secondsPlayed > maxSecToCompleteTimer)
			{
				secondsPlayed = maxSecToCompleteTimer;
			}
			timerValue = secondsPlayed/maxSecToCompleteTimer;
        }
        
    }
    
    /// <summary>
    /// Sets the timer to full (1) and saves it at once.
    /// </summary>
    private void FillTimerLocal()
    {
        secondsPlayed = maxSecToCompleteTimer;
        timerValue = secondsPlayed / maxSecToCompleteTimer;

        PreferenceManager.setGenericTimerValue(id, timerValue);
    }

    public void FillTimer()
    {
        FillTimerLocal();
    }

    void OnApplicationQuit()
    {
		PreferenceManager.setGenericTimerValue (id, timerValue);		
    }
}
