// Stand-in for the Unity engine: the base of the scripts, with Invoke and coroutines counted in
// game time, so nothing fires while Time.timeScale is 0.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        readonly List<(string method, float due)> invokes = new List<(string, float)>();
        internal readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.time + time));
        }

        public void StartCoroutine(string methodName)
        {
            Resume((IEnumerator)Call(methodName, null));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>
        /// Runs the invokes and coroutines that are due, once a frame after Update.
        /// </summary>
        internal void Tick()
        {
            foreach (var invoke in invokes.FindAll(i => i.due <= Time.time))
            {
                invokes.Remove(invoke);
                Call(invoke.method, null);
            }
            foreach (var routine in routines.FindAll(r => r.due <= Time.time))
            {
                routines.Remove(routine);
                Resume(routine.routine);
            }
        }

        /// <summary>
        /// Finds the method by name, private ones too, as the engine does for Awake, Update and messages.
        /// </summary>
        internal object Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || gameObject.destroyed)
                return null;
            return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
