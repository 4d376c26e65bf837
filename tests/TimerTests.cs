// Energy, health and generic timers (J12, J13, J14).
using UnityEngine;
using Xunit;

public class TimerTests
{
	[Fact]
	public void EnergyRefillsWithPlayTimeAndUseTakesOneLevel () {
		PlayerPrefs.DeleteAll ();
		Scenes.Load ("energy");
		Engine.Run (300);
		Assert.Equal (50f, EnergyManager.EnergyValue, 0.1f);
		EnergyManager.UseEnergy ();
		Assert.Equal (40f, EnergyManager.EnergyValue, 0.1f);
	}
}
