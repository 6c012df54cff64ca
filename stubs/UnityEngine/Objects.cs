// Stand-in for the engine's objects and components: only the members that src/ and the host call.
// Scene objects live in EngineHost's one static world; a GameObject made through EngineHost.Prefab
// stays out of it until it is instantiated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)EngineHost.Clone((GameObject)(Object)original, position);

        public static void Destroy(Object obj) => EngineHost.Destroy(obj);

        // A destroyed object reads as false, as in the engine.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
    }

    public sealed class GameObject : Object
    {
        public override string name { get; set; }
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, visible;
        bool active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) EngineHost.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            bool enabling = value && !active;
            active = value;
            if (enabling && inScene) EngineHost.SendMessage(this, "OnEnable");
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (inScene && active) EngineHost.Wake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components) {
                if (component is T found) return found;
            }
            return null;
        }

        public static GameObject Find(string name) => EngineHost.Live().Find(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) => EngineHost.Invoke(this, methodName, time);
    }

    public class Transform : Component
    {
        Vector3 offset;
        Transform parentTransform;
        Vector3 angles;

        // A child keeps its offset from its parent, so it follows the parent as it moves.
        public Transform parent
        {
            get => parentTransform;
            set { var at = position; parentTransform = value; position = at; }
        }

        public Vector3 position
        {
            get => parentTransform == null ? offset : parentTransform.position + offset;
            set => offset = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        // Turns are summed as angles about each axis, in either space: no script reads a composed turn.
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => eulerAngles = angles + eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        static float Wrap(float angle) => ((angle % 360) + 360) % 360;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
    }

    // A box of the given size centred on the object.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    // A 3D box, used only for the tap on a rocket.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 centre = transform.position;
            float near = 0, far = maxDistance;
            bool crosses = Physics2D.Slab(ray.origin.x, ray.direction.x, centre.x, size.x, ref near, ref far)
                && Physics2D.Slab(ray.origin.y, ray.direction.y, centre.y, size.y, ref near, ref far)
                && Physics2D.Slab(ray.origin.z, ray.direction.z, centre.z, size.z, ref near, ref far);
            hitInfo.distance = near;
            return crosses;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Light : Component
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    // Orthographic, centred on (0, 0), 6 units up and down over the 800 x 480 screen.
    public class Camera
    {
        public const float HalfHeight = 6, HalfWidth = HalfHeight * 800 / 480;
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var world = new Vector3((pos.x / Screen.width * 2 - 1) * HalfWidth, (pos.y / Screen.height * 2 - 1) * HalfHeight, -10);
            return new Ray(world, new Vector3(0, 0, 1));
        }
    }

    // A blank placeholder: only its name tells which image it stands for.
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }
}
