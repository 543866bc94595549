// The start: does Unity's part for the game's scripts. It registers the scenes as build settings,
// loads scene 0, then runs one command a line from standard input, one engine step after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

    /// <summary>
    /// Start runs first so scene 0 is built and started before any command is read; reading stops
    /// at end of input or at a line that trims to quit.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Start()
    {
        Unity_Host.scenes = Scenes.all;
        SceneManager.LoadScene(0);
        // LoadScene only records the index, so this zero-second step is what builds scene 0, wakes
        // its active root objects and runs their Start methods.
        Unity_Host.Step(0);
    }

    /// <summary>Runs one command, then one engine step (of the given seconds for wait).</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces don't matter, but no word can contain a
        // space; a blank line returns before any engine step.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float seconds = 0;
        try
        {
            switch (w[0])
            {
                case "click": Click(w); break;
                case "enter":
                case "exit":
                    // Takes the first object with the tag, such as a spawned Ball(Clone) for
                    // Ball_Hit; when none exists, a new ball with that tag is made and left in the
                    // scene.
                    var ball = Unity_Host.objects.FirstOrDefault(g => g.tag == w[2]) ?? Scenes.Ball("Ball", w[2]);
                    Unity_Host.Trigger(Find(w[1]), ball.GetComponent<Collider2D>(), w[0] == "enter");
                    break;
                // Only wait sets seconds; every other command steps zero seconds, which still runs
                // anything already due at the current game time.
                case "wait": seconds = float.Parse(w[1], CultureInfo.InvariantCulture); break;
                case "show":
                    foreach (var g in w.Length > 1 ? new[] { Find(w[1]) } : Unity_Host.objects.Where(g => g.transform.parent == null).ToArray())
                        Show(g, "");
                    break;
                case "prefs": foreach (var p in Unity_Host.prefs) Console.WriteLine(p.Key + " = " + p.Value); break;
                case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
                default: throw new Exception("unknown command " + w[0]);
            }
        }
        catch (Exception e)
        {
            // Methods invoked by reflection wrap their exceptions, so the inner message is shown;
            // the step below still runs after an error.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
        Unity_Host.Step(seconds);
    }

    /// <summary>A button's OnClick: selects the button, then calls METHOD with ARGS on TARGET.</summary>
    static void Click(string[] w)
    {
        EventSystem.current.SetSelectedGameObject(Find(w[1]));
        var target = Find(w[2]);
        // The first component with a public method of that name is used, otherwise the GameObject
        // itself, so plain GameObject methods such as SetActive can be clicked too.
        object on = target.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(w[3]) != null) ?? (object)target;
        var method = on.GetType().GetMethod(w[3]) ?? throw new Exception("no method " + w[3] + " on " + w[2]);
        // Each parameter is converted from the word in its place after the method name, so
        // Load_Level 1 passes the int 1; too few words throw, and Run reports the error.
        method.Invoke(on, method.GetParameters().Select((p, i) => Convert.ChangeType(w[4 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    /// <summary>
    /// Searches every object, inactive ones too, in creation order, unlike GameObject.Find, which
    /// skips inactive ones.
    /// </summary>
    public static GameObject Find(string name) => Unity_Host.objects.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);

    static void Show(GameObject g, string indent)
    {
        var line = indent + g.name + (g.activeSelf ? "" : " (inactive)");
        var text = g.GetComponent<Text>();
        if (text != null) line += " text=\"" + text.text + "\"";
        var image = g.GetComponent<Image>();
        if (image != null) line += " color=" + image.color + " sprite=" + (image.sprite?.name ?? "none") + " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        var body = g.GetComponent<Rigidbody2D>();
        if (body != null) line += " velocity=" + body.velocity;
        var animator = g.GetComponent<Animator>();
        if (animator != null) line += " state=" + (animator.state ?? "none");
        Console.WriteLine(line);
        // Children follow their parent, with two more spaces of indent per level.
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }

}
