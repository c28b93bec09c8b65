/*
 * When the player car's root enters this trigger, time scale eases down toward 0.2. It then climbs
 * back toward 1 while the car's brakes are held. Finally time snaps to normal and GM reports
 * mission failure; triggered limits this to the first entry.
 */
using UnityEngine;

public class SceneSlower : MonoBehaviour {

	bool triggered;
	bool slower;
	bool faster;
	bool recovering;
	public GameMnger GM;
	RCC_CarControllerV3 rcc;

	void Start ()
	{
		
	}
	
	void LateUpdate ()
	{
		if(slower)
		{
			// Lerp only approaches 0.2 and never reaches it, so time scale settles inside the
			// 0.2–0.25 band checked below, which flips the state to speeding back up.
			Time.timeScale=Mathf.Lerp(Time.timeScale,0.2f,Time.deltaTime*5);
		}

		if(Time.timeScale<0.25f && Time.timeScale>0.2f)
		{
			faster=true;
			slower=false;


		}

		if(faster)
		{
			Time.timeScale=Mathf.Lerp(Time.timeScale,1,Time.deltaTime*2);

			recovering=true;

			// These inputs are rewritten every frame of the climb back to normal speed, so the car
			// stays stopped until failure is reported.
			rcc.handbrakeInput=1;
			rcc.brakeInput=1;
			rcc.gasInput=0;
		}

		// recovering keeps this from firing before recovery starts, since timeScale is already 1
		// when nothing has triggered.
		if(Time.timeScale<1 && Time.timeScale>0.95f && recovering)
		{
			faster=false;
			Time.timeScale=1;
			recovering=false;
			GM.MissionFailed2();
		}

	}

	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.transform.root.gameObject.tag=="Player" && !triggered)
		{
			slower=true;
			triggered=true;
			rcc=col.gameObject.transform.root.gameObject.GetComponent<RCC_CarControllerV3>();
		}
	}
}
