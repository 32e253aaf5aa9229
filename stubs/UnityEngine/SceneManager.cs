// Stand-in for the Unity engine: holds the scene's objects and the scenes that the host registers,
// loads a scene at the end of a frame and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int pending = -1;
        internal static int loadedLevel;

        /// <summary>
        /// build creates the scene's objects and sets their fields, as scene data does.
        /// </summary>
        public static void Register(int index, Action build)
        {
            scenes[index] = build;
        }

        public static void LoadScene(int index)
        {
            pending = index;
        }

        /// <summary>
        /// One frame: Awake and OnEnable for behaviours not yet awake, Start, Update, then due
        /// invokes and coroutines; destroyed objects and a scene load are handled at its end.
        /// </summary>
        public static void Step(float seconds)
        {
            EndFrame();
            Each(b => !b.awoken, b =>
            {
                b.awoken = true;
                b.Call("Awake", null);
                if (b.enabled)
                    b.Call("OnEnable", null);
            });
            Each(b => !b.started && b.enabled, b =>
            {
                b.started = true;
                b.Call("Start", null);
            });
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Each(b => b.started && b.enabled, b => b.Call("Update", null));
            Each(b => true, b => b.Tick());
            Input.EndFrame();
            EndFrame();
        }

        static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var behaviour in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.gameObject.activeInHierarchy && when(behaviour))
                    act(behaviour);
            }
        }

        static void EndFrame()
        {
            objects.RemoveAll(o => o.destroyed);
            int index = pending;
            pending = -1;
            if (index < 0)
                return;
            if (!scenes.TryGetValue(index, out var build))
            {
                Debug.Log("No scene is registered under " + index);
                return;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            loadedLevel = index;
            build();
        }
    }
}
