/*
 * Runs the in-menu purchase screen as a small state machine held in Scene: 0 shows the coin and
 * cash buttons, 1 shows a panel opened from those buttons, and 2 shows a panel opened directly
 * with the IAP screen slid in. Each opener moves panels and buttons through
 * AnimateTweenUsingPositionArray, where position 0 is used for shown and 1 for dismissed. Every
 * opener except the bool overloads also appends a tag to Constants.EventFlowString and reports it.
 * onBACK steps back one state. At start, price labels are filled from Constants.InApp_PriceList.
 */
using UnityEngine;
using System.Collections.Generic;

public class IAPScreenManager : MonoBehaviour {
	public AnimateTweenUsingPositionArray CoinsPanel;
	public AnimateTweenUsingPositionArray CashPanel;

	public AnimateTweenUsingPositionArray CoinsButton;
	public AnimateTweenUsingPositionArray CashButton;

	public AnimateTweenUsingPositionArray IAPScreen;
	/// <summary>
	/// 0, 1 or 2, as set by the openers and onBACK; starts at 0.
	/// </summary>
	private int Scene;
	public MainMenu MenuScript;

	// Use this for initialization
	void Start () {
        getLocalPrices();
    } 
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// From the button view: slides the coin panel in and both buttons out, then logs ":AddGold".
	/// </summary>
	public void onGetCoins(){
		Scene = 1;
		CoinsPanel.MoveToPostion(0, false, 0.3f);
		CoinsButton.MoveToPostion(1, false, 0.2f);
		CashButton.MoveToPostion(1, false, 0f);

        Constants.EventFlowString += ":AddGold";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
    }

    /// <summary>
    /// Same moves as onGetCoins() without the event logging.
    /// </summary>
    public void onGetCoins(bool noLogs)
    {
        Scene = 1;
        CoinsPanel.MoveToPostion(0, false, 0.3f);
        CoinsButton.MoveToPostion(1, false, 0.2f);
        CashButton.MoveToPostion(1, false, 0f);
    }

    public void onGetCash(){
		Scene = 1;
		CashPanel.MoveToPostion(0, false, 0.3f);
		CoinsButton.MoveToPostion(1, false, 0.2f);
		CashButton.MoveToPostion(1, false, 0f);

        Constants.EventFlowString += ":AddCash";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
    }

	/// <summary>
	/// Opens straight to the coin panel. It sets isIAPView, pushes the cash panel and both buttons
	/// to position 1 and brings the IAP screen and the coin panel to 0.
	/// </summary>
	public void onDirectCoins(){
		Scene = 2;
		MenuScript.isIAPView = true;
		CashPanel.MoveToPostion(1, false, 0f);
		CoinsButton.MoveToPostion(1, false, 0f);
		CashButton.MoveToPostion(1, false, 0f);

		IAPScreen.MoveToPostion(0, false, 0.2f);
		CoinsPanel.MoveToPostion(0, false, 0.2f);

        Constants.EventFlowString += ":AddGold";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddGold", ":Play");
    }

    public void onDirectCoins(bool nolog)
    {
        Scene = 2;
        MenuScript.isIAPView = true;
        CashPanel.MoveToPostion(1, false, 0f);
        CoinsButton.MoveToPostion(1, false, 0f);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);
    }

    /// <summary>
    /// Mirror of onDirectCoins for the cash panel, logging ":AddCash".
    /// </summary>
    public void onDirectCash(){
		Scene = 2;
		MenuScript.isIAPView = true;
		CoinsPanel.MoveToPostion(1, false, 0f);
		CoinsButton.MoveToPostion(1, false, 0f);
		CashButton.MoveToPostion(1, false, 0f);

		IAPScreen.MoveToPostion(0, false, 0.2f);
		CashPanel.MoveToPostion(0, false, 0.2f);

        Constants.EventFlowString += ":AddCash";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":AddCash", ":Play");
    }

	/// <summary>
	/// From Scene 0 or 2 back leaves the IAP view entirely. From 1 it returns to the buttons and
	/// resets Scene to 0, so a second press leaves.
	/// </summary>
	public void onBACK(){
		if(Scene==0){
			if(MenuScript!=null)
				MenuScript.isIAPView = false;
			IAPScreen.MoveToPostion(1, false, 0f);
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
		}else if(Scene==2){
			Scene = 0;
			MenuScript.isIAPView = false;
			CoinsPanel.MoveToPostion(1, false, 0f);
			CashPanel.MoveToPostion(1, false, 0f);
			IAPScreen.MoveToPostion(1, false, 0f);
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
		}
		else{
			Scene = 0;
			MenuScript.isIAPView = true;
			CoinsButton.MoveToPostion(0, false, 0.2f);
			CashButton.MoveToPostion(0, false, 0.2f);
			CoinsPanel.MoveToPostion(1, false, 0f);
			CashPanel.MoveToPostion(1, false, 0f);
		}
	}


	/// <summary>
	/// Each OfferNSelected only appends its offer tag to the event flow strings and reports it;
	/// none of them starts a purchase here.
	/// </summary>
	private void Offer1Selected(){
        Constants.EventFlowString += ":Gold15";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold15", ":Play");
    }

	private void Offer2Selected(){
        Constants.EventFlowString += ":Gold40";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold40", ":Play");
    }

	private void Offer3Selected(){
        Constants.EventFlowString += ":Gold80";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold80", ":Play");
    }

	private void Offer4Selected(){
        Constants.EventFlowString += ":Gold160";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold160", ":Play");
    }

	private void Offer5Selected(){
        Constants.EventFlowString += ":Gold250";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold250", ":Play");
    }

	private void Offer6Selected(){
        Constants.EventFlowString += ":Gold450";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold450", ":Play");
    }

	private void Offer6aSelected(){
        Constants.EventFlowString += ":Gold700";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold700", ":Play");
    }

	private void Offer6bSelected(){
        Constants.EventFlowString += ":Gold1000";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Gold1000", ":Play");
    }

	private void Offer7Selected(){
        Constants.EventFlowString += ":Cash2070";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash2070", ":Play");
    }

	private void Offer8Selected(){
        Constants.EventFlowString += ":Cash5520";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash5520", ":Play");
    }

	private void Offer9Selected(){
        Constants.EventFlowString += ":Cash11040";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash11040", ":Play");
    }

	private void Offer10Selected(){
        Constants.EventFlowString += ":Cash22080";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash22080", ":Play");
    }

	private void Offer11Selected(){
        Constants.EventFlowString += ":Cash34500";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash34500", ":Play");
    }

	private void Offer12Selected(){
        Constants.EventFlowString += ":Cash62100";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash62100", ":Play");
    }

	private void Offer12aSelected(){
        Constants.EventFlowString += ":Cash96600";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash96600", ":Play");
    }

	private void Offer12bSelected(){
        Constants.EventFlowString += ":Cash138000";
        Constants.ReportEventFlowString();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Cash138000", ":Play");
    }

	/// <summary>
	/// Logs a design event named from the current level; for example, level 4 gives
	/// "Level4:Store:RemoveAds".
	/// </summary>
	private void removeAdsSelected(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:RemoveAds");
	}

	/// <summary>
	/// Inspector-set pairs of a store product id and the object whose TextMesh shows that product's
	/// price.
	/// </summary>
	public InappProduct[] inAppPrices;

    /// <summary>
    /// Serializable so the array can be edited in the inspector.
    /// </summary>
    [System.Serializable]
	public class InappProduct{
		public string productId;
		public GameObject priceText;
	}

	/// <summary>
	/// Writes the localized price for each listed product found in InApp_PriceList. Products
	/// missing from the list, or an empty list, keep their existing label text. Each priceText must
	/// carry a TextMesh.
	/// </summary>
	public void getLocalPrices() {       
		   if (Constants.InApp_PriceList.Count>0) {			
			for (int i = 0; i < inAppPrices.Length; i++) {
				if (Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId)) {
					inAppPrices[i].priceText.GetComponent<TextMesh>().text = Constants.InApp_PriceList[inAppPrices[i].productId];
				}
			}
		}

		foreach (KeyValuePair<string,string> item in Constants.InApp_PriceList) {
		}
	}
}
