// Stand-in for the Unity engine: the frame loop, time, input, camera and scene loading. The host
// (example/ or a test) registers one scene builder per build index, sets the input for the coming
// frame and runs one frame per call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FixedStep = 0.02f;

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int? sceneToLoad;
        static bool building;
        static int frame;
        internal static double time, fixedTime;

        /// <summary>Registers the code that builds the scene of that build index.</summary>
        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

        /// <summary>Starts afresh: time at 0 and running, no input, then the scene of that index.</summary>
        public static void Start(int buildIndex = 0)
        {
            time = fixedTime = 0;
            Time.timeScale = 1;
            Input.Clear(true);
            Load(buildIndex);
        }

        /// <summary>The open scene's objects, inactive ones included.</summary>
        public static IReadOnlyList<GameObject> Objects => scene;

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static T Prefab<T>(T prefab) where T : Object
        {
            GameObject root = prefab as GameObject ?? ((Component)(Object)prefab).gameObject;
            foreach (Transform t in root.GetComponentsInTree<Transform>())
            {
                scene.Remove(t.gameObject);
            }
            return prefab;
        }

        /// <summary>Runs one frame of dt seconds: Awake and Start of new scripts, the fixed steps due,
        /// Update, coroutines, then end-of-frame destruction and scene load.</summary>
        public static void Frame(float dt = 1f / 60)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
            {
                Awake(script);
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            while (fixedTime + FixedStep <= time + 1e-6)
            {
                fixedTime += FixedStep;
                Time.deltaTime = FixedStep;
                foreach (MonoBehaviour script in Scripts())
                {
                    Send(script, "FixedUpdate");
                }
                Rigidbody2D.Step(Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList());
                Triggers();
            }
            Time.deltaTime = dt * Time.timeScale;
            foreach (MonoBehaviour script in Scripts())
            {
                Send(script, "Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (frame >= c.resumeFrame && time >= c.resumeAt)
                {
                    Step(c);
                }
            }
            foreach (var d in doomed.Where(d => d.due <= time + 1e-6).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (sceneToLoad is int index)
            {
                Load(index);
            }
            Input.Clear(false);
        }

        internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy).ToList();

        static List<MonoBehaviour> Scripts() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        internal static void Join(GameObject obj) => scene.Add(obj);

        internal static void LoadScene(int buildIndex) => sceneToLoad = buildIndex;

        static void Load(int index)
        {
            sceneToLoad = null;
            foreach (GameObject obj in scene)
            {
                obj.destroyed = true;
            }
            scene.Clear();
            coroutines.Clear();
            doomed.Clear();
            touching.Clear();
            building = true;
            builders[index]();
            building = false;
            foreach (GameObject obj in scene.ToList())
            {
                foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
                {
                    Awake(script);
                }
            }
        }

        internal static void Added(MonoBehaviour script)
        {
            if (!building)
            {
                Awake(script);
            }
        }

        internal static void Awake(MonoBehaviour script)
        {
            if (!script.awoken && script.gameObject.activeInHierarchy && scene.Contains(script.gameObject))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        internal static void Destroy(Object obj, float t) => doomed.Add((obj, time + t));

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform t in go.GetComponentsInTree<Transform>().ToList())
                {
                    t.gameObject.destroyed = true;
                    scene.Remove(t.gameObject);
                }
                go.transform.SetParent(null, true);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.resumeFrame = frame + 1;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds - 1e-6 : 0;
        }

        /// <summary>After a fixed step: overlapping colliders, one of them with a Rigidbody2D, send
        /// OnTriggerEnter2D on the first step and OnTriggerStay2D on later ones.</summary>
        static void Triggers()
        {
            var colliders = Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !a.Overlaps(b))
                    {
                        continue;
                    }
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                    string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    SendToObject(a.gameObject, message, b);
                    SendToObject(b.gameObject, message, a);
                }
            }
            touching = now;
        }

        static void SendToObject(GameObject obj, string message, Collider2D other)
        {
            if (obj.activeInHierarchy)
            {
                foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
                {
                    Send(script, message, other);
                }
            }
        }

        /// <summary>Calls the script's message method, public or private, if it has one. An exception is
        /// logged and the frame goes on, as in Unity.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{script.GetType().Name}.{message}: {e.InnerException}");
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float smoothDeltaTime => deltaTime;

        public static float time => (float)Host.time;

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { E }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();

        /// <summary>The cursor in screen pixels; the host sets it.</summary>
        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);

        public static bool GetMouseButton(int button) => mouseButtons.Contains(button);

        /// <summary>Host side: the axis keeps this value until set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Host side: the key is down for the coming frame only.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        /// <summary>Host side: the button is down for the coming frame only.</summary>
        public static void PressButton(string buttonName) => buttons.Add(buttonName);

        /// <summary>Host side: the mouse button stays held until released.</summary>
        public static void HoldMouse(int button, bool held)
        {
            if (held)
            {
                mouseButtons.Add(button);
            }
            else
            {
                mouseButtons.Remove(button);
            }
        }

        internal static void Clear(bool all)
        {
            keys.Clear();
            buttons.Clear();
            if (all)
            {
                axes.Clear();
                mouseButtons.Clear();
                mousePosition = Vector3.zero;
            }
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: pixel x and y map onto the view, z is the depth in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float half = orthographicSize, aspect = (float)Screen.width / Screen.height;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * half * aspect, c.y + (position.y / Screen.height * 2 - 1) * half, c.z + position.z);
        }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>The texture last set, for the host to draw.</summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the open scene is gone and the host's builder makes this one.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(sceneBuildIndex);
    }
}
