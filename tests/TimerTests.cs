// Energy, health and generic timers.
using System;
using UnityEngine;
using Xunit;

public class TimerTests : GameTest
{
	/// <summary>
	/// Stores the close time as the local time s seconds back, in the round-trip "o" format.
	/// </summary>
	static void CloseSecondsAgo (double s) { PlayerPrefs.SetString ("GameCloseTime", DateTime.Now.AddSeconds (-s).ToString ("o")); }

	[Fact]
	public void EnergyRefillsWithPlayTimeAndUseTakesOneLevel () {
		Scenes.Load ("energy");
		// 300 s of play leave energy at 50, and one use takes 10 of it.
		Engine.Run (300);
		Assert.Equal (50f, EnergyManager.EnergyValue, 0.1f);
		EnergyManager.UseEnergy ();
		Assert.Equal (40f, EnergyManager.EnergyValue, 0.1f);
		// 10.5 energy is enough to play, and TimeTillNextEnergy then reads 3.
		EnergyManager.SetEnergyValues (10.5f);
		Assert.True (EnergyManager.HasEnoughEnergyToPlay ());
		Assert.Equal (3f, EnergyManager.TimeTillNextEnergy, 0.01f);
		// Cleared first, so index 0 holds the notification scheduled on quit. Quitting also saves
		// the energy as 0.105, which is 10.5 stored on a scale of 100.
		FuelPushServiceHandler.scheduled.Clear ();
		Engine.SendToAll ("OnApplicationQuit");
		Assert.InRange (FuelPushServiceHandler.scheduled[0], 536900, 537100);
		Assert.Equal (0.105f, PlayerPrefs.GetFloat ("EnergyValue"), 0.001f);
	}

	[Fact]
	public void HealthRefillsOverTimeAndFills () {
		Scenes.Load ("health");
		Engine.Step ();
		HealthManager.SetHealthValues (40, 100, 60);
		// Ten minutes refill health from 40 to 50, and FillHealth then takes it straight to the
		// maximum of 100.
		Engine.Run (600);
		Assert.Equal (50f, HealthManager.HealthValue, 0.1f);
		HealthManager.FillHealth ();
		Assert.Equal (100f, HealthManager.HealthValue);
	}

	[Fact]
	public void TimersFillPerIdAndRestoreWithTimeAwayOnAndroid () {
		Scenes.Load ("timers");
		// 60 s of play, a pause and a close time 30 s back are restored on the next load. The gift
		// timer reads 15 and the spin timer half that, 7.5.
		Engine.Run (60);
		Engine.SendToAll ("OnApplicationPause", true);
		CloseSecondsAgo (30);
		Scenes.Load ("timers");
		GenericTimer gift = GameObject.Find ("GiftTimer").GetComponent<GenericTimer> ();
		Assert.Equal (15f, gift.TimerValue, 0.1f);
		Assert.Equal (7.5f, GameObject.Find ("SpinTimer").GetComponent<GenericTimer> ().TimerValue, 0.1f);
		gift.FillTimer ();
		// The stored key is built from the timer's id, gift.
		Assert.Equal (1f, PlayerPrefs.GetFloat ("GenericTimer_gift"));
	}

	[Fact]
	public void EnergyCapsAtFull () {
		Scenes.Load ("energy");
		// 700 s is more than twice the 300 s that ResumeAddsTimeAway shows to be worth 50, so
		// energy has to stop at 100 rather than keep climbing.
		Engine.Run (700);
		Assert.Equal (100f, EnergyManager.EnergyValue, 0.01f);
	}

	[Fact]
	public void DeductHealthReportsDeathOnlyBelowZero () {
		Scenes.Load ("health");
		Engine.Step ();
		HealthManager.SetHealthValues (40, 100, 60);
		// Taking exactly what is left reaches 0 and reports no death. Taking 2 from 1 reports
		// death, and after a frame health reads 0, not -1.
		Assert.False (HealthManager.DeductHealth (40));
		Assert.Equal (0f, HealthManager.HealthValue);
		HealthManager.SetHealthValues (1);
		Assert.True (HealthManager.DeductHealth (2));
		Engine.Step ();
		Assert.Equal (0f, HealthManager.HealthValue, 0.01f);
	}

	[Fact]
	public void ResumeAddsTimeAway () {
		Scenes.Load ("energy");
		Engine.Step ();
		EnergyManager.SetEnergyValues (10);
		Engine.SendToAll ("OnApplicationPause", true);
		// Five minutes away between pause and resume add 50 energy, from 10 to 60.
		CloseSecondsAgo (300);
		Engine.SendToAll ("OnApplicationPause", false);
		Assert.Equal (60f, EnergyManager.EnergyValue, 0.1f);
	}
}
