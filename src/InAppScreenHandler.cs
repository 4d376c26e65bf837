/*
 * Purchase overlay that, each time it is enabled, shows either the cash or the coin panel as
 * Constants.CashSelected picks and slides in with a LeanTween move. The coin and cash counters are
 * filled from Constants at Start and by reloadCash. The offer methods only log a design event
 * naming the level and the pack. Closing hides the overlay and shows the AdMob banner again.
 */
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour {

	public TextMesh coinCurrency;
	public TextMesh cashCurrency;
	public GameObject CoinsPanel;
	public GameObject CashPanel;	


	// Use this for initialization

    private void Start()
    {
        reloadCash();
    }

    void OnEnable () {
		Debug.Log (Constants.CashSelected);
		if (Constants.CashSelected) {		
			CashPanel.SetActive(true);			
			CoinsPanel.SetActive(false);
		} else {			
			CoinsPanel.SetActive(true);
			CashPanel.SetActive(false);
		}


		LeanTween.moveLocalY(gameObject, 20, 1).setEase(LeanTweenType.easeInBack);
	}

	void OnDisable(){
	}

	void updateCash(int coins){
		print ("Coins bought" + coins);	
		reloadCash();
	}

	/// <summary>
	/// Rebuilds both labels from the current totals; prefixing string.Empty turns the numbers into
	/// strings.
	/// </summary>
	void reloadCash(){
		coinCurrency.text = string.Empty + Constants.getPlayerCoins ();
		cashCurrency.text = string.Empty + Constants.getPlayerCash ();
	}
	/// <summary>
	/// A true status stores AdsRemoved and hides the banner; false only prints.
	/// </summary>
	void AdStatus(bool status){
		print ("Ad Status = " + status);
		if (status) {
			PreferenceManager.AdsRemoved = true;
			AdManager.hideAdmob();
		}
	}
	
    private void Offer1Selected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins25");
    }

	private void Offer2Selected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins75");
    }

	private void Offer3Selected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins150");
    }

	private void Offer4Selected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins275");
    }

	private void Offer5Selected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Cash50000");
    }

    public void OnClosePressed(){
        LeanTween.moveLocalY(gameObject, 500, 1).setEase(LeanTweenType.easeSpring);
        gameObject.SetActive(false);
        AdManager.showAdmob();
    }
}
