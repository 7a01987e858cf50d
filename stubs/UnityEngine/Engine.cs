// Stand-in for the Unity engine (UnityEngine), which is not here: the player loop and the engine's static services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part, which Unity's player plays: it steps frames, switches between play and edit mode, presses
    /// the mouse button and starts a fresh scene. Scene files are not read: the host lays out each scene's objects.
    /// </summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool isPlaying = true, mouseDown;
        static bool mousePressed;

        /// <summary>A fresh scene in play mode: no objects, calls, tweens or saved values.</summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.Remove();
            }
            toDestroy.Clear();
            invokes.Clear();
            DG.Tweening.Tween.running.Clear();
            PlayerPrefs.values.Clear();
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = string.Empty;
            isPlaying = true;
            mousePressed = false;
        }

        /// <summary>Outside play mode only [ExecuteInEditMode] scripts wake and update.</summary>
        public static void Play(bool playing) => isPlaying = playing;

        /// <summary>Presses the mouse button during the next frame.</summary>
        public static void Click() => mousePressed = true;

        public static void Step(int frames = 1, float frameTime = 0.02f)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame(frameTime);
            }
        }

        static void Frame(float frameTime)
        {
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            mouseDown = mousePressed;
            mousePressed = false;
            foreach (MonoBehaviour behaviour in Running(false))
            {
                Wake(behaviour);
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            if (isPlaying)
            {
                // FixedUpdate runs exactly once per frame here, using that frame's deltaTime.
                // Unity runs it at a fixed time step, zero or more times per frame.
                Send("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                {
                    // Only velocity moves a body. Gravity, collisions and angularVelocity play no
                    // part here, unlike in Unity's physics.
                    body.transform.position += body.velocity * Time.deltaTime;
                }
            }
            Send("Update");
            if (isPlaying)
            {
                foreach (MonoBehaviour behaviour in Running(true))
                {
                    if (behaviour.GetComponent<Animator>())
                    {
                        // Here OnAnimatorIK is called for every script on an object that has an
                        // Animator. Unity calls it only for animator layers with the IK pass
                        // turned on.
                        Call(behaviour, "OnAnimatorIK");
                    }
                }
            }
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (!invocation.target)
                {
                    invokes.Remove(invocation);
                }
                else if (invocation.due <= Time.time)
                {
                    if (invocation.repeat > 0)
                    {
                        invocation.due += invocation.repeat;
                    }
                    else
                    {
                        invokes.Remove(invocation);
                    }
                    Call(invocation.target, invocation.method);
                }
            }
            DG.Tweening.Tween.StepAll(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (Object obj in toDestroy.ToArray())
            {
                if (obj)
                {
                    obj.Remove();
                }
            }
            toDestroy.Clear();
            mouseDown = false;
        }

        static MonoBehaviour[] Running(bool started) => objects.ToArray().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>()
            .Where(b => b.enabled && b.started == started && Runs(b)).ToArray();

        /// <summary>Outside play mode only [ExecuteInEditMode] scripts run.</summary>
        static bool Runs(MonoBehaviour behaviour) => isPlaying || behaviour.GetType().IsDefined(typeof(ExecuteInEditMode), true);

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Running(true))
            {
                if (behaviour)
                {
                    Call(behaviour, message);
                }
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken && Runs(behaviour))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        /// <summary>Calls a method by name, private ones included, with the argument or, where it takes none, without.</summary>
        internal static void Call(Component target, string methodName, params object[] args)
        {
            MethodInfo method = Find(target.GetType(), methodName, args) ?? Find(target.GetType(), methodName, new object[0]);
            // An exception thrown by a script propagates and ends the step. Unity logs such an
            // exception and carries on with the other scripts.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        static MethodInfo Find(Type type, string methodName, object[] args)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name == methodName && parameters.Length == args.Length && (args.Length == 0 || parameters[0].ParameterType.IsInstanceOfType(args[0])))
                    {
                        return method;
                    }
                }
            }
            return null;
        }
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static bool isPlaying => Engine.isPlaying;
        public static string loadedLevelName { get; internal set; } = string.Empty;

        /// <summary>The player stops.</summary>
        public static void Quit() => Engine.isPlaying = false;

        /// <summary>Destroys every scene object that DontDestroyOnLoad did not keep.</summary>
        public static void LoadLevel(string name)
        {
            // Unlike Unity, no objects of the named scene are built here; only the name changes,
            // and it changes at once.
            loadedLevelName = name;
            foreach (GameObject gameObject in Engine.objects.Where(g => g.transform.parent == null && !g.keepOnLoad))
            {
                Object.Destroy(gameObject);
            }
        }
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 can ever be down here; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    /// <summary>Values saved for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    /// <summary>The console: standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }
}
