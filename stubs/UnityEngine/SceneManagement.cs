// Stand-in for the Unity engine's scene loading: the host builds the scene that is named.
namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene() { return active; }

		// Empties the scene, has the host build the named one, then starts its scripts.
		public static void LoadScene(string sceneName) {
			Engine.scene.Clear();
			active = new Scene { name = sceneName };
			Engine.buildScene(sceneName);
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>(false)) { Engine.send(b, "Start"); }
		}
	}
}
