/*
 * Plays the race in its three modes from a new game and checks the countdown, enemy wrecks, the
 * hill, the boss, the clock, the end screen's sums, restarts, pause and enemy parts. Damage,
 * physics and hill visits are faked with set, enter and exit commands, and Play.Race leaves each
 * race just past its countdown.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RaceTests {

	[Fact]
	public void RaceStartsWithTheTunedCarHeldThroughTheCountdown () {
		NewGame ();
		// Nine flags with only index 1 set, saved for car 0, so the launched car wears hood[1].
		bool[] hood2 = Enumerable.Range (0, 9).Select (i => i == 1).ToArray ();
		PlayerPrefsX.SetBool ("t2save0", true);
		PlayerPrefsX.SetBoolArray ("s2save0", hood2);
		PlayerPrefsX.SetBoolArray ("e2save0", hood2);
		Do ("click LunchGame 0; wait 0.1");
		Find ("targetplayer").GetComponent<Rigidbody> ().velocity = new Vector3 (5, 0, 0);
		// Partway through the countdown the speed given to the car is gone, so it is held in
		// place.
		Do ("wait 2.5");
		Assert.Equal (0, Find ("targetplayer").GetComponent<Rigidbody> ().velocity.x);
		Assert.True (Shown ("o3") && !Shown ("hud"));
		Assert.True (Get<carstatistica> ("targetplayer").hood [1].activeSelf);
		Do ("wait 3.5");
		Assert.True (Shown ("hud") && !Game.countdown);
		Assert.Equal ("3:00", Text ("timeText"));
	}

	[Fact]
	public void WreckingAllThreeEnemiesWins () {
		Race (0);
		Assert.All (new[] { "currentenemyone", "currentenemytwo", "currentenemythree" }, e => Assert.Same (Find ("targetplayer").transform, Get<FollowAI> (e).target));
		Do ("set currentenemyone Motor.health 0; wait 0.1; set currentenemyone Motor.health 0; wait 0.1");
		Assert.Equal (3, Game.position);
		Assert.Equal ("skull", Get<aiparts> ("currentenemyone").skull.GetComponent<SpriteRenderer> ().sprite.name);
		// Fourteen seconds after the last wreck the end screen reads YOU WIN with mode 0's bonus
		// of 1000.
		Do ("set currentenemytwo Motor.health 0; set currentenemythree Motor.health 0; wait 14");
		Assert.Equal ("YOU WIN", Text ("endtext"));
		Assert.Equal ("WIN +1000", Text ("WINt"));
	}

	[Fact]
	public void TheHillScoresAloneFasterThanWithOneEnemyAndNotWithTwo () {
		Race (1);
		trigger hill = Get<trigger> ("trig");
		Assert.Same (Find ("targetplace").transform, Get<FollowAI> ("currentenemyone").target);
		// Alone, 8 seconds give 149 points; 8 more with one enemy add only 72 and with two add
		// none, while the texture goes green, yellow, red.
		Do ("enter trig targetplayer; wait 8");
		Assert.Equal ("149 / 1500", hill.t1.text);
		Assert.Equal ("green", Get<Renderer> ("trig").material.mainTexture.name);
		Do ("enter trig currentenemyone; wait 8");
		Assert.Equal ("221 / 1500", hill.t1.text);
		Assert.Equal ("yellow", Get<Renderer> ("trig").material.mainTexture.name);
		Do ("enter trig currentenemytwo; wait 8");
		Assert.Equal ("221 / 1500", hill.t1.text);
		Assert.Equal ("red", Get<Renderer> ("trig").material.mainTexture.name);
		// With both enemies out the points reach 1500 within 85 seconds, and mode 1 pays 1500.
		Do ("exit trig currentenemyone; exit trig currentenemytwo; wait 85");
		Assert.Equal ("YOU WIN", Text ("endtext"));
		Assert.Equal ("WIN +1500", Text ("WINt"));
	}

	[Fact]
	public void TheBossDamageBecomesTheBonus () {
		Race (2);
		monster boss = Get<monster> ("enemyboss");
		Assert.Equal ("1000 / 1000", boss.t1.text);
		Assert.Same (Find ("targetplayer").transform, Get<FollowAI> ("enemyboss").target);
		// Health 0.4 shows 400 of 1000; the missing 600 becomes the damage bonus once the player
		// is wrecked.
		Do ("set enemyboss Motor.health 0.4; wait 0.1");
		Assert.Equal ("400 / 1000", boss.t2.text);
		Do ("set targetplayer Motor.health 0; wait 14");
		Assert.Equal ("DAMAGE: +600", Text ("DAMAGEt"));
	}

	[Fact]
	public void TheClockRunsOutOrThePlayerIsWrecked () {
		Race (0);
		// 170.5 seconds in, the clock shows 0:10 at size 31, a second later size 28, and 13.5
		// seconds more end the race with TIME UP.
		Do ("wait 170.5");
		Assert.Equal ("0:10", Text ("timeText"));
		Assert.Equal (31, Get<UnityEngine.UI.Text> ("timeText").fontSize);
		Do ("wait 1");
		Assert.Equal (28, Get<UnityEngine.UI.Text> ("timeText").fontSize);
		Do ("wait 13.5");
		Assert.Equal ("TIME UP", Text ("endtext"));
		Race (1);
		Do ("set targetplayer Motor.health 0; wait 3.1");
		Assert.Equal ("YOU DEAD", Text ("endtext"));
	}

	[Fact]
	public void TheEndScreenAddsTheBonusesToTheSavedMoney () {
		NewGame ();
		PlayerPrefs.SetInt ("plmoney", 500);
		Do ("click LunchGame 0; wait 6; set currentenemyone Motor.health 0; set targetplayer StuntDetect.score 50.5; wait 7");
		Do ("set targetplayer Motor.health 0; wait 14");
		// From 500 saved: position 100, time 20 and score 50 from 50.5 make 170 cash, saved as
		// 670.
		Assert.Equal ("POSITION: 3 +100", Text ("POSITIONt"));
		Assert.Equal ("TIME BONUS: +20", Text ("TIMEt"));
		Assert.Equal ("SCORE: +50", Text ("SCOREt"));
		Assert.Equal ("CASH: +170", Text ("CASHt"));
		Assert.Equal ("TOTAL CASH: 670", Text ("TOTALt"));
		Assert.Equal (670, PlayerPrefs.GetInt ("plmoney"));
		Assert.True (Shown ("b1") && Shown ("b2") && Shown ("b3") && !Shown ("b01"));
	}

	[Fact]
	public void RestartShowsAnAdOnlyAfterALoss () {
		Race (0);
		Do ("set currentenemyone Motor.health 0; set currentenemytwo Motor.health 0; set currentenemythree Motor.health 0; wait 0.1");
		// After a win Restartvoid 1 shows no ad and starts a new countdown; after a loss
		// Restartvoid 0 shows one and blacks the screen, and 2.1 seconds later the garage canvas
		// is back.
		Assert.DoesNotContain ("[ad", Do ("click Restartvoid 1; wait 2.1"));
		Assert.True (Game.countdown);
		Do ("wait 6; set targetplayer Motor.health 0; wait 0.1");
		Assert.Contains ("[ad", Do ("click Restartvoid 0"));
		Assert.True (Shown ("blackscr"));
		Do ("wait 2.1");
		Assert.NotNull (GameObject.Find ("Canvas"));
	}

	[Fact]
	public void PauseStopsTheClockAndMutes () {
		Race (0);
		Do ("click PauseVoid true; wait 0.1");
		string clock = Text ("timeText");
		Do ("wait 2");
		Assert.Equal (clock, Text ("timeText"));
		// Pausing mutes and freezes the clock; unpausing restores both.
		Assert.Equal (0, AudioListener.volume);
		Do ("click PauseVoid false; wait 1.1");
		Assert.NotEqual (clock, Text ("timeText"));
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void EnemiesWearRandomPartsAndAMarker () {
		Race (0);
		aiparts enemy = Get<aiparts> ("currentenemyone");
		// The three hoods and three bumpers, in order, are shown exactly where the first six
		// entries of e1 are true.
		Assert.Equal (enemy.e1.Take (6), enemy.hood.Concat (enemy.bumper).Select (p => p.activeSelf));
		Do ("set currentenemyone aiparts.aim true; wait 0.1");
		Assert.Equal ("aim", enemy.skull.GetComponent<SpriteRenderer> ().sprite.name);
		Do ("set currentenemyone VehicleParent.groundedWheels 0; wait 0.5");
		// The marker drops to -3 when no wheel is grounded and returns to 2 with four.
		Assert.Equal (-3, enemy.skull.transform.localPosition.y);
		Do ("set currentenemyone VehicleParent.groundedWheels 4; wait 0.5");
		Assert.Equal (2, enemy.skull.transform.localPosition.y);
		Race (2);
		Assert.DoesNotContain (true, Get<aiparts> ("enemyboss").e1);
	}
}
