// Stands in for the Unity engine's player loop, which has no script API of its own: it holds the
// scene's objects, loads scenes by build index, plays frames at 30 a second and records each
// frame's GUI. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // The last frame's OnGUI record: "draw TEXTURE X Y W H [turned A]" and "label TEXT".
        public static List<string> gui = new List<string>();
        static TextWriter output;
        static Action[] scenes;
        static int loading = -1;
        static List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // A new run: nothing kept from an earlier one, then scene 0.
        public static void Start(Action[] buildScenes, TextWriter writer)
        {
            scenes = buildScenes;
            output = writer;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.pause = false;
            Load(0);
        }

        public static void Say(string line) => output.WriteLine(line);

        internal static void LoadAtEndOfFrame(int index) => loading = index;

        static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            Time.timeSinceLevelLoad = 0;
            scenes[index]();
            Say("scene " + index);
        }

        // One frame, with the tap that touch 0 and GUI.Button see, and the back key.
        public static void Frame(Vector2? tap = null, bool escape = false)
        {
            Input.touched = tap != null;
            Input.escape = escape;
            GUI.tap = tap;
            Time.deltaTime = Time.timeScale / 30;
            Time.timeSinceLevelLoad += Time.deltaTime;
            var scripts = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
                if (started.Add(script))
                    Send(script, "Start");
            foreach (var script in scripts)
                Send(script, "Update");
            foreach (var entry in routines.ToList())
                if (Time.timeSinceLevelLoad >= entry.until)
                {
                    routines.Remove(entry);
                    Step(entry.routine);
                }
            foreach (var body in objects.Where(o => o.active).Select(o => o.rigidbody).Where(b => b != null))
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (var script in scripts)
                Send(script, "LateUpdate");
            gui.Clear();
            foreach (var script in scripts)
            {
                GUI.angle = 0;
                GUI.offset = new Vector2(0, 0);
                Send(script, "OnGUI");
            }
            Input.touched = Input.escape = false;
            if (loading >= 0)
            {
                int index = loading;
                loading = -1;
                Load(index);
            }
        }

        // Calls the message by name, as the engine does; a Start that returns IEnumerator runs as
        // a coroutine.
        internal static void Send(Component target, string message, object value = null)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            if (method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                Step(routine);
        }

        // Runs a coroutine up to its next yield; WaitForSeconds holds it for that long in scaled
        // time.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }
}
