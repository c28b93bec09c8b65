/*
 * Plays through the game once on the console. Scenes.Open starts fresh at the menu, Engine.Load
 * switches scenes directly, and Engine.Run moves time on in frames. Between those, the example
 * calls the public members that a button, trigger or race end would call, and prints state with
 * Say. State passes between scenes only through PlayerPrefs and static fields, and a load asked
 * for with LoadLevel happens only at the end of a frame.
 */
using System;
using UnityEngine;

// A short play of the game: the engine's part is done by the stand-in and Scenes; what a scene's
// buttons, triggers and race end would call, this calls by the same public members.
var menu = (loadingscript)Scenes.Open ("menu");
// 0.1 s is 6 frames of 1/64 s (6.4 rounded), and the first of them runs each behaviour's Start.
Engine.Run (0.1f);
Say ($"menu: privacy notice shown {menu.Privacy.activeSelf}");
menu.WaitforLoad ();
Engine.Run (0.1f);
Say ($"privacy accepted: PrivacyPolicy={PlayerPrefs.GetInt ("PrivacyPolicy")}, notice shown {menu.Privacy.activeSelf}, menu shown {menu.Menu.activeSelf}");

// Loading straight into the garage skips the menu's buttons; PlayerPrefs carry over, while the
// menu's objects are destroyed by the load.
var store = (Store)Engine.Load ("store");
Engine.Run (1);
Say ($"garage: car 0, button {store.start.image.sprite.name}, cash label '{store.cash.text}'");
store.next ();
Engine.Run (1.5f);
Say ($"next: car 1, price shown {store.Prices[1].activeSelf}, button {store.start.image.sprite.name}");
store.load ();
Say ($"purchase with no cash: top-up dialog shown {store.InappDialog.activeSelf}");
// A pressed key lasts one frame, so the Run after it is what lets Escape be seen.
Engine.Press (KeyCode.Escape);
Engine.Run (0.1f);
Say ($"Escape: top-up dialog shown {store.InappDialog.activeSelf}, still in '{Application.loadedLevelName}'");
store.previous ();
store.load ();
// Play only asks for a load, which happens at the end of this Run's frame, so the scene name is
// read after it.
Engine.Run (0.1f);
Say ($"car 0 is owned, play goes to '{Application.loadedLevelName}'");

var race = (GameMnger)Engine.Load ("level1");
Engine.Run (8.5f);
Say ($"level1 at 8.5 s: countdown shown {race.startCounter.activeSelf}, gameplay UI shown {race.GamePlayUI.activeSelf}");
Engine.Run (5);
Say ($"at 13.5 s: race started: gameplay UI shown {race.GamePlayUI.activeSelf}, lookat on {race.lt.enabled}, AutoRace.st {AutoRace.st}");
var remarks = UnityEngine.Object.FindObjectOfType<ShiftingRemarks> ();
// The gear shift is staged by hand as the car kit would report it, and changingGear is cleared
// after one frame so the shift counts once.
remarks.needle.localEulerAngles = new Vector3 (0, 0, 230);
remarks.rc.changingGear = true;
Engine.Run (0.1f);
Say ($"gear shift at needle 230: Perfect shown {remarks.Perfect.activeSelf}");
remarks.rc.changingGear = false;
var car = race.Player;
var finish = UnityEngine.Object.FindObjectOfType<FinishLine> ();
// SendMessage stands in for the physics trigger, passing the car's Collider as the argument.
finish.gameObject.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
Engine.Run (0.1f);
Say ($"finish line crossed: finish camera on {finish.cam.activeSelf}, aimed at {finish.cam.transform.eulerAngles}");
race.MissionCompleted ();
Say ($"mission completed: unlockedlevel={PlayerPrefs.GetInt ("unlockedlevel")}, cash={PlayerPrefs.GetInt ("cash")}, time scale {Time.timeScale}, car gone {!car}");
race.next ();
Engine.Run (0.1f);
Say ($"next goes to '{Application.loadedLevelName}'");

PlayerPrefs.SetString ("p1", "Ann");
PlayerPrefs.SetString ("p2", "Bob");
var garage = (Storemul)Engine.Load ("storemul");
Engine.Run (0.1f);
Say ($"two-player garage: '{garage.selectplayer1.text}'");
garage.load ();
Say ($"Ann picks car 0, then '{garage.selectplayer2.text}'");
// Back to car 0 after a look at car 1, so Bob picks car 0 as Ann did.
garage.next ();
garage.previous ();
garage.load ();
Say ($"Bob picks car 0: p1car={PlayerPrefs.GetInt ("p1car")}, p2car={PlayerPrefs.GetInt ("p2car")}, Play shown {garage.Play.activeSelf}");
garage.Playgame ();
Engine.Run (0.1f);
// Engine.scene holds what the level11 builder returned, since Playgame's load ran inside the Run.
var duel = (GameMngermul)Engine.scene;
Say ($"Play loads '{Application.loadedLevelName}': '{duel.player1name.text}' vs '{duel.player2name.text}'");
Engine.Run (14);
Say ($"race started: gameplay UI shown {duel.GamePlayUI.activeSelf}");
duel.winner = 2;
duel.MissionCompleted ();
Say ($"race over: '{duel.winnerName.text}', time scale {Time.timeScale}");

static void Say (string line) => Console.WriteLine ("> " + line);
