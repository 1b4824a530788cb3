// Stand-in for the mobile game engine's player loop and scene manager (4.x API), which cannot run
// here. Host side only: the scene table, one frame, this frame's input, the last frame's draws and
// where PlayerPrefs live. It is not the engine; it does just what the scripts in src/ need.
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
        /// <summary>The build settings: a scene's build index is its place here.</summary>
        public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();

        public static string PlayerPrefsPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "stand-in", "PlayerPrefs.txt");

        /// <summary>
        /// Each frame advances Time.time by this fixed 0.02 s, unlike the engine, whose frame time
        /// varies.
        /// </summary>
        public const float TimeStep = 0.02f;

        /// <summary>Set once the game calls Application.Quit.</summary>
        public static bool Quit;

        /// <summary>What the last frame drew, one line each: kind, rect, texture or style background.</summary>
        public static readonly List<string> Draws = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(GameObject target, float due)> destroys = new List<(GameObject target, float due)>();
        private static int frameCount;
        private static int pendingScene = -1;
        private static AsyncOperation pendingOperation;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float due;
        }

        /// <summary>One frame at the fixed time step, with at most one key and one click (GUI coordinates).</summary>
        public static void Frame(KeyCode? key = null, (float x, float y)? click = null)
        {
            Input.key = key;
            GUI.click = click;
            SwitchScene();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.Where(r => r.frame < frameCount && r.due <= Time.time).ToList())
            {
                Step(routine);
            }
            Draws.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                // OnGUI runs once a frame here, whereas the engine calls it for each GUI event,
                // layout and repaint among them.
                Call(behaviour, "OnGUI");
            }
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                objects.Remove(destroy.target);
                routines.RemoveAll(r => r.owner.gameObject == destroy.target);
            }
            Time.time += TimeStep;
            frameCount++;
            Input.key = null;
            GUI.click = null;
        }

        internal static void Log(string line)
        {
            Console.WriteLine(line);
        }

        internal static int SceneIndex(string name)
        {
            return Scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal static void RequestScene(int index, AsyncOperation operation)
        {
            if (index < 0 || index >= Scenes.Count)
            {
                Log("Error: the scene is not in the build settings, so it can't be loaded");
                return;
            }
            pendingScene = index;
            pendingOperation = operation;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        internal static void Destroy(GameObject target, float due)
        {
            destroys.Add((target, due));
        }

        private static void SwitchScene()
        {
            if (pendingOperation != null && !pendingOperation.isDone)
            {
                // Progress rises a fixed 0.25 a frame, so an async load switches in on the fourth
                // frame after the request; the engine's progress follows real loading.
                pendingOperation.progress += 0.25f;
                if (pendingOperation.progress < 1f)
                {
                    return;
                }
                pendingOperation.isDone = true;
            }
            if (pendingScene < 0)
            {
                return;
            }
            int index = pendingScene;
            pendingScene = -1;
            pendingOperation = null;
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            Log("Loaded scene " + index + " (" + Scenes[index].name + ")");
            Scenes[index].build();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            // GameObject.active is not checked, so inactive objects still get Start, Update and
            // OnGUI, unlike in the engine.
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        private static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)?.Invoke(behaviour, null);
        }

        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.due = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
            if (!routines.Contains(routine))
            {
                routines.Add(routine);
            }
        }
    }
}
