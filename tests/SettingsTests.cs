/*
 * Plays the game's settings menu through the Play helpers: each test starts a new game, drives
 * clicks and waits as script strings, then checks on-screen text, shown objects, engine state and
 * saved PlayerPrefs. The tests cover quality, shadows, music, controls and volume, then check that
 * settings survive a scene start and that one music object keeps playing across scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class SettingsTests {

	[Fact]
	public void QualityCyclesBothWays () {
		NewGame ();
		// Each plus click moves one step and wraps, so from the start the text runs GOOD (level
		// 2), LOW (0), DEFAULT (1).
		foreach (var (text, level) in new[] { ("GOOD", 2), ("LOW", 0), ("DEFAULT", 1) }) {
			Do ("click graficspl; wait 0.1");
			Assert.Equal (text, Text ("gtext"));
			Assert.Equal (level, QualitySettings.GetQualityLevel ());
		}
		// A minus click from DEFAULT wraps back to LOW; the saved "qual" value is checked as well.
		Do ("click graficsml; wait 0.1");
		Assert.Equal ("LOW", Text ("gtext"));
		Assert.Equal (2, PlayerPrefs.GetInt ("qual"));
	}

	[Fact]
	public void ShadowsToggle () {
		NewGame ();
		Do ("click shadows");
		Assert.Equal (LightShadows.Soft, Get<Light> ("dlight").shadows);
		// Turning shadows on must show "shv", hide "shx" and save true under "shadowssave".
		Assert.True (Shown ("shv") && !Shown ("shx") && PlayerPrefsX.GetBool ("shadowssave"));
		Do ("click shadows");
		Assert.Equal (LightShadows.None, Get<Light> ("dlight").shadows);
		Assert.True (Shown ("shx"));
	}

	[Fact]
	public void MusicButtonStopsAndStartsTheMusic () {
		NewGame ();
		AudioSource sound = GameObject.FindWithTag ("music").GetComponent<AudioSource> ();
		Do ("click music; wait 0.1");
		Assert.False (sound.isPlaying);
		Assert.True (Shown ("mx") && !Shown ("mv"));
		Do ("click music; wait 0.1");
		Assert.True (sound.isPlaying);
		Assert.True (Shown ("mv") && PlayerPrefsX.GetBool ("musssave"));
	}

	[Fact]
	public void ControlsSwitchAndTheRaceButtonsFollow () {
		NewGame ();
		Do ("click controlspl; wait 0.1");
		Assert.Equal ("BUTTONS", Text ("ctext"));
		Do ("click controlspl; wait 0.1");
		Assert.Equal ("ACCELEROMETER", Text ("ctext"));
		// After the scene starts, the label must still read BUTTONS and the race buttons must be
		// shown.
		Do ("click controlsml; click LunchGame 0; wait 0.2");
		Assert.Equal ("BUTTONS", Text ("ctext"));
		Assert.True (Shown ("buttons"));
		Do ("click controlsml; wait 0.1");
		Assert.False (Shown ("buttons"));
	}

	[Fact]
	public void VolumeMovesWhileHeldAndReachesOff () {
		NewGame ();
		// The test's own steps use -1 and 1 to hold a button down and 0 to let it go, so the level
		// moves with hold time.
		Do ("click Setsp -1; wait 0.5");
		Assert.Equal ("75", Text ("stext"));
		Assert.Equal (0.75f, AudioListener.volume);
		Do ("wait 2; click Setsp 1; wait 0.1; click Setsp 0");
		Assert.Equal ("5", Text ("stext"));
		Do ("click Setsp -1; wait 0.2; click Setsp 0; wait 0.1");
		Assert.Equal ("OFF", Text ("stext"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("soundlvl"));
	}

	[Fact]
	public void EverySettingComesBackWhenASceneStarts () {
		NewGame ();
		// One step of each setting, then a scene start; the 0.2 s minus hold lands on 90.
		Do ("click graficspl; click shadows; click music; click controlspl; click Setsp -1; wait 0.2; click Setsp 0; click LunchGame 0; wait 0.2");
		Assert.Equal ("GOOD", Text ("gtext"));
		Assert.Equal (LightShadows.Soft, Get<Light> ("dlight").shadows);
		Assert.True (Shown ("mx") && !Shown ("mv"));
		Assert.Equal ("BUTTONS", Text ("ctext"));
		Assert.Equal ("90", Text ("stext"));
		Assert.Equal (0.9f, AudioListener.volume, 3);
	}

	[Fact]
	public void OneMusicObjectPlaysTracksOneAfterAnother () {
		NewGame ();
		AudioSource sound = GameObject.FindWithTag ("music").GetComponent<AudioSource> ();
		Assert.True (sound.isPlaying);
		sound.Stop ();
		// Waiting one clip length after a stop must find the track playing again.
		Do ("wait " + sound.clip.length);
		Assert.True (sound.isPlaying);
		Do ("click LunchGame 0; wait 0.2; click Restartvoid 0; wait 2.1");
		// After two scene loads only one object tagged music must exist, and it is still the first
		// source.
		Assert.Single (Engine.Scene (), g => g.tag == "music");
		Assert.True (sound.isPlaying);
	}
}
