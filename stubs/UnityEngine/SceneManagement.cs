// Stand-in for the Unity engine (UnityEngine.dll): UnityEngine.SceneManagement (scenes are composed by the host).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string sceneName;
		readonly int sceneBuildIndex;

		internal Scene(string name, int buildIndex)
		{
			sceneName = name;
			sceneBuildIndex = buildIndex;
		}

		public string name { get { return sceneName ?? ""; } }
		public int buildIndex { get { return sceneBuildIndex; } }
	}

	public class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return Engine.activeScene;
		}

		public static void LoadScene(string sceneName)
		{
			Engine.RequestSceneLoad(sceneName, null);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			Engine.RequestSceneLoad(sceneName, operation);
			return operation;
		}
	}
}
