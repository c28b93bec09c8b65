/*
 * Tests that drive the store, the mission manager, the multi-level manager, the gear-shift remarks
 * and the loader through their public methods. Each test opens a scene by name with pref pairs
 * through Open, advances it with Engine.Run, and then checks active flags and stored prefs.
 */
using UnityEngine;
using Xunit;
using static Features;

/// <summary>
/// The rules that the features rest on, where a slip would break one.
/// </summary>
public class Rules {

	[Fact]
	public void Buy_TakesAnExactBalanceAndRefusesOneShort () {
		// With 25000 cash, one step forward and a buy leave exactly 0, so an exact balance is
		// accepted.
		var s = Open<Store> ("store", ("cash", 25000));
		Engine.Run (Engine.frame);
		s.next ();
		s.buy ();
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("skyline"));

		// With 47999 cash, two steps forward and a buy are refused: the in-app dialog opens, and
		// cash, ownership and the selected car stay unchanged.
		s = Open<Store> ("store", ("cash", 47999), ("currentcar", 0));
		Engine.Run (Engine.frame);
		s.next ();
		s.next ();
		s.buy ();
		Assert.True (s.InappDialog.activeSelf);
		Assert.Equal (47999, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("stylish"));
		Assert.Equal (0, PlayerPrefs.GetInt ("currentcar"));
		// The start button keeps the purchase sprite and the price stays visible while the car is
		// unowned.
		Assert.Same (s.Purchase, s.start.image.sprite);
		Assert.True (s.Prices[2].activeSelf);
	}

	[Fact]
	public void Browsing_WrapsAtTheEndsAndSavesOnlyOwnedCars () {
		var s = Open<Store> ("store", ("currentcar", 0));
		Engine.Run (Engine.frame);
		// Going back from car 0 wraps to index 9. The selection stays at 0 because car 9 is not
		// owned and its price is showing.
		s.previous ();
		Assert.True (s.cars[9].activeSelf);
		Assert.True (s.cars[8].activeSelf);
		Assert.False (s.cars[0].activeSelf);
		Assert.True (s.Prices[9].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("currentcar", -1));
		// Once "muscle" is marked owned, coming back to car 9 hides its price and saves 9 as the
		// current car.
		PlayerPrefs.SetInt ("muscle", 1);
		s.previous ();
		s.next ();
		Assert.False (s.Prices[9].activeSelf);
		Assert.Equal (9, PlayerPrefs.GetInt ("currentcar"));
		// Going forward from 9 wraps to 0 and shows its stats.
		s.next ();
		Assert.True (s.cars[0].activeSelf);
		Assert.True (s.stats[0].activeSelf);
		Assert.False (s.Prices[0].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("currentcar"));
	}

	[Fact]
	public void MissionComplete_NeverLowersTheUnlockAndPaysByLevel () {
		var m = Open<GameMnger> ("level3", ("unlockedlevel", 7), ("cash", 1000), ("currentcar", 9));
		Engine.Run (Engine.frame);
		// Completing level3 leaves the higher unlock of 7 in place and adds 10000 to the 1000
		// cash.
		m.MissionCompleted ();
		Assert.Equal (7, PlayerPrefs.GetInt ("unlockedlevel"));
		Assert.Equal (11000, PlayerPrefs.GetInt ("cash"));
		m.next ();
		Assert.Equal (7, PlayerPrefs.GetInt ("unlockedlevel"));

		m = Open<GameMnger> ("level10", ("unlockedlevel", 10));
		Engine.Run (Engine.frame);
		m.MissionCompleted ();
		Assert.Equal (10, PlayerPrefs.GetInt ("unlockedlevel"));
		Assert.Equal (16000, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void CarCheck_GoesByBuildIndexAndGoRestoresOnlyWhatItHid () {
		var m = Open<GameMnger> ("level9", ("currentcar", 5));
		// Car 5 on level9 raises the risk panel after 2.5 s, while the car-and-level pairs in the
		// loop do not, and time keeps running.
		Engine.Run (2.5f);
		Assert.True (m.Risk.activeSelf);

		foreach (var (level, car) in new[] { ("level3", 1), ("level10", 0) }) {
			m = Open<GameMnger> (level, ("currentcar", car));
			Engine.Run (2.5f);
			Assert.False (m.Risk.activeSelf);
			Assert.Equal (1, Time.timeScale);
		}
		Engine.Run (6.5f);
		Assert.False (m.skip.activeSelf);
		// The skip button was already hidden, and go() does not bring it back.
		m.go ();
		Assert.False (m.skip.activeSelf);
	}

	[Fact]
	public void Skip_StartsTheCountdownOnce () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (1);
		m.skiped ();
		Assert.True (m.startCounter.activeSelf);
		Assert.Equal ("startend", m.Player.GetComponentInChildren<Animator> ().state);
		// Clearing the animation lets the test see whether a second countdown starts; it stays
		// null through 8 s.
		m.ani.playing = null;
		Engine.Run (5.5f);
		Assert.True (m.GamePlayUI.activeSelf);
		Engine.Run (2.5f);
		Assert.Null (m.ani.playing);
	}

	[Fact]
	public void Pause_IsRefusedOnceAMissionPanelShows () {
		var m = Open<GameMnger> ("level1");
		Engine.Run (13.5f);
		m.MissionFailed2 ();
		Engine.Press (KeyCode.Escape);
		Engine.Run (1);
		Assert.False (m.Pause.activeSelf);
		Assert.Equal (1, Time.timeScale);

		var mul = Open<GameMngermul> ("level11");
		Engine.Run (13.5f);
		mul.MissionCompleted ();
		// Time is set running again so that pause() is tried with the completed panel up.
		Time.timeScale = 1;
		mul.pause ();
		Assert.False (mul.Pause.activeSelf);
	}

	[Fact]
	public void GearShift_Level11HasItsOwnWindowAndNeedsNoDrift () {
		Open<GameMngermul> ("level11");
		Engine.Run (Engine.frame);
		var r = Find<ShiftingRemarks> ();
		Shift (r, 230);
		Assert.True (r.Late.activeSelf);
		Assert.False (r.Perfect.activeSelf);
		Engine.Run (0.6f);
		// After 0.6 s a shift at 300 rates Perfect, and reaching gear 3 shows the booster.
		Shift (r, 300);
		Assert.True (r.Perfect.activeSelf);
		r.rc.currentGear = 3;
		Engine.Run (Engine.frame);
		Assert.True (r.booster.activeSelf);
	}

	[Fact]
	public void WaitforLoad_DoesNothingTheSecondTime () {
		var m = Open<loadingscript> ("menu", ("PrivacyPolicy", 1));
		m.Menu.SetActive (false);
		// With the policy already accepted, WaitforLoad leaves the hidden menu and the pref as
		// they are.
		m.WaitforLoad ();
		Assert.False (m.Menu.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("PrivacyPolicy"));
	}
}
