/*
 * Static game-wide helpers: random numbers, value mapping, shuffling, pausing, audio playback,
 * cached player lookup, text count animation, string subsets and level asset loading. Pause state
 * lives in three static values (isPausedVar, GAME_TIMESCALE and Time.timeScale) that pauseGame and
 * resumeGame set together. _sync lets a coroutine wait until GAME_TIMESCALE returns to 1. Sound
 * calls first consult PreferenceManager and then the local enable flags.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class 	Methods
{
		public static bool isPausedVar = false;
		private static GameObject playerObj = null;
		public static float 					GAME_TIMESCALE = 1;
		public static bool isSoundEnabled = true;
		public static bool 						isMusicEnabled = true;
		// Utility functions
		
		public static int getRandomNumber(int pRange)
		{	
				return UnityEngine.Random.Range(0, pRange);
		}
		
		public static int getRandomNumber(int pMin, int pMax)
		{
				// UnityEngine.Random.Range with ints excludes its upper bound, so the result falls
				// in pMin to pMax-1; for example pMin 3 and pMax 6 give 3, 4 or 5.
				return pMin + UnityEngine.Random.Range(0, pMax-pMin);
		}
		
		public static float getPercentage(float min, float max, float current)
	    {
			// Equals (current-min)/(max-min); min 0, max 10 and current 5 gives 0.5.
			return ((min - current) / (min - max));
	    }
	    
	    public static float getIncrementValue(float min, float max, float current, float step)
	    {
	        // Gives a geometric series that starts at min when current is 0; for example min 2,
	        // max 8 and step 2 give a ratio of 0.5, so current 1 yields 1.
	        float stepRatio = Mathf.Pow(min / max, 1 / step);
	        return min * Mathf.Pow(stepRatio, current);
	    }

		public static void Shuffle(List< GameObject > list)  
		{  
			// Fisher-Yates: each pass swaps position n with a random index from 0 to n, and each
			// call creates its own generator.
			System.Random rng = new System.Random();
			int n = list.Count;  
			while (n > 1) {  
				n--;  
				int k = rng.Next(n + 1);  
				GameObject value = list[k];  
				list[k] = list[n];  
				list[n] = value;  
			}  
		}

		public static void Shuffle(int[] list)  
		{  
			System.Random rng = new System.Random();
			int n = list.Length;  
			while (n > 1) {  
				n--;  
				int k = rng.Next(n + 1);  
				int value = list[k];  
				list[k] = list[n];  
				list[n] = value;  
			}  
		}

		public static void Shuffle(GameObject[] list)  
		{  
			System.Random rng = new System.Random();
			int n = list.Length;  
			while (n > 1) {  
				n--;  
				int k = rng.Next(n + 1);  
				GameObject value = list[k];  
				list[k] = list[n];  
				list[n] = value;  
			}  
		}

		public static Coroutine _sync (MonoBehaviour onBehaviour)
		{
			// Returns null when unpaused or inactive, and a caller that yields null resumes on the
			// next frame.
			if(GAME_TIMESCALE == 1f) return null;
			if(!onBehaviour.gameObject.activeSelf) return null;
			return onBehaviour.StartCoroutine(PauseRoutine());;
		}
	
		public static IEnumerator PauseRoutine () {
			// Polls once per fixed update until the timescale is restored, then waits for end of
			// frame before finishing.
			while(GAME_TIMESCALE != 1f) {
				yield return new WaitForFixedUpdate();
			}
		
			yield return new WaitForEndOfFrame();
		}

		public static bool isPaused () {
			return isPausedVar;
		}

		public static bool pauseGame()
		{
			// The flag guard makes repeated calls harmless, and the return value is the new paused
			// state, which is true here and false after resumeGame.
			if (!isPausedVar) {
				isPausedVar = true;
				GAME_TIMESCALE = 0;
				Time.timeScale = GAME_TIMESCALE;
			}
			return isPausedVar;
		}

		public static bool resumeGame()
		{
			if (isPausedVar) {
				isPausedVar = false;
				GAME_TIMESCALE = 1;
				Time.timeScale = GAME_TIMESCALE;
			}
			return isPausedVar;
		}
		
		public static float getAngle(Vector2 destVect, Vector2 startVect)
	    {
	        float x = destVect.x - startVect.x;
	        float y = destVect.y - startVect.y;
	        
	        return Mathf.Atan2(y, x);
	    }
	    
	    public static float Sign (float number) {
			// Gives -1 for negatives, 0 for zero and 1 for positives; for example -3 gives -1.
			return number >= 0 ? number <= 0 ? 0 : 1 : -1;
		}

		public static void UpdateText (TextMesh txt, string txtStr) {
			txt.text = txtStr;
	    }
	    
	    public static void playSound(AudioSource sound)
	    {
	    	if(!PreferenceManager.getSoundStatus())
	    	{
	    		return;
	    	}

	    	if(sound == null)
	    	{
	    		return;
	    	}
	    	// An AudioSource that is already playing is left alone, not restarted.
	    	if (isSoundEnabled && !sound.isPlaying)
	        {
	            sound.Play();
	        }
	    }

	    public static void playPoolSound(GameObject soundObj)
	    {
	    	if(!PreferenceManager.getSoundStatus())
	    	{
	    		return;
	    	}

	    	soundObj.PlaySound();
	    }

	    public static void stopSound(AudioSource sound)
	    {
	        if(sound == null)
	        {
	            return;
	        }
	        sound.Stop();
	    }

	    public static void playMusic(AudioSource sound)
	    {
	    	if(sound == null)
	    	{
	    		return;
	    	}
            // Unlike playSound, this has no isPlaying check.
            if (isMusicEnabled)
	        {
	            sound.Play();
	        }
	    }
	    
	    public static void stopMusic(AudioSource sound)
	    {
	    	if(sound == null)
	    	{
	    		return;
	    	}
	        sound.Stop();
	    }
	    
	    public static GameObject getPlayer()
	    {
	    	// The lookup runs only while the cached reference compares null, which in Unity also
	    	// covers a destroyed object.
	    	if(playerObj == null)
	        {
	        	playerObj = GameObject.FindGameObjectWithTag("Player").gameObject;
	        }
	        return playerObj;
	    }

	    public static void AnimateText (MonoBehaviour mono, TextMesh txt, int from, int to, float time) {
	    	mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
	    }

	    private static IEnumerator animateTextCoroutine (TextMesh txt, float from, float to, float time) {
	    	// Speed is in units per second; from 0 to 100 over 2 seconds gives 50 per second, and
	    	// equal values skip both loops.
	    	float speed = (to - from) / time;
	    	if (speed > 0)
			{
			    for (; from < to; ) {
			        from += (speed * Time.deltaTime);
			        yield return null;
			        txt.text = ((int)from) + "";
			    }
			} else {
			    for (; from > to; ) {
			        from += (speed * Time.deltaTime);
			        yield return null;
			        txt.text = ((int)from) + "";
			    }
			}            
            // The loops can overshoot, so the exact target is written last.
            txt.text = ((int)to) + "";
	    }

	    public static List<string> generateSubset(string val){
			List<string> con = new List<string>();
			// Each character is added alone and then appended to every earlier subset; "abc"
			// yields a, ab, b, ac, abc, bc, c. An empty string throws at the final index, and
			// repeated characters give repeated entries.
			for (int i = 1; i < val.Length; i++) {
				con.Add (val[i - 1].ToString());
				List<string> extended = new List<string> ();
				for (int j = 0; j < con.Count; j++) {
					extended.Add (con [j] + val[i]);
				}
        		con.AddRange(extended);
			}
			con.Add(val[val.Length - 1].ToString());
			return SelectionSort(con);
		}

		public static List<string> SelectionSort(List< string> array ){
			// Sorts in place by length only; the sort is not stable, so equal-length entries may
			// change order.
			for (int i = 0; i < array.Count - 1; i++) {
				int index = i;
				for (int j = i + 1; j < array.Count; j++) {
					if (array [j].Length < array [index].Length) {
						index = j;
					}
				}
				
				string shortest = array [index];
				array [index] = array [i];
				array [i] = shortest;
			}
			return array;
		}

		public static int calculateSum(int[] arr) {
			int sum = 0;
			for (int a = 0; a < arr.Length; a++) {
				sum += arr[a];
			}
			return sum;
		}

		public static LevelData loadAndGetLevelData (int epi, int lvl) {
			// The path comes out as, for example, "GWLevelFiles/EP2LVL5" for epi 2 and lvl 5; "as"
			// yields null when nothing matches or the asset is not a LevelData.
			return Resources.Load("GWLevelFiles/EP"+epi+"LVL"+lvl) as LevelData;
		}
}
