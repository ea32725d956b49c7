// Stand-in for the host's part of the Unity engine: what Unity does when it loads a scene (Awake,
// then Start, on each script) and as time passes (Invoke calls and coroutine steps fall due).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<Component> added = new List<Component>();
        static List<KeyValuePair<float, System.Action>> timers = new List<KeyValuePair<float, System.Action>>();

        internal static void Added(Component component)
        {
            added.Add(component);
        }

        /// <summary>
        /// Awake runs here for components whose object is inactive, and only once Play is called.
        /// Unity calls Awake inside AddComponent and skips inactive objects.
        /// </summary>
        public static void Play()
        {
            int awoken = 0;
            for (int started = 0; started < added.Count; started++)
            {
                for (; awoken < added.Count; awoken++)
                    Call(added[awoken], "Awake");
                Call(added[started], "Start");
            }
            added.Clear();
        }

        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            while (true)
            {
                int next = -1;
                for (int i = 0; i < timers.Count; i++)
                    if (timers[i].Key <= end && (next < 0 || timers[i].Key < timers[next].Key))
                        next = i;
                if (next < 0)
                    break;
                KeyValuePair<float, System.Action> timer = timers[next];
                timers.RemoveAt(next);
                Time.time = timer.Key;
                timer.Value();
            }
            Time.time = end;
        }

        internal static void Schedule(float delay, System.Action action)
        {
            timers.Add(new KeyValuePair<float, System.Action>(Time.time + delay, action));
        }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Schedule(wait == null ? 0 : wait.seconds, () => Step(routine));
            }
        }

        internal static void Call(object target, string method)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (info != null)
                {
                    info.Invoke(target, null);
                    return;
                }
            }
        }
    }
}
