// Stand-in for Unity: the engine's own part, which the host drives: the loaded scene, the player loop
// (Start, Update, coroutines, a clock that moves by a fixed step each frame), scene loading and the mouse;
// with the small engine services the scripts call (Debug, Application, Input, SceneManager).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {

        public static Action[] scenes = new Action[0]; // the build's scenes by index, each builds its objects
        public static int scene = -1; // the loaded scene
        internal static float time;
        public const float step = 0.02f;
        public static bool quit; // Application.Quit was called: the host stops

        internal static int pending = -1;
        internal static bool mouseDown;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<(MonoBehaviour owner, IEnumerator routine, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        // replaces the scene's objects with those of scene index
        public static void Load(int index) {
            foreach (var o in objects) o.inScene = false;
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            pending = -1;
            scene = index;
            scenes[index]();
        }

        // takes an object the host built out of the scene: it is an asset (a prefab) from then on
        public static GameObject Prefab(GameObject original) {
            original.Leave();
            return original;
        }

        public static void Frame() {
            time += step;
            for (int i = 0; i < behaviours.Count; i++) { // Starts added by a Start run in this frame too
                var b = behaviours[i];
                if (!b.started && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (var b in behaviours.ToArray()) {
                if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            }
            var waiting = routines;
            routines = new List<(MonoBehaviour, IEnumerator, float)>();
            foreach (var r in waiting) {
                if (!r.owner.gameObject.inScene) continue;
                if (time >= r.until) Run(r.owner, r.routine);
                else routines.Add(r);
            }
            mouseDown = false;
            if (pending >= 0) Load(pending);
        }

        // the mouse: a press (the left button goes down for this frame), entering an object, a release
        public static void Press(GameObject target) {
            mouseDown = true;
            Send(target, "OnMouseDown");
        }

        public static void Enter(GameObject target) => Send(target, "OnMouseEnter");

        public static void Release(GameObject target) => Send(target, "OnMouseUp");

        static void Send(GameObject target, string message) {
            foreach (var c in target.components.ToArray()) {
                if (c is MonoBehaviour b) Send(b, message);
            }
        }

        static void Send(MonoBehaviour b, string message) {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try {
                method?.Invoke(b, null);
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException); // a script's exception is logged and the frame goes on
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine) {
            try {
                if (!routine.MoveNext()) return;
            } catch (Exception e) {
                Debug.Log(e);
                return;
            }
            // Any other yielded value waits one frame, a nested routine included; Unity runs a
            // yielded routine to its end first.
            var wait = routine.Current as WaitForSeconds;
            routines.Add((owner, routine, time + (wait == null ? 0 : wait.seconds)));
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application {
        public static void Quit() => Engine.quit = true;
    }

    public static class Input {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Random {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement {

    public static class SceneManager {
        // as in Unity, the scene is loaded at the end of this frame
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}
