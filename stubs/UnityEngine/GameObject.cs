// Stand-in for the Unity engine's GameObject: the scene's objects, Find (active objects only, "a/b"
// paths), SetActive, components (AddComponent runs Awake on an active object, RequireComponent is
// honoured), SendMessage. Written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene, children included; a prefab registered with Resources
        /// leaves it.
        /// </summary>
        internal static List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        internal bool active_self = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            scene.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active_self; }
        }

        public bool activeInHierarchy
        {
            get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool In_Scene()
        {
            return scene.Contains(this);
        }

        /// <summary>
        /// Takes this object and its children out of the scene (a prefab asset).
        /// </summary>
        internal void Leave_Scene()
        {
            scene.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Leave_Scene();
            }
        }

        public void SetActive(bool value)
        {
            active_self = value;
            if (value)
            {
                Wake();
            }
        }

        /// <summary>
        /// Runs Awake once on each behaviour of this active object and its active children.
        /// </summary>
        internal void Wake()
        {
            if (!activeInHierarchy || !In_Scene())
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && mb)
                {
                    mb.awoken = true;
                    Player_Loop.Send(mb, "Awake");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }

        internal void Attach(Component c)
        {
            c.game_object = this;
            components.Add(c);
        }

        public Component AddComponent(Type t)
        {
            foreach (RequireComponent req in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.type) == null)
                {
                    AddComponent(req.type);
                }
            }
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type t)
        {
            foreach (Component c in components)
            {
                if (t.IsInstanceOfType(c) && c)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object that has it.
        /// </summary>
        public void SendMessage(string method_name)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && Player_Loop.Send(mb, method_name))
                {
                    received = true;
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + method_name + " has no receiver!");
            }
        }

        /// <summary>
        /// An active object by name, or by a path of names ("cell_1/text_price") that must match its
        /// parents; null when none.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Trim('/').Split('/');
            foreach (GameObject go in scene)
            {
                if (go.activeInHierarchy && go.name == names[names.Length - 1])
                {
                    Transform t = go.transform;
                    int i = names.Length - 2;
                    while (i >= 0 && t.parent != null && t.parent.name == names[i])
                    {
                        t = t.parent;
                        i--;
                    }
                    if (i < 0)
                    {
                        return go;
                    }
                }
            }
            return null;
        }
    }
}
