// Stand-in for the Unity engine, which can't be had here: the objects of a scene and their components.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// The object and its children leave the scene at the end of the frame and get no further calls.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            (obj as GameObject)?.transform.children.ForEach(c => Destroy(c.gameObject));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal float activeSince = Time.time;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Behaviours that have had their Awake get OnEnable at once; the others wait for the next frame.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            activeSince = Time.time;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!value)
                    behaviour.routines.Clear();
                else if (behaviour.awoken && behaviour.enabled)
                    behaviour.Call("OnEnable", null);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the method on each behaviour of the object, private ones too.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform value)
        {
            parent = value;
            value.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
