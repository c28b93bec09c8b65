using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no logic. "unlockedlevel" is written by GameMnger.next and GameMnger.MissionCompleted.
/// </summary>
public class LevelLocking : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
