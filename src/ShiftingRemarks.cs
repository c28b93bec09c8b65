/*
 * The player car's gear changes are graded by the needle's z angle, showing a Perfect, Late or
 * Early remark and a driver animation for 0.5 seconds. Green and red bars track that angle every
 * frame. A booster button and optional effect appear from third gear. Outside level11 the booster
 * also needs a drift, and the angle window is 225–238 degrees instead of 295–303.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShiftingRemarks : MonoBehaviour {

	
	public RectTransform needle;


	public GameObject Early;
	public GameObject Late;
	public GameObject Perfect;
	public RCC_CarControllerV3 rc;
	public GameObject GreenBar;
	public GameObject RedBar;
	public Image filler;
	public GameObject Driver;
	public GameObject booster;
	public GameObject effect;
	Drifting drf;
	/// <summary>
	/// Set once a gear change is graded and cleared by disable, so one shift gives one remark
	/// rather than one per frame while changingGear stays true.
	/// </summary>
	bool checker;


	// Use this for initialization
	void Start ()
	{
		// The car, drift state, driver and effect are found by tag. Booster, needle, remarks and
		// bars come from the Inspector.
		rc= GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
		drf=GameObject.FindGameObjectWithTag("Player").GetComponent<Drifting>();
		Driver=GameObject.FindGameObjectWithTag("driver");
		effect=GameObject.FindGameObjectWithTag("eff");
	}
	
	void LateUpdate ()
	{
		if(Application.loadedLevelName !="level11")
		{
			if(rc.currentGear>=3 && drf.Drifted)
			{
				booster.GetComponent<RCC_UIController>().enabled=true;
				booster.GetComponent<Button>().interactable=true;
				booster.SetActive(true);

				// FindGameObjectWithTag returns null when nothing has the tag, so effect can be
				// missing in a scene.
				if(effect)
				{
				effect.SetActive(true);
				}

			}
			else
			{
				booster.GetComponent<RCC_UIController>().enabled=false;
				booster.GetComponent<Button>().interactable=false;
				booster.SetActive(false);

				if(effect)
				{
				effect.SetActive(false);
				}
			}

			if(!checker && rc.changingGear)
			{

				// localEulerAngles.z runs 0–360. For example, 230 grades Perfect, 220 Late and 240
				// Early.
				if(needle.localEulerAngles.z>225 && needle.localEulerAngles.z<238)
				{
					Perfect.SetActive(true);
					Driver.GetComponent<Animation>().CrossFade("gearshifting");
					Invoke("disable",0.5f);
				}
				else
				{
					if(needle.localEulerAngles.z<225)
					{
						Late.SetActive(true);
						Driver.GetComponent<Animation>().CrossFade("gearshifting");
						Invoke("disable",0.5f);
					}
					else if(needle.localEulerAngles.z>238)
					{
						Early.SetActive(true);
						Driver.GetComponent<Animation>().CrossFade("gearshifting");
						Invoke("disable",0.5f);
					}


				}


				

				checker=true;
			}

			// The bars follow the needle independently of grading: green inside the window, red
			// below it, and both above it.
			if(needle.localEulerAngles.z>225 && needle.localEulerAngles.z<238)
			{
				RedBar.SetActive(false);
				GreenBar.SetActive(true);
			}
			else
			{
				if(needle.localEulerAngles.z<225)
				{
					GreenBar.SetActive(false);
					RedBar.SetActive(true);
				}
				else if(needle.localEulerAngles.z>238)
				{
					RedBar.SetActive(true);
					GreenBar.SetActive(true);
				
				}
	



			}
		}
		else if(Application.loadedLevelName =="level11")
		{
			if(rc.currentGear>=3 )
			{
				booster.GetComponent<RCC_UIController>().enabled=true;
				booster.GetComponent<Button>().interactable=true;
				booster.SetActive(true);

				if(effect)
				{
				effect.SetActive(true);
				}
				
			}
			else
			{
				booster.GetComponent<RCC_UIController>().enabled=false;
				booster.GetComponent<Button>().interactable=false;
				booster.SetActive(false);

				if(effect)
				{
				effect.SetActive(false);
				}
			}

			if(!checker && rc.changingGear)
			{
				
				if(needle.localEulerAngles.z>295 && needle.localEulerAngles.z<303)
				{
					Perfect.SetActive(true);
					Driver.GetComponent<Animation>().CrossFade("gearshifting");
					Invoke("disable",0.5f);
				}
				else
				{
					if(needle.localEulerAngles.z<295)
					{
						Late.SetActive(true);
						Driver.GetComponent<Animation>().CrossFade("gearshifting");
						Invoke("disable",0.5f);
					}
					else if(needle.localEulerAngles.z>303)
					{
						Early.SetActive(true);
						Driver.GetComponent<Animation>().CrossFade("gearshifting");
						Invoke("disable",0.5f);
					}


				}
				
				
				
				checker=true;
			}
			

			if(needle.localEulerAngles.z>295 && needle.localEulerAngles.z<303)
			{
				RedBar.SetActive(false);
				GreenBar.SetActive(true);
			}
			else
			{
				if(needle.localEulerAngles.z<295)
				{
					GreenBar.SetActive(false);
					RedBar.SetActive(true);
				}
				else if(needle.localEulerAngles.z>303)
				{
					RedBar.SetActive(true);
					GreenBar.SetActive(true);
					
				}
				
				
				
			}
		}

		
	}
	
	/// <summary>
	/// Invoked 0.5 seconds after a graded shift, this hides every remark, re-arms grading and
	/// returns the driver to the normal animation.
	/// </summary>
	void disable()
	{
		Perfect.SetActive(false);
		Late.SetActive(false);
		Early.SetActive(false);
		checker=false;
		Driver.GetComponent<Animation>().CrossFade("normal");
	}
	
}
