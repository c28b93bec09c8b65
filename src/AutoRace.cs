using UnityEngine;

/// <summary>
/// st is set by GameMnger and GameMngermul when the race starts.
/// </summary>
public class AutoRace : MonoBehaviour {
	public static bool st;
}
