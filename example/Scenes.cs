using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// The engine's part that a scene file would do: each builder creates a scene's objects with the
/// components, tags and fields that the scripts use, and returns what the player presses.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The order sets each scene's build index for Application.LoadLevel(int) and loadedLevel: menu
	/// is 0 and level1 is 4.
	/// </summary>
	public static readonly string[] buildList = { "menu", "levels", "store", "storemul", "level1", "level2", "level3", "level4", "level5", "level6", "level7", "level8", "level9", "level10", "level11" };

	/// <summary>
	/// A fresh start of the game at the named scene, with nothing saved yet.
	/// </summary>
	public static object Open (string name) {
		// Reset comes first so objects, PlayerPrefs and time scale from an earlier run do not leak
		// into the new one.
		Engine.Reset ();
		Engine.buildList = buildList;
		Engine.build = Build;
		return Engine.Load (name);
	}

	/// <summary>
	/// Any name without its own case, level1 to level10 included, gets the same one-player race;
	/// only level11 builds the two-player race.
	/// </summary>
	static object Build (string name) => name switch {
		"menu" => Menu (),
		"levels" => New ("LevelSelect").AddComponent<LevelLocking> (),
		"store" => Store (),
		"storemul" => Storemul (),
		"level11" => Level11 (),
		_ => Race (),
	};

	public static loadingscript Menu () {
		var menu = New ("Menu");
		menu.AddComponent<Watch> ();
		menu.AddComponent<HideLargeNative> ();
		var s = New ("Loading").AddComponent<loadingscript> ();
		s.Menu = menu;
		s.Privacy = New ("Privacy");
		s.setting = New ("setting", false);
		s.selectmode = New ("selectmode", false);
		return s;
	}

	public static Store Store () {
		var s = New ("Store").AddComponent<Store> ();
		Garage (s);
		s.start = Button ("start");
		s.play = new Sprite { name = "play" };
		return s;
	}

	public static Storemul Storemul () {
		var s = New ("Storemul").AddComponent<Storemul> ();
		Garage (s);
		s.PlayerSelector = Button ("PlayerSelector");
		s.Select = new Sprite { name = "Select" };
		s.selectplayer1 = New ("selectplayer1", false).AddComponent<Text> ();
		s.selectplayer2 = New ("selectplayer2", false).AddComponent<Text> ();
		s.Play = New ("Play", false);
		s.LoadingScreen = New ("LoadingScreen", false);
		s.p1 = Ten ("p1", false);
		s.p2 = Ten ("p2", false);
		// Each name tag gets one child named name, and index k in every array belongs to car k.
		s.p1child = s.p1.Select (t => New ("name", true, t.transform)).ToArray ();
		s.p2child = s.p2.Select (t => New ("name", true, t.transform)).ToArray ();
		foreach (var tag in s.p1.Concat (s.p2).Concat (s.p1child).Concat (s.p2child)) tag.AddComponent<TextMesh> ();
		return s;
	}

	// The parts that Store and Storemul share, under the same names.
	static void Garage (dynamic s) {
		s.cars = Ten ("car", true);
		s.stats = Ten ("stats", false);
		s.Prices = Ten ("price", false);
		// Car k's camera spot is at x = 10k and its angle at y = 36k, so car 3 gives (30, 2, -6)
		// and 108 degrees.
		s.carPositions = Enumerable.Range (0, 10).Select (k => new Vector3 (k * 10, 2, -6)).ToArray ();
		s.CarEularAngle = Enumerable.Range (0, 10).Select (k => new Vector3 (10, k * 36, 0)).ToArray ();
		s.Cam = Camera ("Main Camera").transform;
		s.PreviousCar = New ("PreviousCar");
		s.NextCar = New ("NextCar");
		s.Purchase = new Sprite { name = "Purchase" };
		s.InappDialog = New ("InappDialog", false);
		s.storeUI = New ("storeUI");
		s.cash = New ("cash").AddComponent<Text> ();
		s.click = new AudioClip ();
		// The music prefab: under an inactive holder, as an asset is outside the scene.
		var music = New ("music", true, New ("prefabs", false).transform);
		music.tag = "music";
		music.AddComponent<AudioSource> ();
		music.AddComponent<SoundController> ();
		s.music = music;
	}

	public static GameMnger Race () {
		var m = New ("GameManager").AddComponent<GameMnger> ();
		// Manager must come before Car, because Car reaches the follow camera through Camera.main,
		// which Manager creates.
		Manager (m);
		m.MissionFail = New ("MissionFail", false);
		m.Risk = New ("Risk", false);
		var car = Car ("Player");
		car.AddComponent<lookat> ();
		Car ("Opponent");
		New ("FinishLine").AddComponent<FinishLine> ().cam = FinishCamera ();
		New ("SlowZone").AddComponent<SceneSlower> ().GM = m;
		New ("Hint").AddComponent<SetFalseMe> ();
		// The rotor test expects 90 degrees of turn after one second at this speed.
		New ("Rotor").AddComponent<TigerRotorRotation> ().speed = 90;
		var music = New ("RaceMusic");
		music.AddComponent<AudioSource> ();
		music.AddComponent<SoundController> ();
		return m;
	}

	public static GameMngermul Level11 () {
		var m = New ("GameManager").AddComponent<GameMngermul> ();
		Manager (m);
		var car = Car ("Player");
		m.lt = car.AddComponent<lookatmul> ();
		Car ("player1").AddComponent<lookatmul> ();
		m.winnerName = New ("winnerName").AddComponent<Text> ();
		m.player1name = New ("player1name").AddComponent<Text> ();
		m.player2name = New ("player2name").AddComponent<Text> ();
		m.player1nameUI = New ("player1nameUI").AddComponent<Text> ();
		m.player2nameUI = New ("player2nameUI").AddComponent<Text> ();
		New ("FinishLine").AddComponent<FinishLinemul> ().cam = FinishCamera ();
		return m;
	}

	// The parts that both race managers share, under the same names, and the track around them.
	static void Manager (dynamic m) {
		m.MissionComplete = New ("MissionComplete", false);
		m.Pause = New ("Pause", false);
		m.GamePlayUI = New ("GamePlayUI");
		m.leftwall1 = New ("leftwall1");
		m.leftwall2 = New ("leftwall2");
		m.click = new AudioClip ();
		// The countdown starts hidden and carries the AudioSource whose paused flag the car check
		// test reads.
		var counter = New ("startCounter", false);
		counter.AddComponent<AudioSource> ();
		m.startCounter = counter;
		m.skip = New ("skip");
		m.ani = New ("Intro").AddComponent<Animation> ();
		var cam = Camera ("Main Camera");
		cam.AddComponent<LookatTarget> ();
		cam.AddComponent<ShakeScreen> ();
		var r = New ("GearUI").AddComponent<ShiftingRemarks> ();
		r.needle = New ("needle").AddComponent<RectTransform> ();
		r.Early = New ("Early", false);
		r.Late = New ("Late", false);
		r.Perfect = New ("Perfect", false);
		r.GreenBar = New ("GreenBar");
		r.RedBar = New ("RedBar");
		r.filler = New ("filler").AddComponent<Image> ();
		r.booster = Button ("booster").gameObject;
		r.booster.AddComponent<RCC_UIController> ();
		New ("effect").tag = "eff";
	}

	static GameObject Car (string tag) {
		var car = New (tag);
		car.tag = tag;
		car.AddComponent<RCC_CarControllerV3> ();
		car.AddComponent<Drifting> ();
		car.AddComponent<Collider> ();
		// The child named GameObject is the one the finish line test expects to be hidden when its
		// car crosses.
		New ("body", true, car.transform).AddComponent<Animator> ();
		New ("GameObject", true, car.transform);
		if (tag == "Player") {
			var driver = New ("Driver", true, car.transform);
			driver.tag = "driver";
			driver.AddComponent<Animation> ();
			// Camera.main must already find an active MainCamera-tagged object, or this line
			// throws on null.
			UnityEngine.Camera.main.GetComponent<LookatTarget> ().target = car.transform;
		}
		return car;
	}

	static GameObject FinishCamera () {
		// The finish camera starts hidden at (10, 5, 0); the finish line test expects it to be
		// shown and aimed at the car.
		var cam = New ("FinishCamera", false);
		cam.transform.position = new Vector3 (10, 5, 0);
		cam.AddComponent<Camera> ();
		cam.AddComponent<LookatTarget> ();
		return cam;
	}

	static GameObject Camera (string name) {
		var cam = New (name);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		return cam;
	}

	static Button Button (string name) {
		var button = New (name);
		button.AddComponent<Image> ();
		// The Button's image is the Image added just before on the same object.
		return button.AddComponent<Button> ();
	}

	static GameObject[] Ten (string name, bool active) => Enumerable.Range (0, 10).Select (k => New (name + k, active)).ToArray ();

	static GameObject New (string name, bool active = true, Transform parent = null) {
		var g = new GameObject (name);
		g.transform.parent = parent;
		// SetActive(true) on a new object changes nothing, as objects start active; during a
		// build, SetActive(false) only flips the flag.
		g.SetActive (active);
		return g;
	}
}
