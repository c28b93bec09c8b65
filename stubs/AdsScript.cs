// Stand-in for the game's ad network wrapper (AdsScript): there is no ad network here, so each call
// only says which ad it stands for.
using UnityEngine;

public static class AdsScript {
	public static void RemoveTopRightBanner () => Debug.Log ("ad: banner removed");
	public static void ShowAdOnLevelCompleteOrPause () => Debug.Log ("ad: level complete or pause");
	public static void ShowAdOnLevelFail () => Debug.Log ("ad: level fail");
}
