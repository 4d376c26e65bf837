// Store and menu screens.
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	static GameObject Find (string name) { return GameObject.Find (name); }

	[Fact]
	public void PanelsSlideBackStepsPricesPanelsTabsLocksErrorAndCosts () {
		Scenes.Load ("store");
		Engine.Step ();
		// Each price keeps its own currency format: a comma decimal with a trailing euro sign for
		// one product and a leading dollar sign for another.
		Assert.Equal ("0,99 €", Find ("IAPScreen/CoinsPanel/Price_gold15").GetComponent<TextMesh> ().text);
		Assert.Equal ("$2.99", Find ("IAPScreen/CoinsPanel/Price_gold40").GetComponent<TextMesh> ().text);
		GameObject iap = Find ("IAPScreenManager");
		// Choosing the first coin offer slides the coins panel to the centre and its button out to
		// x -900 within a second. It also logs the AddGold event, while the coin balance stays at
		// 0.
		iap.SendMessage ("onGetCoins");
		iap.SendMessage ("Offer1Selected");
		Engine.Run (1);
		Assert.Equal (Vector3.zero, Find ("IAPScreen/CoinsPanel").transform.localPosition);
		Assert.Equal (-900f, Find ("IAPScreen/CoinsButton").transform.localPosition.x, 0.01f);
		Assert.Equal (":AddGold:Gold15", Constants.EventFlowString);
		Assert.Equal (0, Constants.getPlayerCoins ());
		MainMenu menu = Find ("MainMenu").GetComponent<MainMenu> ();
		// The first back leaves the IAP view open; the second closes it and slides the screen up
		// to y 800.
		iap.SendMessage ("onBACK");
		Assert.True (menu.isIAPView);
		iap.SendMessage ("onBACK");
		Engine.Run (1);
		Assert.False (menu.isIAPView);
		Assert.Equal (800f, Find ("IAPScreen").transform.localPosition.y, 0.01f);
		// Back from the direct-cash screen leaves the menu out of the IAP view.
		iap.SendMessage ("onDirectCash");
		iap.SendMessage ("onBACK");
		Assert.False (menu.isIAPView);

		GameObject inApp = Find ("InAppScreen");
		Assert.True (Find ("InAppScreen/CoinOffers").activeSelf);
		Assert.Null (Find ("InAppScreen/CashOffers"));
		// Reporting ads as removed saves that status and ends the ad request list with hideAdmob.
		inApp.SendMessage ("AdStatus", true);
		Assert.True (PreferenceManager.AdsRemoved);
		Assert.Equal ("hideAdmob", AdManager.requests[AdManager.requests.Count - 1]);

		GameObject modes = Find ("GameModes");
		// Survival mode shows its panel and hides training. Episode2 is locked, with its collider
		// off and an unlock-at-level-5 label.
		modes.SendMessage ("OnSurvival");
		Assert.Null (Find ("GameModes/TrainingPanel"));
		Assert.True (Find ("GameModes/SurvivalPanel").activeSelf);
		Assert.True (Find ("Episode1").GetComponent<Collider> ().enabled);
		Assert.False (Find ("Episode2").GetComponent<Collider> ().enabled);
		Assert.Equal ("UNLOCK AT LEVEL 5", Find ("Episode2/Label").GetComponent<TextMesh> ().text);

		GameObject error = Find ("ErrorScreen");
		int retries = 0;
		// The error screen slides down to y 0 within a second. Two retry presses call the callback
		// only once, and the screen slides back to 800.
		error.GetComponent<ErrorScreenHandler> ().ShowErrorScreen ("NoConnection", () => retries++);
		Engine.Run (1);
		Assert.Equal (0f, error.transform.localPosition.y, 0.01f);
		error.SendMessage ("ErrorRetryPressed");
		error.SendMessage ("ErrorRetryPressed");
		Engine.Run (1);
		Assert.Equal (1, retries);
		Assert.Equal (800f, error.transform.localPosition.y, 0.01f);
		// The damage upgrade at level 2 costs 2500.
		Assert.Equal (2500, Find ("UpgradePrices").GetComponent<UpgradePrices> ().GetDamageCost (2));
	}
}
