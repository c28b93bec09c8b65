/*
 * Runs the game's features as xUnit tests against the example's scenes. Open starts a fresh game,
 * saves the given values and loads the scene. Each test then drives frames with Engine.Run,
 * presses keys with Engine.Press and calls the members that a button or trigger would. All engine
 * state is static, so parallel runs are turned off, and statics that Reset leaves alone, such as
 * AutoRace.st and GameMnger's flags, are set by the tests that read them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a feature of the game, each from a fresh start of the game through the example's scenes.
/// </summary>
public class Features {
	const float frame = Engine.frame;

	/// <summary>
	/// Starts the game fresh with the given values saved, then loads the scene.
	/// </summary>
	internal static T Open<T> (string scene, params (string key, object value)[] saved) {
		// Opening at levels resets everything, PlayerPrefs included, so the values below are
		// written after the wipe but before the wanted scene's scripts wake.
		Scenes.Open ("levels");
		foreach (var (key, value) in saved) {
			// Ints and floats keep their type; anything else is cast to string, and a value of
			// another type throws InvalidCastException.
			if (value is int i) PlayerPrefs.SetInt (key, i);
			else if (value is float f) PlayerPrefs.SetFloat (key, f);
			else PlayerPrefs.SetString (key, (string)value);
		}
		return (T)Engine.Load (scene);
	}

	internal static T Find<T> () where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T> ();

	[Fact]
	public void Menu_AcceptsThePrivacyNoticeOnceAndReturnsToTheMenu () {
		var m = Open<loadingscript> ("menu");
		m.Menu.SetActive (false);
		m.WaitforLoad ();
		Assert.Equal (1, PlayerPrefs.GetInt ("PrivacyPolicy"));
		Assert.False (m.Privacy.activeSelf);
		Assert.True (m.Menu.activeSelf);
		// With PrivacyPolicy saved as 1, the test expects the notice to hide itself again within
		// one frame.
		m.Privacy.SetActive (true);
		Engine.Run (frame);
		Assert.False (m.Privacy.activeSelf);

		m.Menu.SetActive (false);
		m.setting.SetActive (true);
		m.Gomain ();
		Assert.True (m.Menu.activeSelf);
		Assert.False (m.setting.activeSelf);
		m.Menu.SetActive (false);
		m.selectmode.SetActive (true);
		m.Gomain1 ();
		Assert.True (m.Menu.activeSelf);
		Assert.False (m.selectmode.activeSelf);
	}

	[Fact]
	public void Garage_OpensOnTheSavedCarAndBrowses () {
		// Saved: the mustang flag, car 3 as current car, and 500 cash.
		var s = Open<Store> ("store", ("mustang", 1), ("currentcar", 3), ("cash", 500));
		Engine.Run (frame);
		// Only the current car and its neighbours, 2, 3 and 4, are expected to be active.
		Assert.Equal (new[] { false, false, true, true, true, false, false, false, false, false }, Array.ConvertAll (s.cars, c => c.activeSelf));
		Assert.True (s.stats[3].activeSelf);
		Assert.False (s.Prices[3].activeSelf);
		Assert.Same (s.play, s.start.image.sprite);
		// Three seconds let the camera glide to car 3's spot: x 30 and a y angle of 108, as Scenes
		// places them.
		Engine.Run (3);
		Assert.True (Math.Abs (s.Cam.position.x - s.carPositions[3].x) < 0.1f);
		Assert.True (Math.Abs (s.Cam.eulerAngles.y - s.CarEularAngle[3].y) < 0.1f);
		Assert.Equal ("$ 500", s.cash.text);

		// Browsing is expected to shift the shown cars to 3 through 5 and show car 4's price,
		// while the saved current car stays 3.
		s.next ();
		Assert.True (s.cars[5].activeSelf);
		Assert.False (s.cars[2].activeSelf);
		Assert.True (s.stats[4].activeSelf);
		Assert.False (s.stats[3].activeSelf);
		Assert.True (s.Prices[4].activeSelf);
		Assert.Same (s.Purchase, s.start.image.sprite);
		Assert.Equal (3, PlayerPrefs.GetInt ("currentcar"));
		Assert.False (s.NextCar.activeSelf);
		Assert.False (s.PreviousCar.activeSelf);
		Engine.Run (1.1f);
		Assert.True (s.NextCar.activeSelf);
		Assert.True (s.PreviousCar.activeSelf);
		s.previous ();
		Assert.Same (s.play, s.start.image.sprite);
	}

	[Fact]
	public void Garage_BuysALockedCarAndLeaves () {
		// Buying car 1 from 30000 leaves 5000, so it costs 25000; the 5000 left is expected to
		// fall short for car 2.
		var s = Open<Store> ("store", ("cash", 30000));
		Engine.Run (frame);
		s.next ();
		s.load ();
		Assert.Equal (1, PlayerPrefs.GetInt ("skyline"));
		Assert.Equal (5000, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("currentcar"));
		Assert.False (s.Prices[1].activeSelf);
		Assert.Same (s.play, s.start.image.sprite);

		s.next ();
		s.load ();
		Assert.True (s.InappDialog.activeSelf);
		Assert.False (s.storeUI.activeSelf);
		s.cloaseInapp ();
		Assert.False (s.InappDialog.activeSelf);
		Assert.True (s.storeUI.activeSelf);
		s.load ();
		// The first Escape is expected to close the top-up dialog and stay in the garage, and the
		// second to leave for the menu.
		Engine.Press (KeyCode.Escape);
		Engine.Run (frame);
		Assert.False (s.InappDialog.activeSelf);
		Assert.Equal ("store", Application.loadedLevelName);
		Engine.Press (KeyCode.Escape);
		Engine.Run (frame);
		Assert.Equal ("menu", Application.loadedLevelName);

		// With car 1 owned and current, play asks for the level list, which loads one frame later.
		s = Open<Store> ("store", ("skyline", 1), ("currentcar", 1));
		Engine.Run (frame);
		s.load ();
		Assert.Equal ("store", Application.loadedLevelName);
		Engine.Run (frame);
		Assert.Equal ("levels", Application.loadedLevelName);
	}

	[Fact]
	public void TwoPlayerGarage_GivesEachPlayerAPickAndStartsTheRace () {
		// 100 cash is too little for car 1, which the purchase check below relies on.
		var s = Open<Storemul> ("storemul", ("p1", "Ann"), ("p2", "Bob"), ("cash", 100));
		Engine.Run (frame);
		Assert.True (s.selectplayer1.gameObject.activeSelf);
		Assert.Equal ("select   Ann   car", s.selectplayer1.text);
		s.load ();
		Assert.True (s.p1[0].activeSelf);
		Assert.Equal ("Ann", s.p1[0].GetComponent<TextMesh> ().text);
		Assert.Equal ("Ann", s.p1child[0].GetComponent<TextMesh> ().text);
		// A default of -1 tells a saved 0 apart from a missing key.
		Assert.Equal (0, PlayerPrefs.GetInt ("p1car", -1));
		Assert.False (s.selectplayer1.gameObject.activeSelf);
		Assert.Equal ("select   Bob   car", s.selectplayer2.text);

		s.next ();
		Assert.True (s.Prices[1].activeSelf);
		Assert.Same (s.Purchase, s.PlayerSelector.image.sprite);
		s.load ();
		Assert.True (s.InappDialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("skyline"));
		s.cloaseInapp ();
		s.previous ();
		s.load ();
		Assert.Equal ("Bob", s.p2[0].GetComponent<TextMesh> ().text);
		Assert.Equal ("Bob", s.p2child[0].GetComponent<TextMesh> ().text);
		Assert.Equal (0, PlayerPrefs.GetInt ("p2car", -1));
		Assert.True (s.Play.activeSelf);
		Assert.False (s.PlayerSelector.gameObject.activeSelf);

		// The loading screen shows at once, and the two-player race loads at the end of the next
		// frame.
		s.Playgame ();
		Assert.True (s.LoadingScreen.activeSelf);
		Engine.Run (frame);
		Assert.Equal ("level11", Application.loadedLevelName);
	}

	[Fact]
	public void RaceIntro_CountsDownThenStartsTheRace () {
		Open<Store> ("store");
		Engine.Run (frame);
		// The garage is expected to leave an active music object, and loading the race to remove
		// it.
		Assert.NotNull (GameObject.FindGameObjectWithTag ("music"));
		// AutoRace.st is static and Reset does not clear it, so an earlier test could leave it
		// true.
		AutoRace.st = false;
		var m = (GameMnger)Engine.Load ("level1");
		Assert.Null (GameObject.FindGameObjectWithTag ("music"));
		var animator = GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Animator> ();
		// Timed from the load: no countdown at 7.5 s, countdown and the Take 001 intro by 8.5 s,
		// race start between 12.5 and 13.5 s, and the intro object gone 5 s after that.
		Engine.Run (7.5f);
		Assert.False (m.GamePlayUI.activeSelf);
		Assert.False (m.lt.enabled);
		Assert.False (m.startCounter.activeSelf);
		Engine.Run (1);
		Assert.True (m.startCounter.activeSelf);
		Assert.False (m.skip.activeSelf);
		Assert.Equal ("Take 001", m.ani.playing);
		Engine.Run (4);
		Assert.False (m.GamePlayUI.activeSelf);
		Engine.Run (1);
		Assert.True (m.GamePlayUI.activeSelf);
		Assert.True (m.lt.enabled);
		Assert.True (AutoRace.st);
		Assert.False (m.leftwall1.activeSelf);
		Assert.False (m.leftwall2.activeSelf);
		Assert.False (animator.enabled);
		Assert.True (m.ani.gameObject.activeSelf);
		Engine.Run (5);
		Assert.False (m.ani.gameObject.activeSelf);
	}

	[Fact]
	public void CarCheck_StopsARaceTheCarIsTooWeakFor () {
		// In level3 with nothing saved, the test expects the car check to stop time within 2.5 s,
		// show Risk and pause the countdown sound.
		var m = Open<GameMnger> ("level3");
		Engine.Run (2.5f);
		Assert.Equal (0, Time.timeScale);
		Assert.True (m.Risk.activeSelf);
		Assert.True (m.startCounter.GetComponent<AudioSource> ().paused);
		Assert.False (m.skip.activeSelf);
		m.go ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (m.Risk.activeSelf);
		Assert.False (m.startCounter.GetComponent<AudioSource> ().paused);
		Assert.True (m.skip.activeSelf);

		m.store ();
		Engine.Run (frame);
		Assert.Equal ("store", Application.loadedLevelName);
		// The extra frame lets the store's Start run before load, which is expected to return to
		// level3.
		Engine.Run (frame);
		((Store)Engine.scene).load ();
		Engine.Run (frame);
		Assert.Equal ("level3", Application.loadedLevelName);
	}

	[Theory]
	[InlineData ("level1")]
	[InlineData ("level11")]
	public void Pause_StopsTimeAndResumes (string level) {
		// dynamic lets one test read the same-named members of GameMnger and GameMngermul.
		dynamic m = Open<object> (level);
		// An Escape before the race has started is expected to do nothing.
		Engine.Press (KeyCode.Escape);
		Engine.Run (frame);
		Assert.False (m.Pause.activeSelf);
		Assert.Equal (1, AudioListener.volume);
		Engine.Run (13.5f);
		Engine.Press (KeyCode.Escape);
		Engine.Run (frame);
		Assert.True (m.Pause.activeSelf);
		Assert.False (m.GamePlayUI.activeSelf);
		Assert.Equal (0, AudioListener.volume);
		// Time is expected to stop between 0.4 and 0.6 s after the pause screen opens, and an
		// Escape pressed meanwhile is not expected to close it.
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.4f);
		Assert.True (m.Pause.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Engine.Run (0.2f);
		Assert.Equal (0, Time.timeScale);
		Engine.Press (KeyCode.Escape);
		Engine.Run (frame);
		Assert.Equal (1, Time.timeScale);
		Assert.False (m.Pause.activeSelf);
		Assert.True (m.GamePlayUI.activeSelf);
		Assert.Equal (1, AudioListener.volume);
		// Escape and then unpause within 0.1 s: time is expected to keep running afterwards, so
		// nothing left over from that Escape stops it.
		Engine.Press (KeyCode.Escape);
		Engine.Run (0.1f);
		m.unpause ();
		Engine.Run (1);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void MissionComplete_UnlocksPaysAndMovesOn () {
		// level5 with nothing saved: completion is expected to unlock level 6 and pay 12000.
		var m = Open<GameMnger> ("level5");
		Engine.Run (frame);
		var car = m.Player;
		m.MissionCompleted ();
		Assert.Equal (6, PlayerPrefs.GetInt ("unlockedlevel"));
		Assert.Equal (12000, PlayerPrefs.GetInt ("cash"));
		Assert.True (m.MissionComplete.activeSelf);
		Assert.False (m.GamePlayUI.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// Assert.False on an Object goes through its bool operator, which is false once the object
		// is destroyed.
		Assert.False (car);
		Assert.False (m.Opponent);
		Assert.False (Camera.main.GetComponent<LookatTarget> ().enabled);

		m.replay ();
		Engine.Run (frame);
		Assert.Equal ("level5", Application.loadedLevelName);
		Assert.NotSame (m, Engine.scene);
		Assert.Equal (1, Time.timeScale);
		((GameMnger)Engine.scene).next ();
		Engine.Run (frame);
		Assert.Equal ("levels", Application.loadedLevelName);
		((GameMnger)Engine.Load ("level5")).Menu ();
		Engine.Run (frame);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void MissionFailed_ShowsTheFailPanel () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (frame);
		var car = m.Player;
		// MissionFailed is expected to remove both cars and stop the follow camera; MissionFailed2
		// only shows the panel and mutes sound, keeping the car and time running.
		m.MissionFailed ();
		Assert.True (m.MissionFail.activeSelf);
		Assert.False (m.GamePlayUI.activeSelf);
		Assert.False (car);
		Assert.False (m.Opponent);
		Assert.False (Camera.main.GetComponent<LookatTarget> ().enabled);

		m = Open<GameMnger> ("level1");
		Engine.Run (frame);
		m.MissionFailed2 ();
		Assert.True (m.MissionFail.activeSelf);
		Assert.Equal (0, AudioListener.volume);
		Assert.True (m.Player);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SlowMotionZone_SlowsTimeThenFailsTheMissionOnce () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (frame);
		var zone = Find<SceneSlower> ().gameObject;
		var rcc = m.Player.GetComponent<RCC_CarControllerV3> ();
		zone.SendMessage ("OnTriggerEnter", m.Opponent.GetComponent<Collider> ());
		Engine.Run (0.5f);
		Assert.Equal (1, Time.timeScale);
		zone.SendMessage ("OnTriggerEnter", m.Player.GetComponent<Collider> ());
		var lowest = 1f;
		// Runs at most 640 frames, 10 s at full speed, until the fail panel shows; the lowest time
		// scale seen is expected between 0.2 and 0.3, and the car to end braked.
		for (int n = 0; n < 640 && !m.MissionFail.activeSelf; n++) {
			Engine.Run (frame);
			lowest = Math.Min (lowest, Time.timeScale);
		}
		Assert.InRange (lowest, 0.2f, 0.3f);
		Assert.True (m.MissionFail.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, rcc.brakeInput);
		Assert.Equal (1, rcc.handbrakeInput);

		m.MissionFail.SetActive (false);
		zone.SendMessage ("OnTriggerEnter", m.Player.GetComponent<Collider> ());
		Engine.Run (1);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TwoPlayerRace_NamesTheRacersAndTheWinner () {
		AutoRace.st = false;
		var m = Open<GameMngermul> ("level11", ("p1", "Ann"), ("p2", "Bob"));
		Engine.Run (frame);
		Assert.Equal (new[] { "Ann", "Bob", "Ann", "Bob" }, new[] { m.player1name.text, m.player2name.text, m.player1nameUI.text, m.player2nameUI.text });
		Assert.False (m.lt.enabled);
		Engine.Run (13.5f);
		Assert.True (m.GamePlayUI.activeSelf);
		Assert.True (m.lt.enabled);
		Assert.True (AutoRace.st);
		Assert.False (m.leftwall1.activeSelf);
		Assert.False (m.lt.GetComponentInChildren<Animator> ().enabled);

		// winner is set by hand as a finish would; 1 names p1 and 2 names p2, with two spaces
		// before wins.
		m.winner = 1;
		m.MissionCompleted ();
		Assert.Equal ("Ann  wins", m.winnerName.text);
		Assert.True (m.MissionComplete.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.False (m.Opponent);
		m.replay ();
		Engine.Run (frame);
		m = (GameMngermul)Engine.scene;
		Assert.Equal ("level11", Application.loadedLevelName);
		m.winner = 2;
		m.MissionCompleted ();
		Assert.Equal ("Bob  wins", m.winnerName.text);
		m.Menu ();
		Engine.Run (frame);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishLine_GivesTheFinishCameraToTheCar () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (frame);
		var finish = Find<FinishLine> ();
		// The finish camera is expected to show, aim at the car and hide the car's child named
		// GameObject.
		finish.gameObject.SendMessage ("OnTriggerEnter", m.Player.GetComponent<Collider> ());
		Assert.True (finish.cam.activeSelf);
		Assert.False (m.Player.transform.Find ("GameObject").gameObject.activeSelf);
		Assert.Same (m.Player.transform, finish.cam.GetComponent<LookatTarget> ().target);

		var mul = Open<GameMngermul> ("level11");
		Engine.Run (frame);
		var line = Find<FinishLinemul> ();
		// In the two-player race only the first car across, here the opponent, is expected to get
		// the camera and lose its child.
		line.gameObject.SendMessage ("OnTriggerEnter", mul.Opponent.GetComponent<Collider> ());
		line.gameObject.SendMessage ("OnTriggerEnter", mul.Player.GetComponent<Collider> ());
		Assert.True (line.cam.activeSelf);
		Assert.Same (mul.Opponent.transform, line.cam.GetComponent<LookatTarget> ().target);
		Assert.False (mul.Opponent.transform.Find ("GameObject").gameObject.activeSelf);
		Assert.True (mul.Player.transform.Find ("GameObject").gameObject.activeSelf);
	}

	[Fact]
	public void GearShift_IsRatedByTheNeedle () {
		Open<GameMnger> ("level1");
		Engine.Run (frame);
		var r = Find<ShiftingRemarks> ();
		var driver = GameObject.FindGameObjectWithTag ("driver").GetComponent<Animation> ();
		// 230 is expected to rate Perfect with only the green bar, 220 Late with only the red bar,
		// and 240 Early with both bars.
		Shift (r, 230);
		Assert.True (r.Perfect.activeSelf);
		Assert.Equal ("gearshifting", driver.playing);
		Assert.True (r.GreenBar.activeSelf);
		Assert.False (r.RedBar.activeSelf);
		// 0.6 s is expected to clear the remark and bring the driver back to normal.
		Engine.Run (0.6f);
		Assert.False (r.Perfect.activeSelf);
		Assert.Equal ("normal", driver.playing);
		Shift (r, 220);
		Assert.True (r.Late.activeSelf);
		Assert.False (r.GreenBar.activeSelf);
		Assert.True (r.RedBar.activeSelf);
		Engine.Run (0.6f);
		Shift (r, 240);
		Assert.True (r.Early.activeSelf);
		Assert.True (r.GreenBar.activeSelf);
		Assert.True (r.RedBar.activeSelf);

		r.rc.currentGear = 3;
		Engine.Run (frame);
		Assert.False (r.booster.activeSelf);
		r.rc.GetComponent<Drifting> ().Drifted = true;
		Engine.Run (frame);
		Assert.True (r.booster.activeSelf);
		Assert.True (r.booster.GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.True (r.booster.GetComponent<RCC_UIController> ().enabled);
		Assert.True (r.effect.activeSelf);
	}

	/// <summary>
	/// changingGear is up for exactly one frame, so only one Update sees the shift.
	/// </summary>
	internal static void Shift (ShiftingRemarks r, float needle) {
		r.needle.localEulerAngles = new Vector3 (0, 0, needle);
		r.rc.changingGear = true;
		Engine.Run (frame);
		r.rc.changingGear = false;
	}

	[Fact]
	public void CameraShake_JittersAboveSpeed75UnlessHeldBack () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (frame);
		var shake = Find<ShakeScreen> ();
		var cam = shake.transform;
		var rcc = m.Player.GetComponent<RCC_CarControllerV3> ();
		// Only z is expected to jitter, within ±0.7, while x and y stay as set.
		cam.localPosition = new Vector3 (1, 2, 0);
		rcc.speed = 80;
		Engine.Run (0.1f);
		Assert.NotEqual (0, cam.localPosition.z);
		Assert.InRange (cam.localPosition.z, -0.7f, 0.7f);
		Assert.Equal (1, cam.localPosition.x);
		Assert.Equal (2, cam.localPosition.y);

		// Each hold alone should stop the shake: a speed of exactly 75, the static pause or fail
		// flag, drifting, or stopped time. Values are put back after each so the next hold is
		// tested alone.
		Action[] holds = { () => rcc.speed = 75, () => GameMnger.p = true, () => shake.drftng = true, () => GameMnger.mf = true, () => Time.timeScale = 0 };
		foreach (var hold in holds) {
			cam.localPosition = new Vector3 (1, 2, 0);
			hold ();
			Engine.Run (0.1f);
			Assert.Equal (0, cam.localPosition.z);
			rcc.speed = 80;
			GameMnger.p = GameMnger.mf = shake.drftng = false;
			Time.timeScale = 1;
		}
	}

	[Fact]
	public void AutoHide_HidesTimerSecondsAfterEachEnable () {
		Open<GameMnger> ("level1");
		var hint = Find<SetFalseMe> ().gameObject;
		// Twice, so that enabling the hint again is expected to restart the timer: still shown
		// after 186 frames (about 2.91 s), hidden 13 frames later.
		for (int n = 0; n < 2; n++) {
			hint.SetActive (true);
			Engine.Run (2.9f);
			Assert.True (hint.activeSelf);
			Engine.Run (0.2f);
			Assert.False (hint.activeSelf);
		}
	}

	[Fact]
	public void SoundVolume_ComesFromTheSavedSetting () {
		Open<GameMnger> ("level1", ("sound", 0.5f));
		Assert.Equal (0.5f, Find<SoundController> ().GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void Rotor_TurnsSpeedDegreesASecondAboutOneAxis () {
		Open<GameMnger> ("level1");
		var rotor = Find<TigerRotorRotation> ();
		Engine.Run (1);
		// 64 frames at 90 degrees a second give 90, checked to 3 decimals.
		Assert.Equal (90, rotor.transform.localEulerAngles.y, 3);
		rotor.x = rotor.z = true;
		Engine.Run (1);
		// With x and z both set, only one axis turns: z gains 90 while x stays 0 and y keeps its
		// 90.
		Assert.Equal (new Vector3 (0, 90, 90), rotor.transform.localEulerAngles);
	}

	[Fact]
	public void Watch_ShowsAnAdAndOpensStorePages () {
		var m = Open<loadingscript> ("menu", ("cash", 60000));
		var watch = m.Menu.GetComponent<Watch> ();
		watch.watchvedio ();
		// One ad from 60000 is expected to leave 115500, a rise of 55500.
		Assert.Equal (115500, PlayerPrefs.GetInt ("cash"));
		// The stub's Application.OpenURL writes to the console, so capturing it shows which store
		// pages Rate and more open.
		var said = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (said);
		watch.Rate ();
		watch.more ();
		Console.SetOut (console);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=", said.ToString ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=", said.ToString ());
	}
}
