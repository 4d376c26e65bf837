// The airstrike and mines powers through their scenes, launched from the HUD's buttons.
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests : GameTest
{
	/// <summary>
	/// Stores level 7 under the power's level key before loading, so the power runs at that level.
	/// It returns the HUD after a second of play.
	/// </summary>
	static GameObject Load (string scene, string level) {
		PlayerPrefs.SetInt (level, 7);
		Scenes.Load (scene);
		Engine.Run (1);
		return GameObject.Find ("Hud");
	}

	[Fact]
	public void AirstrikeBombsExplodeAtThePlayerAndRecycleThenTheJetHides () {
		GameObject hud = Load ("airstrike", "AirStrikeLevel");
		hud.SendMessage ("OnAirStrikePressed");
		GameObject jet = GameObject.Find ("Jet");
		// 4.3 s after the press, all 14 bombs are at ground height, each emitting particles with
		// its renderer off. At level 7 the airstrike damage reads 65.
		Engine.Run (4.3f);
		AirStrikeBomb[] bombs = Object.FindObjectsOfType (typeof (AirStrikeBomb)).Cast<AirStrikeBomb> ().ToArray ();
		Assert.Equal (14, bombs.Length);
		Assert.All (bombs, b => Assert.InRange (b.transform.position.y, -0.5f, 0.5f));
		Assert.All (bombs, b => Assert.True (b.particles.emit && !b.GetComponent<Renderer> ().enabled));
		Assert.Equal (65, Constants.AIRSTRIKE_DAMAGE);
		// Another 1.5 s removes every bomb, and 2.5 s after that the jet is hidden. A new press
		// puts it back at its start, (0, 30, -60).
		Engine.Run (1.5f);
		Assert.Empty (Object.FindObjectsOfType (typeof (AirStrikeBomb)));
		Engine.Run (2.5f);
		Assert.False (jet.activeSelf);
		hud.SendMessage ("OnAirStrikePressed");
		Assert.Equal (new Vector3 (0, 30, -60), jet.transform.position);
	}

	[Fact]
	public void MinesRingThePlayerHurtAnEnemyAndRefillOnlyEmptySlots () {
		GameObject hud = Load ("mines", "MinesLevel");
		hud.SendMessage ("OnMinesPressed");
		// Grouping mines by rounded distance from the origin gives three rings, at 10, 13 and 16,
		// of 15 mines each, 45 in all.
		var rings = Object.FindObjectsOfType (typeof (MineItemScript)).GroupBy (m => Mathf.Round (((MineItemScript)m).transform.position.magnitude));
		Assert.Equal (new[] { "10:15", "13:15", "16:15" }, rings.Select (g => g.Key + ":" + g.Count ()).OrderBy (s => s));
		GameObject.Find ("Camera").SendMessage ("OnBeginPressed");
		// Within 5.5 s of begin the enemy is down to 50 health and two mines are spent, leaving
		// 43. Pressing again brings the count back to exactly 45, so only spent slots refill.
		Engine.Run (5.5f);
		Assert.Equal (50f, GameObject.Find ("Enemy").GetComponent<EnemyScript> ().health);
		Assert.Equal (43, Object.FindObjectsOfType (typeof (MineItemScript)).Length);
		hud.SendMessage ("OnMinesPressed");
		Assert.Equal (45, Object.FindObjectsOfType (typeof (MineItemScript)).Length);
		// resetPower removes every mine.
		Object.FindObjectOfType<PowerMineScript> ().resetPower ();
		Assert.Empty (Object.FindObjectsOfType (typeof (MineItemScript)));
	}
}
