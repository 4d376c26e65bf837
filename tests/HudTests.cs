// Player damage, shield and death, and the HUD's buttons, through the ship scene.
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	static HudScript Begin () {
		PlayerPrefs.SetInt ("PlayerCoins", 2);
		Scenes.Load ("ship");
		Engine.Run (1.5f);
		HealthManager.SetHealthValues (100, 100, 60);
		GameObject.Find ("Camera").SendMessage ("OnBeginPressed");
		return Object.FindObjectOfType<HudScript> ();
	}

	[Fact]
	public void RocketsHitUntilDeathExceptWhileTheShieldIsUp () {
		HudScript hud = Begin ();
		// a hit while the flash fades cuts it short; the next hit flashes again
		for (int i = 0; i < 3; i++) hud.player.setDamage (1);
		Assert.True (hud.player.hitSprite.gameObject.activeSelf);
		HealthManager.SetHealthValues (80, 100, 60);
		GameObject.Find ("Ship").SendMessage ("startFiring");
		Engine.Run (8.5f);
		Assert.Equal (50, HealthManager.HealthValue, 0);
		Assert.Equal (HealthManager.HealthValue / hud.player.MaxHealth, hud.HealthBar.transform.localScale.x, 2);
		hud.OnInvulPressed ();
		Engine.Run (5.5f);
		Assert.Equal (50, HealthManager.HealthValue, 0);
		Assert.False (hud.player.isPlayerDead ());
		Engine.Run (6.5f);
		Assert.True (hud.player.isPlayerDead ());
		Assert.True (Constants.LevelFail && hud.levelFailComplete.activeSelf);
	}

	[Fact]
	public void PowersCostPowerAndCoinsRefillIt () {
		// power left from an earlier match; a bought refill is stored, so the store's close keeps it
		PlayerPrefs.SetFloat ("PlayerPower", 99);
		HudScript hud = Begin ();
		hud.OnInvulPressed ();
		hud.OnAirStrikePressed ();
		hud.OnMinesPressed ();
		hud.OnMinesPressed ();
		Assert.Equal (0f, hud.PowerBar.transform.localScale.x, 3);
		hud.OnPowerUpBtnPressed ();
		Assert.Equal (1f, hud.PowerBar.transform.localScale.x);
		Assert.Equal ("1", hud.txtCoin.text);
		hud.onBackPause ();
		Assert.True (Time.timeScale == 0 && hud.pausePanel.activeSelf);
		hud.onPauseNo ();
		hud.OnPausePressed ();
		hud.showStore ();
		hud.store.SendMessage ("OnPlayPressed");
		Assert.True (Time.timeScale == 1 && hud.aim.activeSelf && !hud.store.gameObject.activeSelf);
		Assert.Equal (1f, hud.PowerBar.transform.localScale.x);
		hud.onPauseYes ();
		Engine.Step ();
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Assert.Equal ("Menu", SwitchScreenScript.Target);
	}
}
