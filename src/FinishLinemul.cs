/*
 * Switches to the finish camera for whichever racer enters this trigger first, with a root tagged
 * Player or player1. The camera turns on, the racer root's child named GameObject is hidden, and
 * LookatTarget is aimed at the object with that same tag.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.Cameras;

public class FinishLinemul : MonoBehaviour {
	
	public GameObject cam;
	/// <summary>
	/// The first racer to enter sets this, and nothing here clears it, so a second racer crossing
	/// later changes nothing.
	/// </summary>
	private bool crossed;
	
	
	void Awakw () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.transform.root.gameObject.tag=="Player" && crossed==false)
		{
            cam.SetActive (true);
            col.gameObject.transform.root.gameObject.transform.Find("GameObject").gameObject.SetActive(false);
            crossed=true;
			cam.GetComponent<LookatTarget> ().SetTarget (GameObject.FindGameObjectWithTag ("Player").transform);
		}
		else if(col.gameObject.transform.root.gameObject.tag=="player1" && crossed==false)
		{
            cam.SetActive (true);
            col.gameObject.transform.root.gameObject.transform.Find("GameObject").gameObject.SetActive(false);
            crossed=true;
			cam.GetComponent<LookatTarget> ().SetTarget (GameObject.FindGameObjectWithTag ("player1").transform);
		}
	}
}
