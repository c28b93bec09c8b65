// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): the load is carried out at the
// end of the frame, as Application.LoadLevel's is.
namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadSceneAsync (string sceneName) => Application.LoadLevel (sceneName);
	}
}
