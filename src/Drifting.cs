using UnityEngine;

/// <summary>
/// On the player's car; Drifted tells ShiftingRemarks that the car has drifted.
/// </summary>
public class Drifting : MonoBehaviour {
	public bool Drifted;
}
