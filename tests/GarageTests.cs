/*
 * Drives the garage from a new game with Play's commands and checks what the scripts show and
 * save: the car on display, browsing, buying cars, modes and tuning parts, renting, launching the
 * race and resetting. A wait after each click lets the scene's timed work run, and calling
 * Host.Start again reloads the garage to check what was saved.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GarageTests {

	[Fact]
	public void StartShowsTheSavedCarMoneyAndModes () {
		NewGame ();
		PlayerPrefs.SetInt ("carsave", 1);
		PlayerPrefs.SetInt ("plmoney", 4000);
		PlayerPrefsX.SetBool ("m1", true);
		Host.Start ();
		Assert.Equal ("BUGGY(Clone)", Find ("newVehicle").name);
		Assert.Equal (0, Find ("newVehicle").transform.position.z);
		Assert.Equal ("4000", Text ("plmoney"));
		Assert.True (Shown ("mod1") && !Shown ("modn1"));
		Assert.True (Shown ("modn2") && Shown ("b2n") && !Shown ("b2e"));
	}

	[Fact]
	public void BrowsingGoesRoundTheCarsBothWays () {
		NewGame ();
		foreach (int car in new[] { 1, 2, 0 }) {
			// Each wait 0.6 runs 30 frames; browsing forward wraps from MONSTER back to RALLY.
			Do ("click nextcar; wait 0.6");
			Assert.Equal (car, Car.carnum);
		}
		// Going back from RALLY wraps to MONSTER, and only one Player-tagged object is left in the
		// scene.
		Do ("click backcar; wait 0.6");
		Assert.Equal (2, Car.carnum);
		Assert.Single (Engine.Scene (), g => g.tag == "Player");
	}

	[Fact]
	public void GarageMenuShowsTheCarAndWhatMoneyAllows () {
		NewGame ();
		Do ("click nextcar; wait 0.6; click garage; wait 0.1");
		Assert.Equal ("BUGGY", Text ("cartag"));
		// BUGGY's stats as Prefabs builds them for n = 1.
		Assert.Equal (new[] { 60f, 50, 40, 40 }, Get<vehicles> ("Canvas").har.Select (s => s.value));
		Assert.True (Shown ("buynen") && !Shown ("buyen") && !Shown ("take") && !Shown ("rentb"));
		Do ("click admoneyTEMP; wait 0.1");
		Assert.True (Shown ("buyen") && !Shown ("buynen"));
		Do ("click nextcar; wait 0.6");
		Assert.True (Shown ("rentb") && Shown ("buynen"));
		Do ("click ungarage; click backmenu; wait 0.6");
		Assert.Equal (0, Car.carnum);
	}

	[Fact]
	public void BuyingACarSpendsItsPriceAndIsSaved () {
		NewGame ();
		// admoneyTEMP gives 10000 and BUGGY costs 5000, leaving 5000, which the reload still
		// shows.
		Do ("click admoneyTEMP; click nextcar; wait 0.6; click garage; wait 0.1; click buycar; wait 0.1");
		Assert.Equal ("5000", Text ("plmoney"));
		Assert.True (Shown ("take") && !Shown ("buyen"));
		Host.Start ();
		Assert.Equal ("BUGGY(Clone)", Find ("newVehicle").name);
		Assert.Equal ("5000", Text ("plmoney"));
		Assert.True (Car.boughtthis);
	}

	[Fact]
	public void BuyingModesUnlocksThem () {
		NewGame ();
		// Two clicks give 20000; the 3000 mode leaves 17000, and the 9999 mode then leaves 7001.
		Do ("click admoneyTEMP; click admoneyTEMP; click buymode 3000; wait 0.1");
		Assert.True (Shown ("mod1") && !Shown ("mod2"));
		Do ("click buymode 9999; wait 0.1");
		Assert.Equal (7001, PlayerPrefs.GetInt ("plmoney"));
		Host.Start ();
		Assert.True (Shown ("mod1") && Shown ("mod2") && !Shown ("modn2"));
	}

	[Fact]
	public void TuningBuysFitsAndRemovesPartsPerType () {
		NewGame ();
		Do ("click garage; on tuningmenu; click tuningscen true; wait 0.1");
		Assert.True (Shown ("buyen1[0]") && !Shown ("buyen1[1]"));
		Do ("click admoneyTEMP; wait 0.1");
		// 500 is the first of the nine values Prefabs builds for RALLY.
		Assert.Equal ("500", Text ("ppries[0]"));
		Assert.True (Shown ("buyen1[1]"));
		Do ("click SetPart 2; wait 0.1");
		// From 10000 the hood costs 1000, leaving 9000.
		Assert.Equal (9000, PlayerPrefs.GetInt ("plmoney"));
		Assert.True (Shown ("buyen2[3]") && Car.hood [1].activeSelf);
		Assert.Equal ("40", Get<Slider> ("har[3]").value.ToString ());
		Do ("click SetPartType 1; click SetPart 3; wait 0.1");
		// Bumper part 3 takes RALLY's last stat from 30 to 55 and SetPart 4 brings it to 40; after
		// the second SetPart 3 it is 55 again and survives the reload.
		Assert.Equal (55, Car.stata [3]);
		Do ("click SetPart 4; wait 0.1");
		Assert.Equal (40, Car.stata [3]);
		Assert.True (Shown ("buyen3[2]") && !Car.bumper [2].activeSelf);
		Do ("click SetPart 3; wait 0.1");
		Assert.Equal (6000, PlayerPrefs.GetInt ("plmoney"));
		Host.Start ();
		Assert.Equal (55, Car.stata [3]);
	}

	[Fact]
	public void RentingAfterTheAdAndItsEnd () {
		NewGame ();
		Do ("click nextcar; wait 0.6; click nextcar; wait 0.6; click garage; wait 0.1");
		Assert.True (Shown ("rentb"));
		Assert.Contains ("rewardedVideo", Do ("click ShowRewardedAd; wait 0.1"));
		Assert.Equal ("TAKE", Text ("price"));
		Assert.True (Shown ("take") && Shown ("renttimeb") && !Shown ("rentb"));
		Assert.StartsWith ("59:", Text ("timerentt"));
		// Moving the saved rent start two hours back makes the reload treat the rent as over.
		PlayerPrefs.SetString ("hhr", DateTime.Now.AddHours (-2).ToString ());
		PlayerPrefs.SetInt ("carsave", 2);
		Host.Start ();
		Assert.True (Shown ("rentendnotif") && !Shown ("aenormr"));
		Assert.False (PlayerPrefsX.GetBool ("rentnow2"));
		Do ("click resetendrent; wait 0.6");
		Assert.Equal (0, Car.carnum);
	}

	[Fact]
	public void LaunchLoadsTheRaceInTheMode () {
		NewGame ();
		Do ("click LunchGame 1; wait 0.1");
		Assert.Equal (1, Game.gamemod);
		Assert.True (Shown ("trig"));
	}

	[Fact]
	public void TemporaryMoneyIsNotSavedAndResetClearsAll () {
		NewGame ();
		Do ("click admoneyTEMP; wait 0.1");
		Assert.Equal ("10000", Text ("plmoney"));
		// resetTEMP runs after buying a mode, yet after the reload neither the money nor the mode
		// remains.
		Do ("click buymode 3000; click resetTEMP");
		Host.Start ();
		Assert.Equal ("0", Text ("plmoney"));
		Assert.False (Shown ("mod1"));
	}
}
