// Stand-in for the Unity engine: the UI, EventSystems and SceneManagement members that the game's
// scripts call, and Unity_Host, which does what only the host program does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour { public Image image => GetComponent<Image>(); }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Always an instance here, while in Unity current is null until an EventSystem is enabled
        /// in a scene.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Unity_Host.scenes.Length;
        public static Scene GetActiveScene() => new Scene { buildIndex = Unity_Host.activeScene };
        // Takes effect at the end of the current step, as in Unity.
        public static void LoadScene(int sceneBuildIndex) => Unity_Host.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The host's part: the scenes in build settings (one builder per index), game time, triggers,
    /// and a reset that destroys every object, kept ones too, for tests.
    /// </summary>
    public static class Unity_Host
    {
        public static Action[] scenes = new Action[0];
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
        internal static int activeScene, pendingScene = -1;
        static readonly List<(float time, Action act)> due = new List<(float, Action)>();
        static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();

        /// <summary>Advances game time by seconds (scaled by Time.timeScale) and runs what falls due.</summary>
        public static void Step(float seconds)
        {
            Run_Due(seconds);
            if (pendingScene >= 0) Load_Scene();
            Run_Starts();
            Run_Due(0);
        }

        /// <summary>A collider enters or leaves the trigger of another object.</summary>
        public static void Trigger(GameObject trigger, Collider2D other, bool enter)
        {
            foreach (var c in trigger.GetComponents<MonoBehaviour>())
                Send(c, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
        }

        /// <summary>Keeps an object out of the scene, as a prefab asset is.</summary>
        public static GameObject Asset(GameObject go)
        {
            objects.Remove(go);
            return go;
        }

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) Kill(g);
            due.Clear();
            starts.Clear();
            activeScene = 0;
            pendingScene = -1;
            Time.time = 0;
            Time.timeScale = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        static void Run_Due(float seconds)
        {
            while (due.Count > 0)
            {
                int i = 0;
                for (int k = 1; k < due.Count; k++) if (due[k].time < due[i].time) i = k;
                var next = due[i];
                float wait = next.time <= Time.time ? 0 : Time.timeScale > 0 ? (next.time - Time.time) / Time.timeScale : float.MaxValue;
                if (wait > seconds + 1e-4f) break;
                seconds = Math.Max(0, seconds - wait);
                Time.time = Math.Max(Time.time, next.time);
                due.RemoveAt(i);
                next.act();
            }
            Time.time += seconds * Time.timeScale;
        }

        static void Load_Scene()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToArray()) Kill(g);
            activeScene = pendingScene;
            pendingScene = -1;
            int n = objects.Count;
            scenes[activeScene]();
            foreach (var g in objects.Skip(n).Where(g => g.transform.parent == null).ToArray()) Wake(g);
        }

        static void Run_Starts()
        {
            while (starts.Count > 0)
            {
                var c = starts[0];
                starts.RemoveAt(0);
                if (c != null && !c.started && c.gameObject.activeInHierarchy)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
        }

        static void Send(MonoBehaviour c, string message, params object[] args) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        internal static void Later(float seconds, Action act) => due.Add((Time.time + seconds, act));

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null || !routine.MoveNext()) return;
            // A yield of anything but WaitForSeconds resumes at the same game time within the same
            // step, while Unity waits a frame.
            Later(routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
        }

        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.GetComponents<MonoBehaviour>())
            {
                if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
                if (!c.enabledNow) { c.enabledNow = true; Send(c, "OnEnable"); }
                if (!c.started) starts.Add(c);
            }
            foreach (var t in go.transform.children.ToArray()) Wake(t.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            // Sends no OnDisable, unlike Unity on deactivation.
            foreach (var c in go.GetComponents<MonoBehaviour>()) c.enabledNow = false;
            foreach (var t in go.transform.children) Sleep(t.gameObject);
        }

        internal static void Kill(GameObject go)
        {
            // Sends no OnDisable or OnDestroy to the object's scripts, unlike Unity.
            if (go is null || go.dead) return;
            go.dead = true;
            objects.Remove(go);
            go.transform.SetParent(null);
            foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject);
        }
    }
}
