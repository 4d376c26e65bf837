// Scene "utils": what the static utilities reach for: the Player (tag Player, its PlayerScript
// idle, used for its string helpers), a coin TextMesh, a sound and the level info holder.
using UnityEngine;

public static class UtilsScene
{
	public static void Build () {
		Scenes.Add<PlayerScript> ("Player", null, "Player").enabled = false;
		Scenes.Add<TextMesh> ("CoinText");
		Scenes.Add<AudioSource> ("Sound").clip = new AudioClip ("coin", 1f);
		Sniper3DLevelInfo info = Scenes.Add<Sniper3DLevelInfo> ("LevelInfo");
		info._LevelData = new[] { new Sniper3DLevelData { Title = "Rooftop", CashCost = 500, EnergyCost = 10, RecommendedGunId = 2 } };
	}
}
