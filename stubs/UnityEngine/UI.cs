// Stand-in for UnityEngine.UI: plain state, as nothing is drawn.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}
