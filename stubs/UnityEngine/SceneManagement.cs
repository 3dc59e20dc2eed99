// Stands in for the Unity engine: scenes by build index, loaded at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public Scene(int buildIndex) => this.buildIndex = buildIndex;
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        internal static Scene activeScene = new Scene(-1);

        /// <summary>Raised while the scene loads, so that the start builds it.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(int sceneBuildIndex) => StandIn.sceneToLoad = sceneBuildIndex;
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
        public static Scene GetActiveScene() => activeScene;
        internal static void OnLoaded() => sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
    }
}
