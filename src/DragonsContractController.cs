/*
 * Switches on pre-placed dragon prefabs for a random level and publishes the kill target, cash and
 * XP through Constants. DragonsSceneBehaviour.Awake calls init before it reads TotalDragonCount.
 */
using UnityEngine;

[System.Serializable]
public class DragonDefination
{
	public float value;
	public GameObject[] prefabs;
	public int minSpawn = 1;
}

public class DragonsContractController : MonoBehaviour {
	public DragonDefination[] dragons;
	public int level;
	public int levelWithHomogeniousProb = 70;
	public int maxTypesAtOnce = 8;
	public void init(DragonsSceneBehaviour controller){
		level = PreferenceManager.getRandomLevelNumber ()-1;
		SpawnDragons (controller);
		Constants.Selected_Level = -1;
	}


	void SpawnDragons(DragonsSceneBehaviour controller){
		// Dragon types unlock two levels at a time. At level 6 this is 3, and the roll below can
		// pick definitions 0–3.
		int availDefinations = level / 2 ;
		availDefinations = Mathf.Clamp (availDefinations, 0, dragons.Length);

		// This is the number of extra rolls. With the defaults, 70/8 is 8 in integer division, so
		// level 20 gives 2 and the loop rolls three times. levelWithHomogeniousProb must be at
		// least maxTypesAtOnce, or the divisor is zero.
		int homogeniousFactor = level / (levelWithHomogeniousProb / maxTypesAtOnce);

		int totalSpawned = 0;
		int totalReward = 0;
		for(int i=0;i<=homogeniousFactor;i++)
		{
			int defination = Mathf.Clamp(Random.Range (0, availDefinations + 1), 0, dragons.Length - 1);
			// The integer Random.Range excludes its upper bound, so count runs from minSpawn to
			// prefabs.Length − 1.
			int count = Random.Range (dragons [defination].minSpawn, dragons[defination].prefabs.Length);
			print ("Spawning " + count + " of type " + defination);
			for (int j = 0; j < count; j++) {
				// A type rolled again switches on its first prefabs again; only new ones count.
				if (dragons [defination].prefabs [j].activeSelf)
					continue;
				totalSpawned++;
				dragons [defination].prefabs [j].SetActive (true);
				totalReward += (int)dragons [defination].value;
			}
		}

		print ("Total Spawned " + totalSpawned);
		controller.TotalDragonCount = totalSpawned;
		Constants.Level_Message = "Kill " + totalSpawned + " Dragons.";
		Constants.CashReward = totalReward;
		// XP is 0.5% of the cash reward; 2000 gives 10.
		Constants.Level_XP = (int)(totalReward * 0.005f);
	}
}
