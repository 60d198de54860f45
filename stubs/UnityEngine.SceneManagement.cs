// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): loads through the engine stand-in.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.Load (sceneName);
		}

		public static void LoadSceneAsync (string sceneName)
		{
			Engine.Load (sceneName);
		}
	}
}
