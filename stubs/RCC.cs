// Stand-in for the bought car-physics kit (RCC): plain components that keep the values that the
// game reads and sets; no physics runs here.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public float speed;
	public int currentGear;
	public bool changingGear;
	public float handbrakeInput, brakeInput, gasInput;
}

public class RCC_UIController : MonoBehaviour { }
