using UnityEngine;

/// <summary>
/// On a car in the two-player race; GameMngermul keeps it disabled until the race starts.
/// </summary>
public class lookatmul : MonoBehaviour {
}
