/*
 * Runs a two-player race level with the same intro and pause flow as the single-player manager,
 * but without the car check or a fail screen. Awake resets the static flags and finds the opponent
 * by the player1 tag, Start fills four name labels from the p1 and p2 preferences, and enab at 8 s
 * leads to enab1, which starts the race. MissionCompleted names the winner, destroys both racers
 * and freezes time until replay or Menu runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityEngine.Advertisements;

public class GameMngermul : MonoBehaviour {
	
	public GameObject MissionComplete;
	public GameObject Pause;
	public GameObject GamePlayUI;
	public GameObject Player;
	public GameObject Opponent;
	public static bool mc;
	public static bool p;
	private bool timeStopped;
	public lookatmul lt;
	public AudioClip click;
	
	public GameObject startCounter;
	/// <summary>
	/// Must be 1 or 2 before MissionCompleted runs; any other value leaves the text of winnerName
	/// as it was.
	/// </summary>
	public int winner;
	public  Text winnerName;
	
	
	public GameObject skip;
	public GameObject leftwall1;
	public GameObject leftwall2;
	public Text player1name;
	public Text player2name;
	public Text player1nameUI;
	public Text player2nameUI;
	public Animation ani;
	void Awake () {
		
		
		AudioListener.volume = 1.0f;
		Opponent = GameObject.FindGameObjectWithTag ("player1");
		
		mc = false;
		p = false;
		
		if (GameObject.FindGameObjectWithTag ("music") != null) {
			Destroy(GameObject.FindGameObjectWithTag ("music"));
		}
		
	}
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		// lt comes from the inspector, not from Player; enab1 and skiped also take the Animator
		// from the object that lt is on.
		lt.enabled = false;
		
		GamePlayUI.SetActive(false);

		Invoke ("enab", 8.0f);
		player1name.text=PlayerPrefs.GetString("p1");
		player2name.text=PlayerPrefs.GetString ("p2");
		player1nameUI.text = PlayerPrefs.GetString ("p1");
		player2nameUI.text = PlayerPrefs.GetString ("p2");
	}
	
	// Update is called once per frame

	void Update () {
		

		if (Input.GetKeyDown(KeyCode.Escape))
		{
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
		if (mc == false && MissionComplete.activeInHierarchy == false  && GamePlayUI.activeInHierarchy == true) {
			AudioListener.volume = 0.0f;
			p = true;
			GamePlayUI.SetActive (false);	
			Pause.SetActive (true);
			Invoke("mediation",0.2f);
			
		}
	}
	/// <summary>
	/// Only delays timeStop by 0.3 s. Unlike the single-player version it shows no ad, but the
	/// total wait of 0.5 s before time freezes is the same.
	/// </summary>
	void mediation(){
				
				Invoke ("timeStop", 0.3f);
		
	}

	void timeStop(){
				
				Time.timeScale = 0;
				timeStopped = true;
		
	}
	public void unpause () {
		
		AudioSource.PlayClipAtPoint (click, Camera.main.transform.position, PlayerPrefs.GetFloat ("sound"));
		// Volume returns to 1 even when the complete panel blocks the rest of unpause.
		AudioListener.volume = 1.0f;
		
		if ( MissionComplete.activeInHierarchy == false) {
			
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
	
	


	
	
	
	
	// calling this method when mission is complete
	
	
	public void MissionCompleted () {

		// With winner 1 the label reads the stored p1 name followed by two spaces and wins.
		if(winner==1)
		{
			winnerName.text = PlayerPrefs.GetString("p1")+"  wins";
		}
		else if (winner == 2)
		{
			winnerName.text = PlayerPrefs.GetString("p2")+"  wins";
		}



		mc = true;
		
		GamePlayUI.SetActive (false);
		
		MissionComplete.SetActive (true);
		
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<LookatTarget> ().enabled = false;
		Destroy (Player);
		Destroy (Opponent);
		// Time stays frozen on the result screen until replay or Menu restores it.
		Time.timeScale = 0;
	}
	public void enab(){
		startCounter.SetActive (true);
		skip.SetActive (false);
		Invoke ("enab1", 5.0f);
		ani.Play ("Take 001");
		Invoke ("dis", 10.0f);
	}
	
	public void enab1(){

		lt.enabled = true;
		GamePlayUI.SetActive (true);
		lt.gameObject.GetComponentInChildren <Animator>().enabled = false;
		AutoRace.st = true;
		leftwall1.SetActive (false);
		leftwall2.SetActive (false);
		
	}
	
	public void skiped()
	{
		CancelInvoke ("enab");
		enab ();
		lt.gameObject.GetComponentInChildren <Animator>().CrossFade ("startend", 0.001f);
	}
	void dis () {
		
		ani.gameObject.SetActive (false);
		
	}






}
