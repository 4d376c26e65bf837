// Scene "store": the store and menu screens: the IAP screen whose coin and cash buttons and
// panels slide between an on-screen (0) and an off-screen (1) position, price labels over the local
// price list, the in-app screen with its coin and cash panels and balances, the game-mode tabs, two
// episode buttons, the error screen, the upgrade price tables and the in-match store.
using UnityEngine;

public static class StoreScene
{
	static AnimateTweenUsingPositionArray Slide (string name, Transform parent, Vector3 off, bool shown) {
		AnimateTweenUsingPositionArray a = Scenes.Add<AnimateTweenUsingPositionArray> (name, parent);
		a.positions = new[] { Vector3.zero, off };
		a.tweenTime = 0.3f;
		a.transform.localPosition = shown ? Vector3.zero : off;
		return a;
	}

	public static void Build () {
		// the local prices as the billing service's price query left them (none for gold40)
		Constants.InApp_PriceList["gold15"] = "0,99 €";
		Constants.InApp_PriceList["cash2070"] = "1,99 €";
		MainMenu menu = Scenes.Add<MainMenu> ("MainMenu");
		menu.isIAPView = true;
		IAPScreenManager iap = Scenes.Add<IAPScreenManager> ("IAPScreenManager");
		iap.MenuScript = menu;
		iap.IAPScreen = Slide ("IAPScreen", null, new Vector3 (0, 800, 0), true);
		Transform screen = iap.IAPScreen.transform;
		iap.CoinsButton = Slide ("CoinsButton", screen, new Vector3 (-900, 0, 0), true);
		iap.CashButton = Slide ("CashButton", screen, new Vector3 (900, 0, 0), true);
		iap.CoinsPanel = Slide ("CoinsPanel", screen, new Vector3 (0, -800, 0), false);
		iap.CashPanel = Slide ("CashPanel", screen, new Vector3 (0, -800, 0), false);
		string[] ids = { "gold15", "gold40", "cash2070" };
		iap.inAppPrices = new IAPScreenManager.InappProduct[ids.Length];
		for (int i = 0; i < ids.Length; i++) {
			TextMesh label = Scenes.Add<TextMesh> ("Price_" + ids[i], (i < 2 ? iap.CoinsPanel : iap.CashPanel).transform);
			label.text = "$" + (i + 1) + ".99";
			iap.inAppPrices[i] = new IAPScreenManager.InappProduct { productId = ids[i], priceText = label.gameObject };
		}

		InAppScreenHandler inApp = Scenes.Add<InAppScreenHandler> ("InAppScreen");
		inApp.transform.localPosition = new Vector3 (0, 500, 0);
		inApp.coinCurrency = Scenes.Add<TextMesh> ("CoinBalance", inApp.transform);
		inApp.cashCurrency = Scenes.Add<TextMesh> ("CashBalance", inApp.transform);
		inApp.CoinsPanel = Scenes.Object ("CoinOffers", inApp.transform);
		inApp.CashPanel = Scenes.Object ("CashOffers", inApp.transform);

		GameModes modes = Scenes.Add<GameModes> ("GameModes");
		string[] names = { "Training", "Campaign", "Survival" };
		modes.ModesUnlockedPanels = new GameObject[3];
		modes.ModesLockedPanels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			modes.ModesUnlockedPanels[i] = Scenes.Object (names[i] + "Panel", modes.transform);
			modes.ModesLockedPanels[i] = Scenes.Object (names[i] + "Locked", modes.transform);
		}
		modes.TrainingDown = Scenes.Object ("TrainingDown", modes.transform);
		modes.CampaignDown = Scenes.Object ("CampaignDown", modes.transform);
		modes.SurvivalDown = Scenes.Object ("SurvivalDown", modes.transform);

		for (int i = 0; i < 2; i++) {
			EpisodeButtonScript episode = Scenes.Add<EpisodeButtonScript> ("Episode" + (i + 1));
			episode.gameObject.AddComponent<BoxCollider> ();
			episode.text = Scenes.Add<TextMesh> ("Label", episode.transform);
			episode.text.text = "EPISODE " + (i + 1);
			episode.lockSprite = Scenes.Object ("Lock", episode.transform);
			episode.lockSprite.SetActive (false);
			episode.unlockLevel = i == 0 ? 1 : 5;
		}

		ErrorScreenHandler error = Slide ("ErrorScreen", null, new Vector3 (0, 800, 0), false).gameObject.AddComponent<ErrorScreenHandler> ();
		Scenes.Set (error, "errorTxt", Scenes.Add<TextMesh> ("ErrorText", error.transform));

		UpgradePrices prices = Scenes.Add<UpgradePrices> ("UpgradePrices");
		prices.GunDamageCashCost = new[] { 500, 1200, 2500, 5000 };
		prices.GunStabilityCashCost = new[] { 400, 900, 2000, 4000 };
		prices.GunZoomCashCost = new[] { 300, 800, 1800, 3500 };
		prices.GunClipSizeCashCost = new[] { 600, 1500, 3000, 6000 };
		prices.gameObject.AddComponent<GunsUnlockData> ();
		Scenes.Add<NewStoreScript> ("Store");
	}
}
