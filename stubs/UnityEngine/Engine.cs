// Stand-in for the Unity engine: its frame loop, time, settings and console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The engine's own part, not Unity's API: one call to Frame runs one frame of 1/60 s
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Routine> timers = new List<Routine>();
        internal static double time;

        // A coroutine, or a method that Invoke named, and the game time it waits for
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double due;
        }

        // An object that is not in the scene: Find does not see it and the loop does not run it
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // Empties the scene, so that the next one starts from nothing
        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            timers.Clear();
            time = 0;
            SceneManager.loaded.Clear();
            Physics2D.Clear();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.woken))
            {
                Wake(behaviour);
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, "FixedUpdate");
            }
            foreach (Rigidbody2D body in objects.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                body.velocity += body.force * Time.deltaTime;
                body.force = new Vector2();
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            Physics2D.Contacts();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.Where(Due).ToList())
            {
                Resume(routine);
            }
            foreach (Routine timer in timers.Where(Due).ToList())
            {
                timers.Remove(timer);
                Send(timer.owner, timer.method);
            }
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            timers.RemoveAll(r => r.owner.gameObject.destroyed);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            behaviour.woken = true;
            Send(behaviour, "Awake");
            Send(behaviour, "OnEnable");
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (routine.routine.MoveNext())
            {
                routine.due = time + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(routine);
            }
        }

        // Calls a method on each of the object's scripts that has it
        internal static void SendAll(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, method, argument);
            }
        }

        // Lifecycle methods are found by name, public or private; their errors are not swallowed
        static void Send(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        static bool Due(Routine routine)
        {
            return routine.due <= time + 1e-6;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // Nothing is drawn
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
