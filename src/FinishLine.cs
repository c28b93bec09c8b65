/*
 * When an object whose root is tagged Player enters this trigger, it turns on the finish camera,
 * hides that root's child named GameObject and aims the camera's LookatTarget at the Player-tagged
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class FinishLine : MonoBehaviour {

	public GameObject cam;


	void Awakw () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.transform.root.gameObject.tag=="Player")
		{
            cam.SetActive (true);
            col.gameObject.transform.root.gameObject.transform.Find("GameObject").gameObject.SetActive(false);
            cam.GetComponent<LookatTarget> ().SetTarget (GameObject.FindGameObjectWithTag ("Player").transform);
		}
	}
}
