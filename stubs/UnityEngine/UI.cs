// Stand-in for the Unity engine: the UI text and the scene loading that the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host's part: puts the objects of the scene of that name in place.
        public static Action<string> sceneBuilder;

        // Ends the current scene, whose objects get no more frames, and loads the named one.
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("LoadLevel " + sceneName);
            // Unity loads at the frame's end; this clears at once.
            Engine.objects.Clear();
            sceneBuilder?.Invoke(sceneName);
        }
    }
}
