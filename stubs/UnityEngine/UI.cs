// Stand-in for the Unity engine: the UI text and the scene manager the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    using System;

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // Each scene's builder, by build index; the host registers them (Host.Play).
        internal static Action[] builders;

        // The load happens at the end of the frame: every scene object goes and the scene's builder runs again.
        public static void LoadScene(int sceneBuildIndex) => Host.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.active };
    }
}
