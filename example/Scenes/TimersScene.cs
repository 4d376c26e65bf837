// Scene "timers": two GenericTimers with their own ids, a 10-minute gift and a 2-minute spin.
using UnityEngine;

public static class TimersScene
{
	public static void Build () {
		GenericTimer gift = Scenes.Add<GenericTimer> ("GiftTimer");
		gift.id = "gift";
		gift.maxSecToCompleteTimer = 600;
		GenericTimer spin = Scenes.Add<GenericTimer> ("SpinTimer");
		spin.id = "spin";
		spin.maxSecToCompleteTimer = 120;
		spin.maxTimerValue = 10;
	}
}
