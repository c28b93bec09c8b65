using UnityEngine;

/// <summary>
/// Deactivates its object timer seconds after every enable.
/// </summary>
public class SetFalseMe : MonoBehaviour {

	public float timer=3;

	void OnEnable()
	{

		// Re-armed on each enable, so a reused object hides again after the same delay.
		Invoke("SetFalse",timer);
	}

	void OnDisable()
	{
	}
	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void SetFalse()
	{

		gameObject.SetActive(false);

	}
}
