using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game-wide state shared between scenes: level flags and counters, the analytics event-flow
/// strings, the player's coins and cash, and a few math and text helpers.
/// </summary>
public class Constants {

	public enum AdType {
		UNITY = 2
	}

	public enum AdRefferalType {
		PAUSEMENU,
		FAILPANEL
	}

	public enum Android_Scene {
		GAMEPLAY,
		STORE
	}

	public enum Bullet_Pattern {
		STRIGHT,
		FOLLOW
	}

	// Power levels from which the airstrike and mines move up a tier.
	public const int LV_AIRSTRIKE_2 = 7;
	public const int LV_AIRSTRIKE_3 = 13;
	public static int AIRSTRIKE_DAMAGE = 30;

	#region level state
	public static int Selected_Level = 1;
	public static string LevelType = Sniper3DLevelWindow.LevelType.Mission.ToString();
	public static string Level_Message = string.Empty;
	public static int Level_XP;
	public static int CashReward;
	public static Android_Scene Current_Scene;

	public static bool BeginPressed;
	public static bool DontPause;
	public static bool isGameOver;
	public static bool LevelFail;
	public static bool MenuFromPause;
	public static bool StoreFromMenu;
	public static bool CashSelected;
	public static bool KillShotActive;
	public static bool DoubleFoldBegin;
	public static bool ZoomPressed;
	public static bool ZoomControllerPressed;
	public static bool IsFirstBulletFired;
	public static bool IsKilledByPlayer;
	public static bool CivillianWasCop;
	public static bool isGotHit;
	public static bool isDeadByBite;
	public static bool FireDragonAttackStart;
	public static bool FlyingDragonAttackStart;
	public static bool SNIPER_3D_GAMEPLAY_TUTORIAL;

	public static int Bullet_Fired;
	public static int HeadShots;
	public static int totalSpawn;
	public static int killBonus;
	public static int kill_count_tank;
	public static int kill_count_copter;
	public static int KIll_count_dragons;
	public static int Total_Dragons;
	public static int currentSelectedGunAttack;
	#endregion

	#region store and promo
	public static WeaponInfo discountedWeaponInfo;
	public static bool shouldShowPromoWeapon;
	public static bool hasPlayedWithPromo;
	public static bool isComingFromGameplay;
	// Local prices by product id, filled when the store answers.
	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();
	#endregion

	#region event flow
	public static string EventFlowString = string.Empty;
	public static string EventFlowString2 = string.Empty;
	public static string EventTutorialString = "Welcome";

	public static void ReportEventFlowString () {
		Debug.Log("EventFlow: " + EventFlowString);
	}

	public static void AppendAndLog (ref string flow, string tag) {
		flow += tag;
		Debug.Log("EventFlow: " + flow);
	}

	/// <summary>
	/// Appends only to a flow that already holds the marker, e.g. ":Begin" after "Welcome".
	/// </summary>
	public static void AppendIfContainsAndLog (ref string flow, string tag, string marker) {
		if (flow.Contains(marker)) {
			AppendAndLog(ref flow, tag);
		}
	}

	public static void LogGAEvent (string eventName) {
		SingeltonBase<GAManager>.Instance.LogDesignEvent(eventName);
	}
	#endregion

	#region coins and cash
	public static int getPlayerCoins () {
		return PlayerPrefs.GetInt("PlayerCoins", 0);
	}

	public static void decrementPlayerCoins (int amount) {
		PlayerPrefs.SetInt("PlayerCoins", getPlayerCoins() - amount);
	}

	public static int getPlayerCash () {
		return PlayerPrefs.GetInt("PlayerCash", 0);
	}

	public static bool getIsGunUnLocked (int gunId) {
		// The first gun is owned from the start.
		return PlayerPrefs.GetInt("GunUnlocked" + gunId, gunId == 1 ? 1 : 0) == 1;
	}

	/// <summary>
	/// Kills so far in this level: the level's enemies less those still standing.
	/// </summary>
	public static int getLevelKP () {
		return Object.FindObjectOfType<Sniper3DEnemyHandler>().totalEnemies - LMC.g_enemyUnitsRemaining;
	}
	#endregion

	#region helpers
	/// <summary>
	/// Finds a sound by its object's name under the SoundContainer-tagged object; null when absent.
	/// </summary>
	public static AudioSource getAudioFromContainer (string soundName) {
		GameObject container = GameObject.FindGameObjectWithTag("SoundContainer");
		foreach (AudioSource source in container.GetComponentsInChildren<AudioSource>()) {
			if (source.gameObject.name == soundName) {
				return source;
			}
		}
		return null;
	}

	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -180f)
			angle += 360f;
		if (angle > 180f)
			angle -= 360f;
		return Mathf.Clamp(angle, min, max);
	}

	/// <summary>
	/// Size of the shortest turn between two angles in degrees, 0..180.
	/// </summary>
	public static float AngleDiff (float a, float b) {
		float diff = (b - a) % 360f;
		if (diff > 180f)
			diff -= 360f;
		if (diff < -180f)
			diff += 360f;
		return Mathf.Abs(diff);
	}

	/// <summary>
	/// Wraps text at spaces so no line is longer than lineLength characters (a longer word keeps
	/// its own line).
	/// </summary>
	public static string ResolveTextSize (string text, int lineLength) {
		string result = string.Empty;
		string line = string.Empty;
		foreach (string word in text.Split(' ')) {
			if (line.Length > 0 && line.Length + 1 + word.Length > lineLength) {
				result += line + "\n";
				line = word;
			} else {
				line = line.Length > 0 ? line + " " + word : word;
			}
		}
		return result + line;
	}
	#endregion
}
