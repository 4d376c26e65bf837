/*
 * Each saved setting is a static getter or setter over one PlayerPrefs key, and each getter passes
 * the default that applies before the key was ever written. Flags are stored as ints, 1 for true
 * and 0 for false, and read back as true only for exactly 1. Per-gun values append the gun number
 * to a base key. No method here calls PlayerPrefs.Save, so writes reach disk when Unity saves the
 * prefs, such as on a normal quit.
 */
using UnityEngine;
using System;

/// <summary>
/// The player's saved settings and progress, kept in PlayerPrefs. Defaults are those of a new
/// player: sound and notifications on, no energy, full power, the first gun selected.
/// </summary>
public class PreferenceManager {

	public static int NumberOfTimesGameIsPlayed {
		get { return PlayerPrefs.GetInt("NumberOfTimesGameIsPlayed", 0); }
		set { PlayerPrefs.SetInt("NumberOfTimesGameIsPlayed", value); }
	}

	public static bool AdsRemoved {
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	#region settings
	public static bool getSoundStatus () {
		// The default is 1, so sound counts as on until setSoundStatus(false) stores 0.
		return PlayerPrefs.GetInt("SoundStatus", 1) == 1;
	}

	public static void setSoundStatus (bool isOn) {
		PlayerPrefs.SetInt("SoundStatus", isOn ? 1 : 0);
	}

	public static bool getNotificationStatus () {
		return PlayerPrefs.GetInt("NotificationStatus", 1) == 1;
	}
	#endregion

	#region tutorials
	public static bool getGameTutorialShowin () {
		return PlayerPrefs.GetInt("GameTutorialShown", 0) == 1;
	}

	public static bool getStoreTutorialShown () {
		return PlayerPrefs.GetInt("StoreTutorialShown", 0) == 1;
	}

	public static bool getLevel3TutorialShowin () {
		return PlayerPrefs.GetInt("Level3TutorialShown", 0) == 1;
	}

	public static bool getLevel5TutorialShowin () {
		return PlayerPrefs.GetInt("Level5TutorialShown", 0) == 1;
	}
	#endregion

	#region progress
	/// <summary>
	/// The last level completed, 0 before any.
	/// </summary>
	public static int getLevelNumber () {
		return PlayerPrefs.GetInt("LevelNumber", 0);
	}

	public static void setLevelNumber (int level) {
		PlayerPrefs.SetInt("LevelNumber", level);
	}

	/// <summary>
	/// One-based level of the dragon contracts.
	/// </summary>
	public static int getRandomLevelNumber () {
		return PlayerPrefs.GetInt("RandomLevelNumber", 1);
	}

	public static int getXP_LEVEL () {
		return PlayerPrefs.GetInt("XP_LEVEL", 1);
	}

	public static int getKillShots () {
		return PlayerPrefs.GetInt("KillShots", 0);
	}

	public static void upgradeKillShots (int count) {
		// Reads, adds and writes back the same key: with 10 saved, upgradeKillShots(3) stores 13,
		// and a negative count lowers the total.
		PlayerPrefs.SetInt("KillShots", getKillShots() + count);
	}
	#endregion

	#region timers
	public static void setGameCloseTime () {
		// The round-trip "o" form keeps the full precision and the local offset of DateTime.Now,
		// so getGameCloseTime can parse it back without loss.
		PlayerPrefs.SetString("GameCloseTime", DateTime.Now.ToString("o"));
	}

	/// <summary>
	/// DateTime.MinValue when no close time was ever saved.
	/// </summary>
	public static DateTime getGameCloseTime () {
		string time = PlayerPrefs.GetString("GameCloseTime", string.Empty);
		if (time == string.Empty)
			return DateTime.MinValue;
		// InvariantCulture keeps parsing independent of the device's culture settings; a stored
		// string that is not a valid date makes DateTime.Parse throw a FormatException.
		return DateTime.Parse(time, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Energy as a fraction 0..1 of full.
	/// </summary>
	public static float getEnergyValue () {
		// This overload passes no default, so a player with no saved value reads 0, an empty
		// energy bar.
		return PlayerPrefs.GetFloat("EnergyValue");
	}

	public static void setEnergyValue (float value) {
		PlayerPrefs.SetFloat("EnergyValue", value);
	}

	public static float getGenericTimerValue (string id) {
		// Each id gets its own key: id "a" reads "GenericTimer_a", which is 0 until it is first
		// set.
		return PlayerPrefs.GetFloat("GenericTimer_" + id, 0f);
	}

	public static void setGenericTimerValue (string id, float value) {
		PlayerPrefs.SetFloat("GenericTimer_" + id, value);
	}
	#endregion

	#region powers
	public static float getPlayePower () {
		return PlayerPrefs.GetFloat("PlayerPower", 100f);
	}

	public static void setPlayePower (float value) {
		PlayerPrefs.SetFloat("PlayerPower", value);
	}

	public static int getAirStrikeLevel () {
		return PlayerPrefs.GetInt("AirStrikeLevel", 1);
	}

	public static int getMinesLevel () {
		return PlayerPrefs.GetInt("MinesLevel", 1);
	}

	public static int getInvisiabilityLevel () {
		return PlayerPrefs.GetInt("InvisiabilityLevel", 1);
	}
	#endregion

	#region guns
	public static int getSelectedGun () {
		return PlayerPrefs.GetInt("SelectedGun", 1);
	}

	public static int getAirGunCapacity (int gun) {
		// The gun number is appended to the key, so gun 3 reads "AirGunCapacity3" and gets 5 until
		// that is written; the zoom, damage, stability and rate-of-fire getters below are keyed
		// the same way.
		return PlayerPrefs.GetInt("AirGunCapacity" + gun, 5);
	}

	public static float getAirGunZoom (int gun) {
		return PlayerPrefs.GetFloat("AirGunZoom" + gun, 4f);
	}

	public static float getAirGunDamage (int gun) {
		return PlayerPrefs.GetFloat("AirGunDamage" + gun, 50f);
	}

	/// <summary>
	/// A gun's attack is its damage.
	/// </summary>
	public static float getAirGunAttack (int gun) {
		// Has no key of its own, so a stored AirGunDamage changes attack and damage together.
		return getAirGunDamage(gun);
	}

	/// <summary>
	/// Stability in percent; 100 means no sway.
	/// </summary>
	public static float getAirGunStability (int gun) {
		return PlayerPrefs.GetFloat("AirGunStability" + gun, 50f);
	}

	/// <summary>
	/// Seconds between two shots.
	/// </summary>
	public static float getAirGunRateOfFire (int gun) {
		return PlayerPrefs.GetFloat("AirGunRateOfFire" + gun, 1f);
	}

	public static int getAirGunRate1 () {
		// These are fixed keys that stand apart from the per-gun entries: AirGunRate1 is not
		// AirGunRateOfFire1, and each of the four reads 50 until written.
		return PlayerPrefs.GetInt("AirGunRate1", 50);
	}

	public static int getAirGunRate2 () {
		return PlayerPrefs.GetInt("AirGunRate2", 50);
	}

	public static int getAirGunRate3 () {
		return PlayerPrefs.GetInt("AirGunRate3", 50);
	}

	public static int getAirGunRate4 () {
		return PlayerPrefs.GetInt("AirGunRate4", 50);
	}
	#endregion
}
