using UnityEngine;

/// <summary>
/// On the player's car; GameMnger keeps it disabled until the race starts.
/// </summary>
public class lookat : MonoBehaviour {
}
