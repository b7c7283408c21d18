/*
 * Plays the game as a player would, each test from the fresh main menu that the constructor
 * builds. Actions go through Example.Act, which runs one frame after each; a button that calls
 * LoadLevel therefore shows its new scene on that same frame, because Engine.Frame loads a pending
 * level first. The tests then read what the frames left behind: objects by name, their Text,
 * PlayerPrefs, AudioListener.pause, Time.timeScale and the Engine.happened log. The engine's state
 * is static, so the tests rely on running one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the scenes as the example builds them, with its actions and frames. The engine's state is
/// static, so the tests of this one class run one at a time, each from a fresh start at the main menu.
/// </summary>
public class GameTests {

	/// <summary>
	/// Engine.Reset clears PlayerPrefs, the scenes and the clock, but not these static flags, so a
	/// level won or lost in an earlier test would carry over unless they are cleared here before
	/// Example.Start.
	/// </summary>
	public GameTests () {
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted = false;
		Example.Start ();
	}

	static void Play (params string[] actions) {
		foreach (var action in actions)
			Example.Act (action);
	}

	static GameObject Find (string name) {
		// Searches hidden objects too, unlike GameObject.Find, and First throws when no object has
		// the name, which fails the test.
		return Engine.objects.First (o => o.name == name);
	}

	static bool Shown (string name) {
		return Find (name).activeSelf;
	}

	static string Says (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	static string Scene {
		get { return Engine.scenes [Application.loadedLevel].name; }
	}

	static string TruckColour {
		// Example's placeholder textures are named by colour, so the name is the colour.
		get { return Find ("truck").GetComponent<Renderer> ().material.mainTexture.name; }
	}

	static void ToLevelOne () {
		Play ("OnSound", "OnPlay", "OnNext", "OnOne");
	}

	static void FinishLevel () {
		Play ("enter Flag1", "enter Flag2", "enter Flag3", "enter Finish");
	}

	// The first is shown in place of the second.
	static void AssertShown (string shown, string hidden) {
		Assert.True (Shown (shown));
		Assert.False (Shown (hidden));
	}

	static void AssertNear (Vector3 expected, Vector3 actual) {
		var d = expected - actual;
		// The squared distance must stay under 0.01, so each vector may be off by less than 0.1.
		Assert.True (d.x * d.x + d.y * d.y + d.z * d.z < 0.01f, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void SoundToggleIsStoredAndAppliesInEveryScene () {
		// PlayerPrefs start empty, so SoundValue reads 0, and a fresh start is expected to be
		// muted.
		Assert.True (AudioListener.pause);
		AssertShown ("SoundCross", "btnSound");
		Play ("OnSound");
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
		AssertShown ("btnSound", "SoundCross");
		Assert.False (AudioListener.pause);
		Play ("OnPlay", "OnNext");
		Assert.True (Shown ("btnSound"));
		Assert.False (AudioListener.pause);
		// Back at the main menu, OnSound toggles SoundValue from 1 back to 0, and the next scenes
		// follow it.
		Play ("OnBackClick", "OnBack", "OnSound", "OnPlay", "OnNext");
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundValue"));
		Assert.False (Shown ("btnSound"));
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void MainMenuHelpExitAndStorePages () {
		Play ("OnHelp");
		AssertShown ("HelpPanel", "MainPanel");
		Play ("OnHelpBack");
		AssertShown ("MainPanel", "HelpPanel");
		Play ("RateUs", "OnMore");
		// Each store button records one "opened" entry, so the two buttons give two.
		Assert.Equal (2, Engine.happened.Count (h => h.StartsWith ("opened https://play.google.com/store/apps/")));
		Play ("key Escape");
		AssertShown ("exitPanel", "MainPanel");
		Play ("OnExitNo");
		AssertShown ("MainPanel", "exitPanel");
		// The lowercase onExit only shows the exit panel; OnExitYes is what quits.
		Play ("onExit");
		Assert.True (Shown ("exitPanel"));
		Assert.False (Engine.quit);
		Play ("OnExitYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void VehicleSelectionCyclesTheColourRoundAndMovesOn () {
		Play ("OnPlay");
		Assert.Equal ("VehicleSelection", Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Color"));
		// Starting from red, stored as 1, the stored number runs 2, 3, 4 and wraps back to 1;
		// green is not reached in this cycle.
		foreach (var (colour, stored) in new [] { ("yellow", 2), ("purple", 3), ("mix", 4), ("red", 1), ("yellow", 2) }) {
			Play ("OnNextColor");
			Assert.Equal (colour, TruckColour);
			Assert.Equal (stored, PlayerPrefs.GetInt ("Color"));
		}
		Play ("OnNext");
		Assert.Equal ("LevelSelection", Scene);
		Play ("OnBackClick", "OnBack");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelScreenLocksFollowTheUnlockedLevels () {
		Play ("OnPlay", "OnNext");
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.All (new [] { "lock2", "lock3", "lock4", "lock5", "lock6", "lock7" }, l => Assert.True (Shown (l)));
		PlayerPrefs.SetInt ("unlockedLevels", 3);
		// PlayerPrefs are set directly here, and one frame lets the screen's running scripts show
		// the new unlock.
		Engine.Frame (Example.Step);
		AssertShown ("lock4", "lock3");
		// SendMessage skips Act's frame, so the loading panel is seen before the next frame
		// replaces the scene.
		Find ("UILevelSelection").SendMessage ("three");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
		Assert.True (Shown ("loading"));
		Engine.Frame (Example.Step);
		Assert.Equal ("Level3", Scene);
	}

	[Fact]
	public void LockedLevelButtonLoadsNothing () {
		// Only level 1 is unlocked, so "four" must store nothing and load nothing.
		Play ("OnPlay", "OnNext", "four");
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("levelNumber"));
		Assert.False (Shown ("loading"));
	}

	[Fact]
	public void TruckWearsTheStoredColourInTheLevel () {
		Play ("OnPlay", "OnNextColor", "OnNextColor", "OnNext", "OnOne");
		Assert.Equal ("purple", TruckColour);
	}

	[Fact]
	public void DrivingButtonsHoldTheirFlag () {
		ToLevelOne ();
		var ui = Find ("UINController").GetComponent<UINController> ();
		foreach (var (button, held) in new (string, Func<bool>)[] { ("Race", () => ui.isMoveForward),
			("Break", () => ui.isMoveBackward), ("Right", () => ui.isMoveRight), ("Left", () => ui.isMoveLeft) }) {
			Play ("On" + button + "ClickDown");
			Assert.True (held ());
			Play ("On" + button + "ClickUp");
			Assert.False (held ());
		}
	}

	[Fact]
	public void PauseResumeRestartAndMenu () {
		ToLevelOne ();
		Play ("OnPauseClick");
		AssertShown ("PausePanel", "GamePanel");
		Play ("OnResumeClick");
		AssertShown ("GamePanel", "PausePanel");
		Play ("enter Flag1", "OnRestartClick");
		Assert.Equal ("Level1", Scene);
		Assert.True (Shown ("Flag1"));
		Assert.Equal ("3", Says ("flags"));
		Play ("OnMenuClick");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void NothingAdvancesWhilePaused () {
		ToLevelOne ();
		// Once paused, the 96 frames of "wait 3" leave both the countdown and the hurdle's delayed
		// failure where they were.
		Play ("hit Hurdle", "OnPauseClick", "wait 3");
		Assert.Equal ("1 : 59", Says ("timer"));
		Assert.False (Shown ("FailPanel"));
		Play ("OnResumeClick", "wait 1");
		Assert.Equal ("1 : 58", Says ("timer"));
		Assert.True (Shown ("FailPanel"));
	}

	[Fact]
	public void CameraFramesTheTruckAsSetAndFollowsIt () {
		ToLevelOne ();
		var camera = Find ("Main Camera").transform;
		var truck = Find ("truck").transform;
		Play ("OnCameraClick");
		AssertNear (new Vector3 (0, 16.1f, 0), camera.position - truck.position);
		Play ("OnCameraClick");
		AssertNear (new Vector3 (0, 5.69f, 11.06f), camera.position - truck.position);
		Play ("OnCameraClick", "OnCameraClick", "OnCameraClick");
		// The fifth click returns to VehicleCamera's defaults: pitch 20, height 1 and distance 10
		// put the camera 1 + 10·sin 20 ≈ 4.42 up and 10·cos 20 ≈ 9.40 behind.
		AssertNear (new Vector3 (0, 4.42f, -9.4f), camera.position - truck.position);
		Play ("OnCameraClick");
		AssertNear (new Vector3 (0, 16.1f, 0), camera.position - truck.position);
		Play ("enter CameraPos");
		AssertNear (new Vector3 (-9.86f, 2.66f, 0), camera.position - truck.position);
		// yRotation is added to the target's yaw, so turning the truck to face +x swings the side
		// view from -x round to +z.
		truck.eulerAngles = new Vector3 (0, 90, 0);
		Engine.Frame (Example.Step);
		AssertNear (new Vector3 (0, 2.66f, 9.86f), camera.position - truck.position);
		var before = camera.position;
		// The water trigger turns VehicleCamera off, so its LateUpdate stops and the camera stays
		// where it was.
		Play ("enter Water");
		AssertNear (before, camera.position);
	}

	[Fact]
	public void FlagsCountDownAndTheArrowTurnsToTheNext () {
		ToLevelOne ();
		Assert.Equal ("3", Says ("flags"));
		var arrow = Find ("arrow");
		foreach (var (flag, left, next) in new [] { ("Flag1", "2", "Flag2"), ("Flag2", "1", "Flag3"), ("Flag3", "0", "Finish") }) {
			Play ("enter " + flag);
			Assert.False (Shown (flag));
			Assert.True (Shown (next));
			Assert.Equal (left, Says ("flags"));
			// Flag2 lies at x -10 and needs a negative yaw; Finish lies at x 0, so MathF.Sign
			// needs the arrow's yaw to be exactly zero.
			Assert.Equal (MathF.Sign (Find (next).transform.position.x), MathF.Sign (arrow.transform.eulerAngles.y));
		}
		// Engine.happened gets this entry only when Play is called on the enabled, active
		// FlagSound source.
		Assert.Contains ("sound FlagSound", Engine.happened);
	}

	[Fact]
	public void TimerBorrowsAMinuteAndFailsTheLevelAtZero () {
		ToLevelOne ();
		// Example sets two minutes, and a minute is borrowed on the first frame; the display
		// leaves seconds unpadded, as "1 : 1".
		Assert.Equal ("1 : 59", Says ("timer"));
		Play ("wait 58.5");
		Assert.Equal ("1 : 1", Says ("timer"));
		Play ("wait 1");
		Assert.Equal ("0 : 59", Says ("timer"));
		Play ("wait 58");
		Assert.Equal ("0 : 1", Says ("timer"));
		Assert.False (Shown ("FailPanel"));
		Play ("wait 1");
		Assert.True (Shown ("FailPanel"));
		// At zero the fail sound's object is shown in place of the timer.
		AssertShown ("LvlFailSound", "timer");
	}

	[Fact]
	public void WaterFailsAtOnceAndAHurdleASecondLater () {
		ToLevelOne ();
		Play ("enter Water");
		Assert.True (Shown ("FailPanel"));
		Assert.Equal (0, Time.timeScale);
		Play ("OnRestartClick", "hit Hurdle");
		// A hurdle shows the fire at once; the fail panel comes only after 0.5 seconds and by
		// about 1.1 seconds.
		AssertShown ("fire", "GamePanel");
		Play ("wait 0.5");
		Assert.False (Shown ("FailPanel"));
		Play ("wait 0.6");
		Assert.True (Shown ("FailPanel"));
	}

	[Fact]
	public void FinishUnlocksTheNextLevelAndNextLoadsIt () {
		ToLevelOne ();
		FinishLevel ();
		Assert.True (Shown ("CompletePanel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedLevels"));
		Play ("OnNextClick");
		Assert.Equal ("Level2", Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void FinishingALevelNeverLowersAHigherUnlock () {
		// Set after the constructor's reset, so the higher unlock is in place before level 1
		// starts.
		PlayerPrefs.SetInt ("unlockedLevels", 5);
		ToLevelOne ();
		FinishLevel ();
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void FinishingLevelSevenLeavesNoLock () {
		PlayerPrefs.SetInt ("unlockedLevels", 7);
		Play ("OnPlay", "OnNext", "seven");
		FinishLevel ();
		// With seven unlocked, finishing level 7 stores 8, and every lock on the level screen is
		// hidden.
		Assert.Equal (8, PlayerPrefs.GetInt ("unlockedLevels"));
		Play ("OnMenuClick", "OnPlay", "OnNext");
		Assert.All (new [] { "lock2", "lock3", "lock4", "lock5", "lock6", "lock7" }, l => Assert.False (Shown (l)));
		Play ("seven");
		Assert.Equal ("Level7", Scene);
	}
}
