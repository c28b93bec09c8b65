// Stand-in for Unity's UI package (UnityEngine.UI): components that keep what the scripts set on them.
namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Text : MonoBehaviour {
		public string text;
	}

	// Its image is the Image on the same object.
	public class Button : MonoBehaviour {
		public bool interactable = true;
		public Image image => GetComponent<Image> ();
	}
}
