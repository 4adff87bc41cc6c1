// Stand-in for the Unity engine, not Unity's code: the UI button and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public readonly ButtonClickedEvent onClick = new();
    }

    /// <summary>
    /// No clicks reach these listeners; in Unity the UI calls them.
    /// </summary>
    public class ButtonClickedEvent : List<Action>
    {
        public void AddListener(Action call) => Add(call);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new();
        static string pending;

        // The host's side: what lays out each scene, as the editor saved it.
        public static void Register(string sceneName, Action layOut) => scenes[sceneName] = layOut;

        // As in Unity, the scene is loaded at the start of the next step.
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            foreach (var b in Engine.awoken) b.Send("OnDestroy");
            Engine.awoken.Clear();
            Engine.objects.Clear();
            Engine.invokes.Clear();
            scenes[pending]();
            pending = null;
        }
    }
}
