using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from cleared PlayerPrefs and a reset engine, then acts through the example's
/// commands on the example's scenes.
/// </summary>
public abstract class Game_Test {

    protected Game_Test()
    {
        Unity_Host.Reset();
        PlayerPrefs.DeleteAll();
        Game_Manager.introCount = 0;
    }

    protected const string Restart = "click Btn_Restart Main_Camera Restart_Level";

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    protected static void Open_Level(int level)
    {
        Program.Start();
        Run("click Btn_E1M" + level + " Main_Camera Load_Level " + level);
    }

    /// <summary>Scores and loses the level's balls, then the golden ball at Goal or Destroyer, and waits for the level end.</summary>
    protected static void Play(int goals, int misses, string golden = null)
    {
        for (int i = 0; i < goals; i++) Run("enter Goal Ball_Hit");
        for (int i = 0; i < misses; i++) Run("enter Destroyer Ball_Hit");
        if (golden != null) Run("enter " + golden + " SP_Ball_Hit");
        Run("wait 1");
    }

    protected static GameObject Obj(string name) => Program.Find(name);
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
    protected static object Pref(string key) => Unity_Host.prefs.TryGetValue(key, out var v) ? v : null;
    protected static GameObject[] Tagged(string tag) => Unity_Host.objects.Where(g => g.tag == tag).ToArray();
    protected static Ball_Spawn Spawner => Obj("Ball_Spawner").GetComponent<Ball_Spawn>();

}
