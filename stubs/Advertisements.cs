// Stand-in for the Unity Ads service (UnityEngine.Advertisements): there is no ad network here, so
// an ad is always ready and Show returns at once.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () => true;
		public static void Show () => Debug.Log ("ad shown");
	}
}
