/*
 * Drives the game through Game.Command as a player would, then checks the scene, the loaded level
 * and the saved preferences. Each test inherits a fresh start on level 0 from GameTest, so a test
 * that needs saved values writes them to its own file and calls Game.Start again, which rereads
 * that file. A wait of s seconds runs round(s × 30) frames, so timed tests bracket a delay between
 * two waits, such as 1.9 and 2.0 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each of the game's jobs, driven as a player would through the example's levels.
public class Jobs : GameTest {
	[Fact]
	public void PlayOpensTheMissionSelect () {
		// The menu level's object is named UI, so the button command sends this message to its
		// scripts.
		Run ("button FuncGamePlay");
		Assert.Equal ("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeTogglesTheQuitPanelCancelHidesItAndQuitEnds () {
		// A key is seen by the next frame only, because the engine clears pressed keys at the end
		// of each frame.
		Run ("key escape");
		Assert.True (Shown ("img_quit"));
		Assert.False (Shown ("img_menu"));
		Run ("key escape");
		Assert.False (Shown ("img_quit"));
		Run ("key escape", "button FunCancel");
		Assert.False (Shown ("img_quit"));
		Assert.True (Shown ("img_menu"));
		Run ("button FunQuit");
		Assert.True (Application.hasQuit);
	}

	[Theory]
	[InlineData (RuntimePlatform.IPhonePlayer, "https://itunes.apple.com/us/app/", "https://itunes.apple.com/us/developer/")]
	[InlineData (RuntimePlatform.Android, "https://play.google.com/store/apps/details?id=", "https://play.google.com/store/apps/developer?id=")]
	public void RateAndMoreOpenThePagesOfThePlatform (RuntimePlatform platform, string store, string developer) {
		// Starting again under another platform replaces the level built by the base constructor,
		// and Printed captures the lines that Application.OpenURL writes, one for each button, in
		// order.
		Game.Start (prefs, platform);
		var opened = Printed ("button Rate", "button FuncMore").Split (Environment.NewLine);
		Assert.StartsWith ("open " + store, opened[0]);
		Assert.StartsWith ("open " + developer, opened[1]);
	}

	[Fact]
	public void SoundOffAndOnAreSavedAcrossRestarts () {
		Run ("button FunSoundOff");
		// Game.Start reopens the same file and drops the values held in memory, so the volume and
		// icons after it can come only from what was written to disk.
		Game.Start (prefs);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Shown ("sound_off"));
		Assert.False (Shown ("sound_on"));
		Run ("button FunSoundOn");
		Game.Start (prefs);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Shown ("sound_on"));
	}

	[Fact]
	public void MissionSelectLocksMissionsWithoutSavedFlagsAndItsButtonsLead () {
		// The base constructor already opened this file, and Save writes the flag to it before the
		// restart reads it back.
		PlayerPrefs.SetString ("MissionthreeClear", "True");
		PlayerPrefs.Save ();
		Game.Start (prefs);
		Run ("button FuncGamePlay");
		Assert.True (Shown ("img_mission2"));
		Assert.False (Shown ("btn_mission2"));
		Assert.True (Shown ("btn_mission3"));
		Assert.False (Shown ("img_mission3"));
		Assert.False (Shown ("btn_mission4") || Shown ("btn_mission5"));
		string[] missions = { "FunLevelOne", "FunLevelTwo", "FunLevelThree", "FunLevelFour", "FunLevelFive" };
		// FunBack is expected to lead to level 0, the menu, so the loop presses play again before
		// the next mission.
		for (int i = 0; i < missions.Length; i++) {
			Run ("button " + missions[i]);
			Assert.Equal ("Mission" + (i + 1), Application.loadedLevelName);
			Run ("button FunBack");
			Assert.Equal (0, Application.loadedLevel);
			Run ("button FuncGamePlay");
		}
		Run ("key escape");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsTheScoreAndTheSavedBestScore () {
		PlayerPrefs.SetInt ("HighScore", 1234);
		PlayerPrefs.Save ();
		Game.Start (prefs);
		Run ("button FunLevelOne");
		Assert.Equal ("0", GameObject.Find ("uscore").GetComponent<Text> ().text);
		Assert.Equal ("1234", GameObject.Find ("ubestscore").GetComponent<Text> ().text);
	}

	[Fact]
	public void PKeyEscapeAndTheTopRightButtonPauseAndFunPauseResumes () {
		Run ("button FunLevelOne");
		// The count is read first because the shared AdsManager outlives restarts.
		var ads = AdsManager.SharedObject ().interstitials;
		foreach (var pause in new[] { "key p", "key escape", "click 1200 50" }) {
			// At timeScale 0 each frame gets a deltaTime of 0, so the second of waiting adds no
			// scaled time.
			Run (pause, "wait 1");
			Assert.Equal (0, Time.timeScale);
			Assert.True (Shown ("img_pause"));
			Assert.False (Shown ("player"));
			Assert.Null (GameObject.FindWithTag ("sight"));
			if (pause == "key p")
				Assert.Equal (ads + 1, AdsManager.SharedObject ().interstitials);
			Run ("button FunPause");
			Assert.Equal (1, Time.timeScale);
			Assert.False (Shown ("img_pause"));
			Assert.True (Shown ("player"));
			Assert.False (Shown ("pause camera"));
		}
	}

	[Fact]
	public void KillsPastTheTargetCompleteTheMissionAndNextOpensTheNext () {
		// Mission 1 has a target of 2 and three zombies: two kills do not end it even after 3
		// seconds, and the third shows the screen 2 seconds later, checked at 57 and 60 frames.
		Run ("button FunLevelOne", "kill", "kill", "wait 3");
		Assert.False (Shown ("img_levelcomplete"));
		Run ("kill", "wait 1.9");
		Assert.False (Shown ("img_levelcomplete"));
		Run ("wait 0.1");
		Assert.True (Shown ("img_levelcomplete"));
		Run ("button FunNext");
		Assert.Equal ("Mission2", Application.loadedLevelName);
		Game.Start (prefs);
		Assert.Equal (5000, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (5000, PlayerPrefs.GetInt ("HighScore"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MissiontwoClear"));
	}

	[Fact]
	public void ZombiesReachTheCivilianKillItAndTheMissionFails () {
		// zombie3 starts at x 0, straight behind civilian1 and 40 units away at speed 1, so the
		// loop allows up to 60 seconds.
		Run ("button FunLevelOne", "wait 2");
		var zombie = GameObject.Find ("zombie3");
		var civilian = GameObject.Find ("civilian1");
		Assert.Equal ("walk", zombie.animation.clip);
		Assert.Equal (civilian.transform.position, zombie.GetComponent<NavMeshAgent> ().destination);
		for (int i = 0; i < 600 && zombie.animation.clip != "attack2"; i++)
			Run ("wait 0.1");
		Assert.Equal ("attack2", zombie.animation.clip);
		Run ("wait 0.7");
		Assert.Equal ("maleDeath03", civilian.animation.clip);
		Assert.True (Shown ("Blood Splatter(Clone)"));
		Run ("wait 2.1");
		Assert.False (Shown ("img_levelfailedZombies"));
		Run ("wait 0.3");
		Assert.True (Shown ("img_levelfailedZombies"));
		Assert.False (Shown ("player"));
		Assert.True (Shown ("pause camera"));
	}

	[Fact]
	public void CiviliansRunToTheirSpotStandAndFaceTheFirstZombie () {
		Run ("button FunLevelOne");
		var civilian = GameObject.Find ("civilian1");
		// civilian1 runs 4 units at speed 3.5, about 1.14 seconds, and the engine puts an agent
		// exactly on its destination on the last step, so the equality below holds.
		Assert.Equal ("maleRun", civilian.animation.clip);
		Run ("wait 2");
		Assert.Equal ("maleIdle", civilian.animation.clip);
		Assert.Equal (GameObject.Find ("civilian1 spot").transform.position, civilian.transform.position);
		AssertFacing ("civilian1", "zombie1");
		// Three kills remove every zombie of mission 1, and the engine prints an exception's type
		// name, so its absence shows that nothing throws with no zombie left.
		Assert.DoesNotContain ("Exception", Printed ("kill", "kill", "kill", "wait 0.1"));
	}

	[Fact]
	public void GameOverShowsItsScreenTwoSecondsLater () {
		Run ("button FunLevelOne", "gameover", "wait 1.9");
		Assert.False (Shown ("img_levelfailedCivilian"));
		Run ("wait 0.1");
		Assert.True (Shown ("img_levelfailedCivilian"));
		Assert.False (Shown ("player"));
	}

	[Fact]
	public void RetryReloadsTheMissionWithScoreZero () {
		// Mission 2 has a target of 4, so five kills pass it.
		Run ("button FunLevelTwo", "kill", "kill", "kill", "kill", "kill", "wait 2");
		Assert.True (Shown ("img_levelcomplete"));
		Run ("button FunRetry");
		Assert.Equal ("Mission2", Application.loadedLevelName);
		Assert.Equal (0, Gui_controller.score);
		Assert.False (Shown ("img_levelcomplete"));
		Assert.True (Shown ("zombie1"));
	}
}
