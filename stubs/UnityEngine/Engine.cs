// Stand-in for the Unity engine (UnityEngine), which is not on these machines: only the members
// that the game's scripts, the example and the tests call. Nothing is rendered and no physics is
// simulated; Unity_Host does the host's part (scenes, game time, triggers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead;

        static bool IsNull(Object o) => o is null || o.dead || (o is Component c && c.gameObject.dead);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        /// <summary>
        /// Only a GameObject is removed here; destroying a component does nothing in this stub,
        /// unlike Unity, which removes the component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Unity_Host.Later(t, () => Unity_Host.Kill(obj as GameObject));
        /// <summary>
        /// Takes only a GameObject here and throws InvalidCastException for a component, which
        /// Unity accepts by keeping its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

        /// <summary>
        /// Copies only the root's components, not its children, unlike Unity, which copies the
        /// whole hierarchy; each component is a shallow member-wise copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var c in original.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Unity_Host.Wake(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Unity_Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Unity_Host.Wake(this); else Unity_Host.Sleep(this);
        }

        public static GameObject Find(string name) => Unity_Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public Transform Find(string n) => children.FirstOrDefault(t => t.gameObject.name == n);

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component { }

    /// <summary>
    /// Unlike Unity, nothing here ever calls Update; only Awake, OnEnable, Start, trigger messages
    /// and coroutines run.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledNow, started;
        public void StartCoroutine(IEnumerator routine) => Unity_Host.Resume(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Camera : Behaviour
    {
        public static Camera main => Unity_Host.objects.FirstOrDefault(o => o.CompareTag("MainCamera") && o.activeInHierarchy)?.GetComponent<Camera>();
    }

    public class Collider2D : Behaviour { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Unity's default force mode over one 0.02 s physics step, mass 1.
        public void AddForce(Vector2 force) => velocity = velocity + force * 0.02f;
    }

    public class Animator : Behaviour
    {
        public string state;
        /// <summary>
        /// Sets the state at once and ignores layer and normalizedTime.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing here, unlike Unity; it only prints the clip's name.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Som: " + clip.name);
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        static byte B(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// A settable field here, starting reachable; in Unity it is read-only and reports the
        /// device's network.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string openedURL { get; private set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("Abrir endereço: " + url);
        }
    }

    public static class PlayerPrefs
    {
        public static bool HasKey(string key) => Unity_Host.prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Unity_Host.prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Unity_Host.prefs[key] = value;
        public static string GetString(string key) => Unity_Host.prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => Unity_Host.prefs[key] = value;
        public static void DeleteAll() => Unity_Host.prefs.Clear();
    }
}
