/*
 * While the player car goes faster than 75, this object's local z jitters each frame. It pauses
 * while a pause, failure or drift flag is set or time is stopped.
 */
using UnityEngine;

public class ShakeScreen : MonoBehaviour {

	
	
	public RCC_CarControllerV3 rc;
	public bool drftng;
	
	public float shake=1f;
	
	public float shakeAmount=0.7f;
	
	public float decreaseFactor=1;

	// Use this for initialization
	void Start ()
	{
	rc= GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
	}
	
	void LateUpdate ()
	{

		if(rc.speed>75)
		{
			if(!GameMngermul.p && !GameMnger.p &&!drftng && !GameMnger.mf&& Time.timeScale!=0)
			{
				// Z is replaced, not added to, so the offset stays within shakeAmount of zero.
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y,Random.insideUnitSphere.z* shakeAmount);
				
				shake -= Time.deltaTime * decreaseFactor;
			}

		}
		else
		{
			shake=0;
		}
	}
	

}
