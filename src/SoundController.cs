using UnityEngine;

public class SoundController : MonoBehaviour {

	void Awake () 
	{
		// Volume is set in Awake so it applies before any Start plays sound; with no saved key
		// GetFloat gives 0, muting it.
		GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("sound");
	}
	
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}
}
