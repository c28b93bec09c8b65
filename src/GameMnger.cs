/*
 * Runs one single-player race level from the intro to the result. Awake and Start reset the shared
 * static flags, hide the gameplay UI and schedule the intro: chek at 2 s may freeze time behind
 * the Risk panel, and enab at 8 s starts the countdown, which hands control to the player in enab1
 * 5 s later. Pausing takes three steps spread over half a second (pause, mediation, timeStop), and
 * unpause cancels any step still pending. MissionCompleted and the two fail methods end the race,
 * and next, replay, Menu and store leave the scene after setting Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityEngine.Advertisements;

public class GameMnger : MonoBehaviour {
	
	public GameObject MissionComplete;
	public GameObject MissionFail;
	public GameObject Pause;
	public GameObject GamePlayUI;
	public GameObject Player;
	public GameObject Opponent;
	/// <summary>
	/// These flags are static, so mf, mc and p outlive a scene reload; Awake clears them whenever a
	/// scene with this component loads, and pause does nothing while mf or mc is set.
	/// </summary>
	public static bool mf;
	public static bool mc;
	public static bool p;
	private bool timeStopped;
	public GameObject leftwall1;
	public GameObject leftwall2;
	public lookat lt;
	public AudioClip click;
	
	public GameObject startCounter;
	
	public GameObject Risk;
	
	
	public GameObject skip;
	public Animation ani;
	/// <summary>
	/// Static, so the value written by store survives the scene change; Awake sets it back to 0
	/// whenever a scene with this component loads.
	/// </summary>
	public static int carLevelchecher=0;
	private bool skipHidden;
	

	void Awake () {
		carLevelchecher = 0;
		AudioListener.volume = 1.0f;
		Opponent = GameObject.FindGameObjectWithTag ("Opponent");

		mf = false;
		mc = false;
		p = false;
		
		if (GameObject.FindGameObjectWithTag ("music") != null) {
			Destroy(GameObject.FindGameObjectWithTag ("music"));
		}

	}

	void Start () {

		AdsScript.RemoveTopRightBanner ();
		Player = GameObject.FindGameObjectWithTag ("Player");
		lt = Player.GetComponent<lookat> ();
		lt.enabled = false;
		GamePlayUI.SetActive(false);
		// Invoke runs on scaled time, so if chek freezes time at 2 s, enab does not fire until go
		// sets Time.timeScale back to 1.
		Invoke ("enab", 8.0f);
		Invoke ("chek", 2.0f);
		
	
	}
	
	// Update is called once per frame
	void Update () {



	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// timeStopped becomes true only in timeStop, 0.5 s after pause (0.2 + 0.3), so Escape
			// cannot unpause before time has actually stopped.
			if (p == true && timeStopped==true) {
				unpause ();
				timeStopped = false;
			} else if (p == false) {
				pause ();
			}
	
		}
	
	}

	public void pause () {
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		// The click above plays even when this check fails, for example during the intro before
		// enab1 shows GamePlayUI; the pause itself starts only in live play with no result on
		// screen.
		if (mc == false && mf == false && MissionFail.activeInHierarchy == false && MissionComplete.activeInHierarchy == false && GamePlayUI.activeInHierarchy == true) {
			AudioListener.volume = 0.0f;
			p = true;
			GamePlayUI.SetActive (false);	
			Pause.SetActive (true);
			// Time is not frozen here: mediation runs 0.2 s later to show the ad, and timeStop
			// runs 0.3 s after that, so the pause menu and the ad come up while the game still
			// runs.
			Invoke("mediation",0.2f);

		}
	}
	void mediation(){
		AdsScript.ShowAdOnLevelCompleteOrPause ();
		Invoke ("timeStop", 0.3f);
		
	}

	void timeStop(){

		Time.timeScale = 0;
		timeStopped = true;
		
	}
	public void unpause () {
		
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		// Volume is restored even when a result panel blocks the rest of unpause.
		AudioListener.volume = 1.0f;
		
		if (MissionFail.activeInHierarchy == false && MissionComplete.activeInHierarchy == false) {
			
			// Cancelling the pending steps matters when the player unpauses within the first 0.5
			// s, because otherwise timeStop would still set the time scale to 0 after play
			// resumed.
			CancelInvoke ("mediation");
			CancelInvoke ("timeStop");
			Time.timeScale = 1;
			p = false;
			Pause.SetActive (false);
			GamePlayUI.SetActive (true);
		}
	}
	
	
	public void replay () {
		
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		Time.timeScale = 1;   
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Menu () {
		
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		Time.timeScale = 1;
		AudioListener.volume = 1.0f;
		Application.LoadLevel ("menu");
	}
	
	public void next () {
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		Time.timeScale = 1;
		// Raises unlockedlevel to one past the finished level and never lowers it: on level3 a
		// stored 2 becomes 4, and a stored 6 stays 6. MissionCompleted runs the same ladder first,
		// so here it usually changes nothing, and level10 has no entry.
		if (Application.loadedLevelName == ("level1") && PlayerPrefs.GetInt ("unlockedlevel") < 2) {
			PlayerPrefs.SetInt ("unlockedlevel", 2);
			
		}
		
		else if (Application.loadedLevelName == ("level2") && PlayerPrefs.GetInt ("unlockedlevel") < 3) {
			PlayerPrefs.SetInt ("unlockedlevel", 3);
			
		}
		
		else if (Application.loadedLevelName == ("level3") && PlayerPrefs.GetInt ("unlockedlevel") < 4) {
			PlayerPrefs.SetInt ("unlockedlevel", 4);
			
		}
		
		else if (Application.loadedLevelName == ("level4") && PlayerPrefs.GetInt ("unlockedlevel") < 5) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 5);
			
		}
		else if (Application.loadedLevelName == ("level5") && PlayerPrefs.GetInt ("unlockedlevel") < 6) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 6);
			
		}
		else if (Application.loadedLevelName == ("level6") && PlayerPrefs.GetInt ("unlockedlevel") < 7) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 7);
			
		}
		else if (Application.loadedLevelName == ("level7") && PlayerPrefs.GetInt ("unlockedlevel") < 8) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 8);
			
		}
		else if (Application.loadedLevelName == ("level8") && PlayerPrefs.GetInt ("unlockedlevel") < 9) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 9);
			
		}
		else if (Application.loadedLevelName == ("level9") && PlayerPrefs.GetInt ("unlockedlevel") < 10) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 10);
			
		}

		Application.LoadLevel ("levels");
	}
	
	
	
	
	// calling this method when mission is complete
	
	
	public void MissionCompleted () {
		
		// Same unlock ladder as in next, applied as soon as the level is won.
		if (Application.loadedLevelName == ("level1") && PlayerPrefs.GetInt ("unlockedlevel") < 2) {
			PlayerPrefs.SetInt ("unlockedlevel", 2);
			Debug.Log("first level unloack");
			
		}
		
		else if (Application.loadedLevelName == ("level2") && PlayerPrefs.GetInt ("unlockedlevel") < 3) {
			PlayerPrefs.SetInt ("unlockedlevel", 3);
			
			
			
		}
		
		else if (Application.loadedLevelName == ("level3") && PlayerPrefs.GetInt ("unlockedlevel") < 4) {
			PlayerPrefs.SetInt ("unlockedlevel", 4);
			
		}
		
		else if (Application.loadedLevelName == ("level4") && PlayerPrefs.GetInt ("unlockedlevel") < 5) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 5);
			
		}
		else if (Application.loadedLevelName == ("level5") && PlayerPrefs.GetInt ("unlockedlevel") < 6) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 6);
			
		}
		else if (Application.loadedLevelName == ("level6") && PlayerPrefs.GetInt ("unlockedlevel") < 7) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 7);
			
		}
		else if (Application.loadedLevelName == ("level7") && PlayerPrefs.GetInt ("unlockedlevel") < 8) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 8);
			
		}
		else if (Application.loadedLevelName == ("level8") && PlayerPrefs.GetInt ("unlockedlevel") < 9) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 9);
			
		}
		else if (Application.loadedLevelName == ("level9") && PlayerPrefs.GetInt ("unlockedlevel") < 10) {
			
			PlayerPrefs.SetInt ("unlockedlevel", 10);
			
		}
		mc = true;
		
		GamePlayUI.SetActive (false);
		
		MissionComplete.SetActive (true);
		AdsScript.ShowAdOnLevelCompleteOrPause ();
		
		// Camera follow is switched off along with the racers destroyed below.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<LookatTarget> ().enabled = false;
		Destroy (Player);
		Destroy (Opponent);
		// Time stays frozen on the complete screen until replay, Menu, next or store sets it back
		// to 1. The cash code below still runs because it does not depend on time.
		Time.timeScale = 0;
		
		
		// The reward depends on the level name: 8000 for level1 and level2, rising by 2000 every
		// two levels to 16000 for level9 and level10. For example, 5000 cash on level5 becomes
		// 17000, and other scene names earn nothing.
		if (Application.loadedLevelName == ("level1")) {



			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 8000);
		}
		
		else if (Application.loadedLevelName == ("level2")) {
			
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 8000);
			
		}
		
		else if (Application.loadedLevelName == ("level3")) {
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10000);
			
		}
		
		else if (Application.loadedLevelName == ("level4")) {
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 10000);
			
		}

		else if (Application.loadedLevelName == ("level5")) {
			

			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 12000);
			
		}

		else if (Application.loadedLevelName == ("level6")) {
			

			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 12000);
			
		}
		else if (Application.loadedLevelName == ("level7")) {
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 14000);
			
		}

		else if (Application.loadedLevelName == ("level8")) {
			

			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 14000);
			
		}
		else if (Application.loadedLevelName == ("level9")) {
			

			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 16000);
			
		}
		
		
		else if (Application.loadedLevelName == ("level10")) {
			
			PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 16000);
			
		}
		
		
	}
	
	/// <summary>
	/// Ends the race as lost; unlike MissionCompleted it leaves Time.timeScale unchanged and grants
	/// no unlock or cash.
	/// </summary>
	public void MissionFailed () {
		
		mf = true;
		GamePlayUI.SetActive (false);
		MissionFail.SetActive (true);
		AdsScript.ShowAdOnLevelFail ();
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<LookatTarget> ().enabled = false;
		
		Destroy (Player);
		Destroy (Opponent);

		
	}
	
	/// <summary>
	/// Starts the countdown: it hides skip, plays the Take 001 clip on ani, and schedules enab1 at
	/// 5 s to start the race and dis at 10 s to hide the animated object.
	/// </summary>
	public void enab(){
		startCounter.SetActive (true);
		skip.SetActive (false);
		Invoke ("enab1", 5.0f);
		ani.Play ("Take 001");
		Invoke ("dis", 10.0f);
	}
	
	/// <summary>
	/// Hands control to the player: enables lt, shows GamePlayUI, turns off the first Animator
	/// found under Player, sets AutoRace.st and removes both left walls.
	/// </summary>
	public void enab1(){

		lt.enabled = true;
		GamePlayUI.SetActive (true);
		Player.GetComponentInChildren <Animator>().enabled = false;
		AutoRace.st = true;
		leftwall1.SetActive (false);
		leftwall2.SetActive (false);

		
	}
	
	/// <summary>
	/// Skips the 8 s wait by cancelling the pending enab and running it at once, while the player's
	/// Animator jumps almost instantly to the startend state.
	/// </summary>
	public void skiped()
	{
		CancelInvoke ("enab");
		enab ();
		Player.GetComponentInChildren <Animator>().CrossFade ("startend", 0.001f);
	}
	
	/// <summary>
	/// Closes the Risk panel that chek opened: it restores time, hides the panel and resumes the
	/// start counter's audio.
	/// </summary>
	public void go(){
		Time.timeScale = 1;
		Risk.SetActive (false);
		startCounter.GetComponent<AudioSource> ().UnPause();
		// skipHidden records that chek hid the skip button, and only then is the button shown
		// again.
		if(skipHidden==true)
			{
			skip.SetActive (true);

		}
		
	}



	public void store(){
		
		
		Time.timeScale = 1;
		Application.LoadLevel ("store");
		// Kept in the static field so it outlives the scene change.
		carLevelchecher = Application.loadedLevel;
		
	}
	
	
	/// <summary>
	/// For build indices 6 to 12, if currentcar is below that level's minimum, time stops and Risk
	/// is shown until go runs. The minimums are 1, 2, 3, 3, 3, 4 and 6, so index 8 with currentcar
	/// 2 triggers it and currentcar 3 does not. A missing currentcar key reads as 0.
	/// </summary>
	public void chek(){
		
		if (Application.loadedLevel == 6 &&   PlayerPrefs.GetInt ("currentcar")<1) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			// skip is hidden and remembered only if it was showing, so go does not reveal a button
			// that was already off.
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}
		
		
		else if (Application.loadedLevel == 7 &&   PlayerPrefs.GetInt ("currentcar")<2) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}

		else if (Application.loadedLevel == 8 &&   PlayerPrefs.GetInt ("currentcar")<3) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}

		else if (Application.loadedLevel == 9 &&   PlayerPrefs.GetInt ("currentcar")<3) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}
		else if (Application.loadedLevel == 10 &&   PlayerPrefs.GetInt ("currentcar")<3) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}
		else if (Application.loadedLevel == 11 &&   PlayerPrefs.GetInt ("currentcar")<4) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}
		else if (Application.loadedLevel == 12&&   PlayerPrefs.GetInt ("currentcar")<6) {
			Time.timeScale = 0;
			Risk.SetActive (true);
			startCounter.GetComponent<AudioSource> ().Pause();
			
			
			
			if (skip.activeInHierarchy) {
				
				skip.SetActive(false);
				skipHidden=true;				
				
			}
			
		}
		

	}
	
	void dis () {
		
		ani.gameObject.SetActive (false);
		
	}
	
	
	
	/// <summary>
	/// A fail variant that mutes all audio but, unlike MissionFailed, keeps Player, Opponent and
	/// camera follow in place.
	/// </summary>
	public void MissionFailed2 () {
		
		mf = true;
		GamePlayUI.SetActive (false);
		MissionFail.SetActive (true);
		AdsScript.ShowAdOnLevelFail ();
		AudioListener.volume = 0.0f;
		
		
	}







}
