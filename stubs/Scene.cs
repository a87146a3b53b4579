// Stand-in for the Unity engine: the scene's objects and the frame loop. Each frame calls Start once
// on each active behaviour before its first Update, then Update and OnGUI on every behaviour whose
// object is active, then carries out the destroys asked for during the frame. The methods are called
// by name, private ones too, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();

        public static void Frame()
        {
            foreach (MonoBehaviour b in ActiveBehaviours())
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in ActiveBehaviours())
            {
                if (b.started && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            }
            GUI.BeginPass();
            foreach (MonoBehaviour b in ActiveBehaviours())
            {
                if (b.started && b.gameObject.activeInHierarchy)
                    Call(b, "OnGUI");
            }
            GUI.EndPass();
            foreach (GameObject go in pendingDestroy)
            {
                go.transform.SetParentLocal(null);
                foreach (Transform t in AllOf(go))
                {
                    objects.Remove(t.gameObject);
                }
            }
            pendingDestroy.Clear();
        }

        /// <summary>The app is sent to the background (true) or comes back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in ActiveBehaviours())
            {
                Call(b, "OnApplicationPause", paused);
            }
        }

        /// <summary>Empties the scene and every static state of the stand-in.</summary>
        public static void Reset()
        {
            objects.Clear();
            pendingDestroy.Clear();
            GUI.Reset();
            Input.touches = new Touch[0];
            Input.keysHeld.Clear();
            Resources.Clear();
            PlayerPrefs.Forget();
            Application.quitRequested = false;
        }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.Components)
                {
                    if (c is MonoBehaviour)
                        list.Add((MonoBehaviour)c);
                }
            }
            return list;
        }

        static List<Transform> AllOf(GameObject go)
        {
            List<Transform> all = new List<Transform> { go.transform };
            foreach (Transform child in go.transform)
            {
                all.AddRange(AllOf(child.gameObject));
            }
            return all;
        }

        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
