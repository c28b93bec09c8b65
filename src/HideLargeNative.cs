using UnityEngine;

public class HideLargeNative : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Unity calls OnDisable when the component is deactivated and also just before OnDestroy.
	/// </summary>
	void OnDisable () {
		
	}

	void OnDestroy () {
		
	}
}
