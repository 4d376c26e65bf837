// Ads and analytics, JSON helpers and utilities, then the rules the utilities
// rest on.
using System.Linq;
using GoogleMobileAds.Android;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

public class UtilityTests : GameTest
{
	[Fact]
	public void ServiceRequestsReachTheirStandInsAndTapjoyFailureIsHandled () {
		Scenes.Load ("services");
		Engine.Step ();
		// The first frame and this resume must between them produce exactly two Upsight app-open
		// requests.
		Engine.SendToAll ("OnApplicationPause", false);
		// A Tapjoy connect callback is fed in, and the log must then hold both the connect-failed
		// handler's line and the action-complete line.
		TapjoyPlugin.TapjoyConnectSuccess ("connected");
		AdViews views = CommandReader.Find ("AdViews").GetComponent<AdViews> ();
		views.RequestClients ();
		// A logged event reaches GameAnalytics with the design prefix.
		Constants.LogGAEvent ("Level3:Store:Coins25");
		Assert.Equal (2, Debug.history.Count (l => l == "Upsight: requestAppOpen"));
		Assert.Contains ("C#: HandleTapjoyConnectFailed", Debug.history);
		Assert.Contains ("Tapjoy: ActionComplete YOUR_TAPJOY_ACTION_ID", Debug.history);
		Assert.Contains ("GameAnalytics: design Level3:Store:Coins25", Debug.history);
		// Requesting clients wires the AdViews component as the listener of both the banner and
		// the interstitial.
		Assert.Same (views, ((AndroidBannerClient)views.banner).listener);
		Assert.Same (views, ((AndroidInterstitialClient)views.interstitial).listener);
	}

	[Fact]
	public void JsonSamplesRoundTripAndMiniJsonKeepsShapes () {
		Scenes.Load ("json");
		new JNSimpleObjectSample ().Sample ();
		new JNBsonSample ().Sample ();
		// The first and third log entries come from the simple-object sample.
		Assert.Equal (new[] { "4", "Simple Object" }, new[] { Debug.history[0], Debug.history[2] });
		InAppJson json = CommandReader.Find ("InAppJson").GetComponent<InAppJson> ();
		// MiniJSON numbers come back as doubles, so 25 reads as 25.0. Parsing an array as a table,
		// or an object as a list, yields null rather than an empty result.
		Assert.Equal ("{\"gold\":25}", json.TableJson ());
		Assert.Equal ("{\"status\":\"purchased\"}", json.DictionaryJson ());
		Assert.Equal (25.0, "{\"gold\":25}".hashtableFromJson ()["gold"]);
		Assert.Equal (2, "[1,{}]".arrayListFromJson ().Count);
		Assert.Null ("[1,2]".hashtableFromJson ());
		Assert.Null ("{}".arrayListFromJson ());
	}

	[Fact]
	public void TextIsSetAndCountsToItsTargetAndPauseStopsTime () {
		Scenes.Load ("utils");
		TextMesh text = CommandReader.Find ("CoinText").GetComponent<TextMesh> ();
		Methods.UpdateText (text, "75");
		Assert.Equal ("75", text.text);
		// The counter climbs from 0 to 100 over 2 s: halfway it reads 40 to 60, and just past the
		// end it shows exactly 100.
		Methods.AnimateText (CommandReader.Find ("Player").GetComponent<PlayerScript> (), text, 0, 100, 2);
		Engine.Run (1);
		Assert.InRange (int.Parse (text.text), 40, 60);
		Engine.Run (1.1f);
		Assert.Equal ("100", text.text);
		// (2.5 - 0) / (10 - 0) = 0.25.
		Assert.Equal (0.25f, Methods.getPercentage (0, 10, 2.5f));
		// Pausing sets the time scale to 0, and resuming sets it back to 1.
		Methods.pauseGame ();
		Assert.Equal (0f, Time.timeScale);
		Methods.resumeGame ();
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void RandomNumbersStayWithinTheirBounds () {
		// Over 200 draws from (5, 8), each of 5, 6 and 7 appears and 8 never does, so the upper
		// bound is exclusive. Equal bounds return that bound.
		int[] draws = Enumerable.Range (0, 200).Select (i => Methods.getRandomNumber (5, 8)).ToArray ();
		Assert.Equal (new[] { 5, 6, 7 }, draws.Distinct ().OrderBy (d => d));
		Assert.Equal (4, Methods.getRandomNumber (4, 4));
	}

	[Fact]
	public void SubsetsAreAllThereSortedByLength () {
		// Expects 15 distinct strings, the count of non-empty subsets of four letters (2^4 - 1),
		// listed by non-decreasing length.
		var subsets = Methods.generateSubset ("abcd");
		Assert.Equal (15, subsets.Distinct ().Count ());
		Assert.Equal (subsets.Select (s => s.Length).OrderBy (l => l), subsets.Select (s => s.Length));
	}

	[Fact]
	public void SoundIsSkippedWhenOffOrAlreadyPlaying () {
		Scenes.Load ("utils");
		AudioSource sound = CommandReader.Find ("Sound").GetComponent<AudioSource> ();
		// Half a second after the first call the sound is playing. A second call while it plays
		// must not start it over, and the sound has stopped 1.1 s after the first call.
		Methods.playSound (sound);
		Engine.Run (0.5f);
		Assert.True (sound.isPlaying);
		Methods.playSound (sound);
		Engine.Run (0.6f);
		Assert.False (sound.isPlaying);
		// With sound turned off, the call plays nothing.
		PreferenceManager.setSoundStatus (false);
		Methods.playSound (sound);
		Assert.False (sound.isPlaying);
	}
}
