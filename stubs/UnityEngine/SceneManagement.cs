// Stand-in for UnityEngine.SceneManagement: a load takes effect after the current frame (see Engine).
namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {

		public static void LoadScene (int sceneBuildIndex) {
			Engine.pendingScene = sceneBuildIndex;
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = Engine.activeScene };
		}
	}
}
