// Stand-in for the Unity engine's scene objects (UnityEngine): GameObject, components, transforms,
// renderers, colliders, sound and particles, kept headless. Sounds and particles print a line when
// they start, so a run can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>
    /// There is no == overload here, so a destroyed object still compares unequal to null; in Unity
    /// it reads as null once destroyed.
    /// </summary>
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>Takes effect at the end of the frame; null is harmless.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroyed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.persistent = true;
        }

        /// <summary>
        /// Only a GameObject original works here and any other fails the cast; Unity clones
        /// components and other objects too.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original, null);

        /// <summary>
        /// The rotation argument is ignored here, while Unity sets it on the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            ((GameObject)(Object)copy).transform.position = position;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : class => Engine.ActiveComponents().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent, activeSelf = true;
        public readonly Transform transform;
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string value) => tag == value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(c => need.type.IsInstanceOfType(c))) AddComponent(need.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Active objects of the loaded scene only.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SendMessage(string methodName) => Engine.Send(this, methodName);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public bool CompareTag(string value) => gameObject.tag == value;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs at once up to the routine's first yield, then on the frame clock.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            // Returns null here, where Unity returns a Coroutine handle.
            return null;
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Positions are kept in world units; a parent's position and scale carry to its children.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// eulerAngles is a plain field that keeps whatever is added to it, negative or past 360;
        /// Unity's reads back in the range 0 to 360.
        /// </summary>
        public Vector3 localPosition, localScale = Vector3.one, eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keptPosition = position, keptScale = lossyScale;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keptPosition;
                localScale = value == null ? keptScale : Divide(keptScale, value.lossyScale);
            }
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            // The parent's rotation is left out, so children do not turn with their parent as they
            // do in Unity.
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 angles) => eulerAngles += angles;

        /// <summary>Moves along the object's own axes, turned by its rotation (z, then x, then y).</summary>
        public void Translate(Vector3 move)
        {
            float rz = eulerAngles.z * MathF.PI / 180, rx = eulerAngles.x * MathF.PI / 180, ry = eulerAngles.y * MathF.PI / 180;
            var v = new Vector3(move.x * MathF.Cos(rz) - move.y * MathF.Sin(rz), move.x * MathF.Sin(rz) + move.y * MathF.Cos(rz), move.z);
            v = new Vector3(v.x, v.y * MathF.Cos(rx) - v.z * MathF.Sin(rx), v.y * MathF.Sin(rx) + v.z * MathF.Cos(rx));
            v = new Vector3(v.x * MathF.Cos(ry) + v.z * MathF.Sin(ry), v.y, -v.x * MathF.Sin(ry) + v.z * MathF.Cos(ry));
            position += v;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        internal override Component CopyTo(GameObject owner)
        {
            owner.transform.localPosition = localPosition;
            owner.transform.localScale = localScale;
            owner.transform.eulerAngles = eulerAngles;
            return owner.transform;
        }
    }

    /// <summary>An orthographic camera at the origin over a 720 by 1280 pixel screen.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        const float width = 720, height = 1280;
        public float orthographicSize = 6.4f;
        float pixelsPerUnit => height / 2 / orthographicSize;
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - width / 2) / pixelsPerUnit, (p.y - height / 2) / pixelsPerUnit, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * pixelsPerUnit + width / 2, p.y * pixelsPerUnit + height / 2, p.z);
        /// <summary>Whether a pixel point lies on the screen, as a mouse or finger always does.</summary>
        internal bool OnScreen(Vector3 p) => p.x >= 0 && p.x <= width && p.y >= 0 && p.y <= height;
    }

    public class Sprite : Object { }

    /// <summary>Every sprite is a blank placeholder one unit square, so the bounds follow position and scale.</summary>
    public class Renderer : Behaviour
    {
        public Bounds bounds
        {
            get
            {
                var half = Vector3.Scale(transform.lossyScale, new Vector3(0.5f, 0.5f, 0.5f));
                half = new Vector3(MathF.Abs(half.x), MathF.Abs(half.y), MathF.Abs(half.z));
                return new Bounds { min = transform.position - half, max = transform.position + half };
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
        public bool flipY;
    }

    /// <summary>Sounds and particles keep whether they play, and print a line each time they start.</summary>
    public abstract class Player : Behaviour
    {
        internal abstract string kind { get; }
        public bool isPlaying { get; private set; }
        public void Play()
        {
            isPlaying = true;
            Engine.Log(kind + ": " + name);
        }
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Player
    {
        internal override string kind => "sound";
    }

    public class ParticleSystem : Player
    {
        internal override string kind => "particles";
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = Vector3.one, center;
    }

    /// <summary>A box of size (scaled by the object) around the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = Vector2.one;
    }

    /// <summary>
    /// This is empty here and simulates no body, whereas Unity's moves under gravity and forces.
    /// </summary>
    public class Rigidbody2D : Component { }
}
