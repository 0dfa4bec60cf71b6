// Stand-in for the Unity engine's player: runs the scene frame by frame (Start before a behaviour's
// first Update, then Update on active, enabled behaviours) and sends messages to scripts. Messages
// are private or public methods found on the runtime type and up its base classes; only the most
// derived one runs, as in Unity. The host (example/, tests) drives it. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player_Loop
    {
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Calls message on the behaviour when its type has it; false when it doesn't.
        /// </summary>
        public static bool Send(MonoBehaviour mb, string message)
        {
            if (!messages.TryGetValue((mb.GetType(), message), out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(mb.GetType(), message)] = m;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        /// <summary>
        /// One frame of delta_time seconds: game time advances by delta_time * Time.timeScale.
        /// </summary>
        public static void Step(float delta_time)
        {
            Time.deltaTime = delta_time * Time.timeScale;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                    {
                        behaviours.Add(mb);
                    }
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb && mb.enabled && mb.gameObject.activeInHierarchy && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb && mb.enabled && mb.gameObject.activeInHierarchy && mb.started)
                {
                    Send(mb, "Update");
                }
            }
            Input.End_Frame();
        }

        /// <summary>
        /// Unloads the scene: every object destroyed, prefabs forgotten, time and input reset.
        /// </summary>
        public static void Unload_Scene()
        {
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                Object.Destroy(go);
            }
            Resources.Clear();
            Time.timeScale = 1.0f;
            Time.deltaTime = 0.0f;
            Input.End_Frame();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1.0f;
    }

    public static class Screen
    {
        public static int width = 1600;
        public static int height = 900;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public class Texture2D : Object
    {
    }
}
