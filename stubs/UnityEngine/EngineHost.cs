// Stand-in for the engine's player loop and the small static services around it (Time, Input,
// Screen, Application, GUI, Debug, PlayerPrefs). EngineHost is what the host drives: it registers
// scene builders, makes prefabs, feeds the touch and runs frames.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f, FixedTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static float deltaTime = FrameTime;
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        static int frames, fixedSteps;
        internal static string sceneToLoad;

        public static string Scene { get; private set; }
        public static float time => frames * FrameTime;
        // What the last frame drew: GUI textures and texts, and GLDebug lines.
        public static readonly List<string> Drawn = new List<string>();

        public static void RegisterScene(string name, System.Action build) { scenes[name] = build; }

        public static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, false) { tag = tag };

        // Empties the world for a new start; scene builders stay registered.
        public static void Reset()
        {
            Unload();
            frames = fixedSteps = 0;
            Scene = sceneToLoad = null;
            Drawn.Clear();
            Input.Clear();
        }

        public static void LoadScene(string name)
        {
            Unload();
            Scene = name;
            scenes[name]();
        }

        public static void TouchDown(float x, float y) => Input.Press(new Vector2(x, y));
        public static void TouchUp() => Input.Lift();

        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.Round(seconds / FrameTime); i++) Frame();
        }

        public static void Frame()
        {
            Drawn.Clear();
            Input.NextFrame();
            frames++;
            // 50 fixed steps a second against 60 frames: a step is due while steps * 6 <= frames * 5.
            while ((fixedSteps + 1) * 6 <= frames * 5) {
                fixedSteps++;
                deltaTime = FixedTime;
                Send("FixedUpdate");
                Physics2D.Step(FixedTime);
            }
            deltaTime = FrameTime;
            // Half a frame of slack, so float rounding never lets two calls made a frame apart fall due together.
            foreach (var due in invokes.Where(i => i.due <= time + FrameTime / 2).OrderBy(i => i.due).ToList()) {
                invokes.Remove(due);
                if (due.behaviour) Call(due.behaviour, due.method);
            }
            Send("Update");
            foreach (var obj in Live()) {
                bool inView = InView(obj);
                if (obj.visible && !inView) SendMessage(obj, "OnBecameInvisible");
                obj.visible = inView;
            }
            // OnGUI runs once a frame here, where Unity may call it several times per frame, once
            // per GUI event.
            Send("OnGUI");
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.behaviour.gameObject.destroyed);
            if (sceneToLoad != null) {
                var name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        internal static List<GameObject> Live() => objects.Where(o => o.activeSelf && !o.destroyed).ToList();

        static void Unload()
        {
            foreach (var obj in objects) obj.destroyed = true;
            objects.Clear();
            invokes.Clear();
        }

        /// <summary>
        /// Visibility goes by the object's position and box against the camera's 20 by 12 view, as
        /// nothing renders; Unity uses renderer bounds.
        /// </summary>
        static bool InView(GameObject obj)
        {
            var at = obj.transform.position;
            var box = obj.GetComponent<Collider2D>();
            var size = box ? box.size : new Vector2(0, 0);
            return System.Math.Abs(at.x) <= Camera.HalfWidth + size.x / 2 && System.Math.Abs(at.y) <= Camera.HalfHeight + size.y / 2;
        }

        static void Send(string method)
        {
            foreach (var obj in Live()) SendMessage(obj, method);
        }

        // Calls the method on each script of the object that has it, Start first where it is due.
        internal static void SendMessage(GameObject obj, string method, object argument = null)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList()) {
                if (obj.destroyed) return;
                if (!behaviour.started && method != "Awake" && method != "OnEnable") {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, method, argument);
            }
        }

        static void Call(MonoBehaviour behaviour, string method, object argument = null)
        {
            var key = (behaviour.GetType(), method);
            if (!methods.TryGetValue(key, out var info)) {
                info = methods[key] = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info?.Invoke(behaviour, argument == null ? null : new[] { argument });
        }

        internal static void Wake(Component component)
        {
            if (component is MonoBehaviour behaviour) {
                Call(behaviour, "Awake");
                Call(behaviour, "OnEnable");
            }
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay) => invokes.Add((behaviour, method, time + delay));

        internal static void Destroy(Object obj) { obj.destroyed = true; }

        // A copy has the original's name + "(Clone)", tag and layer, and new components of the same
        // types with the public fields copied; private fields start fresh.
        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            // Only this object is copied, with no children and its turn left at zero; Unity copies
            // the whole hierarchy and applies the given rotation.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => !(c is Transform))) {
                var fresh = (Component)System.Activator.CreateInstance(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    field.SetValue(fresh, field.GetValue(component));
                }
                fresh.gameObject = copy;
                copy.components.Add(fresh);
            }
            foreach (var component in copy.components.ToList()) Wake(component);
            return copy;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 in frames and 0.02 during FixedUpdate, where Unity measures each real
        /// frame.
        /// </summary>
        public static float deltaTime => EngineHost.deltaTime;
    }

    // One finger: Began on its first frame, Stationary while held, Ended on the frame after release.
    public static class Input
    {
        static Touch touch;
        static bool down, pressed, lifted;

        public static int touchCount => down ? 1 : 0;
        public static Touch GetTouch(int index) => touch;
        // No keyboard on the device.
        public static bool GetButtonDown(string buttonName) => false;

        internal static void Press(Vector2 position)
        {
            touch.position = position;
            pressed = true;
            lifted = false;
        }

        internal static void Lift() { lifted = down || pressed; }
        internal static void Clear() { down = pressed = lifted = false; }

        internal static void NextFrame()
        {
            if (pressed) {
                pressed = false;
                down = true;
                touch.phase = TouchPhase.Began;
            } else if (down && touch.phase == TouchPhase.Ended) {
                down = false;
            } else if (down && lifted) {
                lifted = false;
                touch.phase = TouchPhase.Ended;
            } else {
                touch.phase = TouchPhase.Stationary;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480, where Unity reports the real screen size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Application
    {
        // The engine loads the scene once the frame is over.
        public static void LoadLevel(string name) { EngineHost.sceneToLoad = name; }
    }

    public class GUIStyle
    {
        /// <summary>
        /// The name is ignored and a blank style comes back, where Unity looks the name up in the
        /// current skin.
        /// </summary>
        public static implicit operator GUIStyle(string name) => new GUIStyle();
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture2D image) => EngineHost.Drawn.Add("texture " + image.name);

        /// <summary>
        /// Position, length and style are ignored, and the text comes back unchanged, where Unity
        /// draws an editable field and returns the edited text.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            EngineHost.Drawn.Add("text " + text);
            return text;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    // Ints in memory, read at first use from playerprefs.txt in the working folder, written by Save.
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints are kept, where Unity also stores floats and strings.
        /// </summary>
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get {
                if (values == null) {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName)) {
                        foreach (var line in File.ReadAllLines(FileName)) {
                            var parts = line.Split('=');
                            values[parts[0]] = int.Parse(parts[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() { values = new Dictionary<string, int>(); }
    }
}
