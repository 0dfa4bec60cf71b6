// Stand-in for the Unity engine's UnityEngine.Object: names, the implicit bool, equality that treats a
// destroyed object as null, Instantiate (copies a GameObject with its children and components, then
// runs Awake), Destroy and FindObjectOfType. Written from the game's calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool Alive()
        {
            return !destroyed;
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && o.Alive();
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return !Alive(a) && !Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o is Object obj ? this == obj : o == null && !Alive(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // This uses the bare type name, where Unity prints the namespace-qualified one, such
            // as UnityEngine.GameObject for engine types.
            return name + " (" + GetType().Name + ")";
        }

        /// <summary>
        /// Copies original (a GameObject, or a component's GameObject) with its children and
        /// components into the scene at position. Public fields are copied; references into the copied
        /// hierarchy point at the copies, lists and arrays are new lists. Awake then runs on the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, unlike Unity, which applies it to the copy.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy_Hierarchy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    Copy_Fields(c, (Component)pair.Value, map);
                }
            }
            copy.transform.position = position;
            copy.Wake();
            return original is GameObject ? copy : map[original];
        }

        static GameObject Copy_Hierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.active_self = source.active_self;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            // Each copied transform gets only the source's localPosition, while Unity's clone also
            // keeps the source's rotation and scale.
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform)
            {
                Copy_Hierarchy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void Copy_Fields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Only public fields are copied, so private fields marked SerializeField, which
                // Unity's clone keeps, are left as a fresh instance has them; an instance of a
                // plain class is shared with the source instead of being copied as Unity copies
                // serializable classes.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(to, Copy_Value(f.GetValue(from), map));
                    }
                }
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static object Copy_Value(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy_Value(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Copy_Value(item, map));
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Destroys a GameObject with its children and components, or one component.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!Alive(o))
            {
                return;
            }
            if (o is GameObject go)
            {
                foreach (Transform child in new List<Transform>(go.transform.children))
                {
                    Destroy(child.gameObject);
                }
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                // Destruction happens at once and no OnDestroy is sent, while Unity defers
                // destroying to the end of the frame and calls OnDestroy.
                go.destroyed = true;
                go.transform.parent = null;
                GameObject.scene.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Every component of type t on the scene's active objects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type t)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.scene)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.components.FindAll(c => t.IsInstanceOfType(c)));
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// The first component of type t on an active object in the scene, or null.
        /// </summary>
        public static Object FindObjectOfType(Type t)
        {
            Object[] found = FindObjectsOfType(t);
            return found.Length > 0 ? found[0] : null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type t)
        {
            type = t;
        }
    }
}
