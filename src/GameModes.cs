/*
 * Switches the mode-selection UI among three modes, indexed 0 (training), 1 (campaign) and 2
 * (survival) in the panel arrays. Each handler shows the unlocked panel at its index, hides both
 * panels at every other index, and activates its own Down object while deactivating the other two.
 * Start must run before any handler because the loops use the count it caches.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModes : MonoBehaviour {

	public GameObject PlayerModelCamera;
	
	public GameObject[] ModesUnlockedPanels;
	public GameObject[] ModesLockedPanels;

	public GameObject TrainingDown;
	public GameObject CampaignDown;
	public GameObject SurvivalDown;
	 
	/// <summary>
	/// Cached length of ModesUnlockedPanels; ModesLockedPanels needs at least this many entries or
	/// the loops go out of range.
	/// </summary>
	private int modeCount;
	// Use this for initialization
	void Start () {
		modeCount = ModesUnlockedPanels.Length;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnTraining(){
		for (int i=0; i < modeCount; i++) {		
			// The locked panel at the chosen index is left as it was; only the unlocked one is
			// switched on.
			if(i != 0){
				ModesUnlockedPanels[i].SetActive(false);
				ModesLockedPanels[i].SetActive(false);
			}else{
				ModesUnlockedPanels[0].SetActive(true);
			}
		}
		CampaignDown.SetActive (false);
		SurvivalDown.SetActive (false);
		TrainingDown.SetActive (true);
	}
	public void OnCampaign(){
		for (int i=0; i < modeCount; i++) {		
			if(i != 1){
				ModesUnlockedPanels[i].SetActive(false);
				ModesLockedPanels[i].SetActive(false);
			}else{
				ModesUnlockedPanels[1].SetActive(true);
			}
		}
		CampaignDown.SetActive (true);
		SurvivalDown.SetActive (false);
		TrainingDown.SetActive (false);
	}
	public void OnSurvival(){
		for (int i=0; i < modeCount; i++) {		
			if(i != 2){
				ModesUnlockedPanels[i].SetActive(false);
				ModesLockedPanels[i].SetActive(false);
			}else{
				ModesUnlockedPanels[2].SetActive(true);
			}
		}
		CampaignDown.SetActive (false);
		SurvivalDown.SetActive (true);
		TrainingDown.SetActive (false);
	}
}
