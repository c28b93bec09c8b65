/*
 * Button handlers that show an ad and add 55500 to the saved "cash" value, or open one of two web
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Watch : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void watchvedio()
    {
        // When no ad is ready, nothing is shown or credited.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();

            // A missing "cash" key reads as 0, so the first credit stores 55500.
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash")+55500);
        }
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citybus.simulator");
    }
    public void more() {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000 ");
    }
}
