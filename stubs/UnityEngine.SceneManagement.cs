// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a scene is only a name. A load takes
// effect at the end of the frame: the objects that DontDestroyOnLoad did not keep are destroyed, the
// active scene takes the name, and sceneLoaded is raised so that the host can build the scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		/// <summary>All objects at the top of the hierarchy, the kept ones included.</summary>
		public GameObject[] GetRootGameObjects () => Engine.roots.Select(t => t.gameObject).ToArray();
	}

	public static class SceneManager
	{
		static string active = "", pending;
		static readonly List<(string scene, AsyncOperation operation)> loading = new List<(string, AsyncOperation)>();

		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () => new Scene { name = active };

		public static void LoadScene (string sceneName) => pending = sceneName;

		/// <summary>Progress stops at 0.9 while allowSceneActivation is false.</summary>
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			AsyncOperation operation = new AsyncOperation { progress = 0.9f };
			loading.Add((sceneName, operation));
			return operation;
		}

		internal static void EndFrame ()
		{
			foreach ((string scene, AsyncOperation operation) load in loading.ToArray())
				if (load.operation.allowSceneActivation)
				{
					loading.Remove(load);
					load.operation.progress = 1f;
					load.operation.isDone = true;
					Load(load.scene);
				}
			if (pending == null) return;
			string next = pending;
			pending = null;
			Load(next);
		}

		static void Load (string sceneName)
		{
			Engine.Unload();
			active = sceneName;
			sceneLoaded?.Invoke(GetActiveScene());
		}
	}
}
