// Stand-in for the frame loop of Unity's player: loads levels and runs the behaviours frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Seconds of one frame, before the time scale.
        public static float Step = 0.02f;

        // Builds a level's objects, as its scene would; set by the host.
        public static Action<int> BuildLevel;

        public static int Level;
        public static bool Quit;
        internal static int? LevelToLoad;

        public static void Load(int level)
        {
            GameObject.All.Clear();
            LevelToLoad = null;
            Level = level;
            BuildLevel(level);
        }

        // One frame: Start once before the first Update, then Update, then OnGUI for each event, as
        // Unity does: layout, the click if there is one, then repaint.
        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            foreach (var behaviour in Live().Where(b => !b.Started))
            {
                behaviour.Started = true;
                Call(behaviour, "Start");
            }
            CallAll("Update");
            GUI.Drawn.Clear();
            OnGUI(EventType.Layout);
            if (GUI.Click != null)
                OnGUI(EventType.MouseUp);
            GUI.Click = null;
            OnGUI(EventType.Repaint);
            Input.Key = null;
            if (LevelToLoad is int level)
                Load(level);
        }

        // The enabled behaviours of active objects, checked as each is reached.
        static IEnumerable<MonoBehaviour> Live() =>
            GameObject.All.Where(o => o.activeSelf).SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(b => b.enabled);

        static void CallAll(string method)
        {
            foreach (var behaviour in Live())
                Call(behaviour, method);
        }

        static void OnGUI(EventType type)
        {
            Event.current.type = type;
            CallAll("OnGUI");
        }

        // The scripts' methods are private: called by name, as Unity does.
        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
