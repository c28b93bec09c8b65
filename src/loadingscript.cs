/*
 * Switches UI panels: it hides the privacy panel every frame once the PrivacyPolicy pref is 1, and
 * reopens the main menu from other panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadingscript : MonoBehaviour {
	public GameObject Menu;
	public GameObject Privacy;
	public GameObject setting;
    public GameObject selectmode;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// GetInt yields 0 for an unset key, so the panel shows until WaitforLoad stores 1.
		if (PlayerPrefs.GetInt("PrivacyPolicy") == 1)
		{
            Privacy.SetActive(false);
		}
	}

	public void Gomain()
	{
        Menu.SetActive(true);
        setting.SetActive(false);
    }

	public void WaitforLoad()
	{
		// Acts only on first acceptance; once the pref is 1, this does nothing.
		if (PlayerPrefs.GetInt("PrivacyPolicy") == 0)
		{
			PlayerPrefs.SetInt("PrivacyPolicy", 1);
			Privacy.SetActive(false);
			Menu.SetActive(true);
		}
	}
    public void Gomain1()
    {
        Menu.SetActive(true);
        selectmode.SetActive(false);
    }
}
