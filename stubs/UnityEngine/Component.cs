// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour, Transform (position without
// rotation or scale; enumerates its children), Renderer and Camera (orthographic, screen points in
// pixels). Written from the game's calls; not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject game_object;

        internal override bool Alive()
        {
            return !destroyed && game_object != null && !game_object.destroyed;
        }

        public GameObject gameObject
        {
            get { return game_object; }
        }

        public Transform transform
        {
            get { return game_object.transform; }
        }

        public override string name
        {
            get { return game_object.name; }
            set { game_object.name = value; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return game_object.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return game_object.GetComponentInChildren<T>();
        }

        public void SendMessage(string method_name)
        {
            game_object.SendMessage(method_name);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script. The player loop sends it Awake, Start and Update (see Player_Loop).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component, IEnumerable
    {
        Transform parent_transform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return parent_transform == null ? localPosition : parent_transform.position + localPosition; }
            set { localPosition = parent_transform == null ? value : value - parent_transform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return parent_transform; }
            set
            {
                Vector3 world = position;
                if (parent_transform != null)
                {
                    parent_transform.children.Remove(this);
                }
                parent_transform = value;
                if (value != null)
                {
                    value.children.Add(this);
                    if (!value.gameObject.In_Scene())
                    {
                        gameObject.Leave_Scene();
                    }
                }
                position = world;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5.0f;

        /// <summary>
        /// The camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.scene)
                {
                    // This stub does not check the Camera component's own enabled flag; Unity's
                    // Camera.main returns only an enabled camera tagged "MainCamera".
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null)
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        float Pixels_Per_Unit()
        {
            return Screen.height / (2.0f * orthographicSize);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * Pixels_Per_Unit() + Screen.width / 2.0f, (p.y - c.y) * Pixels_Per_Unit() + Screen.height / 2.0f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2.0f) / Pixels_Per_Unit() + c.x, (p.y - Screen.height / 2.0f) / Pixels_Per_Unit() + c.y, p.z + c.z);
        }
    }
}
