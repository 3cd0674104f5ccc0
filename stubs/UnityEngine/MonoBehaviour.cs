// A stand-in for part of the Unity engine, not the engine: MonoBehaviour with coroutines, Time, Debug's
// console, and the player loop that runs one frame and sends the messages that Unity finds by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// StartCoroutine returns nothing here, unlike Unity, where it returns a Coroutine that can
        /// be kept and passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds in this stub, unlike Unity, where deltaTime is
        /// the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    // Unity's console with Collapse on: identical lines printed between two flushes show once, with their count.
    public static class Debug
    {
        static readonly List<string> lines = new List<string>();
        static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

        public static void Log(object message) => Print("" + message);
        public static void LogWarning(object message) => Print("Warning: " + message);
        public static void LogError(object message) => Print("Error: " + message);

        internal static void Print(string line)
        {
            counts.TryGetValue(line, out int count);
            if (count == 0)
                lines.Add(line);
            counts[line] = count + 1;
        }

        internal static void Flush(TextWriter output)
        {
            foreach (string line in lines)
                output.WriteLine(counts[line] > 1 ? line + " (x" + counts[line] + ")" : line);
            lines.Clear();
            counts.Clear();
        }
    }

    internal static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        // While a scene is being built, Awake waits until the builder has set every field.
        static List<MonoBehaviour> awaiting;
        static double time;

        internal static void Frame()
        {
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.started && behaviour.enabled)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start", null);
                }
            }
            Physics.Simulate();
            Input.SendMouseMessages();
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started && behaviour.enabled)
                    Send(behaviour, "Update", null);
            }
            RunCoroutines();
            DestroyPending();
            SceneManager.LoadPending();
            time += Time.deltaTime;
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                if (awaiting != null)
                    awaiting.Add(behaviour);
                else
                    Send(behaviour, "Awake", null);
            }
        }

        internal static void Build(Action builder)
        {
            awaiting = new List<MonoBehaviour>();
            builder();
            List<MonoBehaviour> built = awaiting;
            awaiting = null;
            foreach (MonoBehaviour behaviour in built)
                Send(behaviour, "Awake", null);
        }

        // Every object is destroyed at once, as a scene load does.
        internal static void Clear()
        {
            destroyed.AddRange(objects);
            DestroyPending();
        }

        internal static void SendAll(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, argument);
        }

        // A message is found by name, public or private; an exception in it is logged and the frame goes on.
        static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed).ToList();

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void RunCoroutines()
        {
            var waiting = coroutines;
            coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
            foreach (var (owner, routine, resumeAt) in waiting)
            {
                if (owner.destroyed)
                    continue;
                // A yield of anything but WaitForSeconds is due at once. A coroutine started in
                // Start or Update therefore takes its next step later in the same frame, unlike
                // Unity, where yield return null waits for the next frame.
                if (resumeAt > time + 1e-6)
                    coroutines.Add((owner, routine, resumeAt));
                else
                    Resume(owner, routine);
            }
        }

        // A destroyed object takes its components and its children with it.
        static void DestroyPending()
        {
            // Destroyed objects only get their flag set and leave the lists; no OnDestroy or
            // OnDisable message is sent, unlike Unity, which sends both to a destroyed object's
            // scripts.
            foreach (Object target in destroyed)
                target.destroyed = true;
            destroyed.Clear();
            foreach (GameObject target in objects)
            {
                for (Transform t = target.transform; (object)t != null && !target.destroyed; t = t.parent)
                    target.destroyed = t.gameObject.destroyed;
                if (target.destroyed)
                    target.components.ForEach(c => c.destroyed = true);
            }
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }
    }
}
