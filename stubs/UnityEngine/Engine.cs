// Stand-in for the Unity engine: objects, scripts, frames and coroutines, run as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        // Calls the method of that name, private or public, on every script of this object (a click sends OnMouseDown).
        public void SendMessage(string methodName)
        {
            // A name that no script has is skipped silently here, while Unity's SendMessage logs
            // an error by default.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Send(methodName);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component
    {
        class Coroutine
        {
            public string name;
            public IEnumerator body;
            public double resumeAt;
        }

        internal bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        // Runs the coroutine at once up to its first yield, as Unity does.
        public void StartCoroutine(string methodName)
        {
            Coroutine coroutine = new Coroutine { name = methodName, body = (IEnumerator)Method(methodName).Invoke(this, null) };
            coroutines.Add(coroutine);
            Advance(coroutine);
        }

        public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.name == methodName);

        // Found by name, private or public, as Unity finds its messages.
        MethodInfo Method(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal void Send(string methodName)
        {
            try
            {
                Method(methodName)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Engine.LogException(e.InnerException);
            }
        }

        internal void ResumeCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToList())
                if (coroutines.Contains(coroutine) && coroutine.resumeAt <= Engine.time)
                    Advance(coroutine);
        }

        void Advance(Coroutine coroutine)
        {
            try
            {
                if (coroutine.body.MoveNext())
                    coroutine.resumeAt = Engine.time + ((coroutine.body.Current as WaitForSeconds)?.seconds ?? 0);
                else
                    coroutines.Remove(coroutine);
            }
            catch (Exception e)
            {
                coroutines.Remove(coroutine);
                Engine.LogException(e);
            }
        }
    }

    // The host's side of the engine: the objects of the scene, and its frames.
    public static class Engine
    {
        /// <summary>
        /// Each frame is 0.02 seconds of game time here, while Unity measures each frame.
        /// </summary>
        public const double step = 0.02;
        public static double time;
        public static readonly List<GameObject> objects = new List<GameObject>();

        // One frame: Start for scripts new to the scene, then Update for all, then the coroutines whose wait is over.
        public static void Frame()
        {
            time += step;
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // A scene loaded during the frame ends the old scene's scripts at once.
            bool inScene(MonoBehaviour script) => objects.Contains(script.gameObject);
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                if (inScene(script)) script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(inScene))
                script.Send("Update");
            foreach (MonoBehaviour script in scripts.Where(inScene))
                script.ResumeCoroutines();
        }

        public static void Run(double seconds)
        {
            double frames = Math.Max(1, Math.Round(seconds / step));
            for (int frame = 0; frame < frames; frame++)
                Frame();
        }

        // A new run: no objects, no saved prefs, no keys held, no quit asked.
        public static void Reset()
        {
            objects.Clear();
            PlayerPrefs.DeleteAll();
            Input.held.Clear();
            Application.quitRequested = false;
        }

        internal static void LogException(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message);
    }
}
