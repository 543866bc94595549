// The scenes in build settings, built in code as the Unity editor holds them: 0 the menu, 1 to 3
// the levels E1M1 to E1M3. Objects are named as the scripts look them up; panels start inactive.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

    /// <summary>
    /// The array index is the build index that LoadScene takes: index 0 builds the menu, and index
    /// n from 1 to 3 calls Level(n).
    /// </summary>
    public static readonly Action[] all = { Menu, () => Level(1), () => Level(2), () => Level(3) };

    static void Menu()
    {
        Main_Camera("MENU");

        var gm = Obj("Game_Manager");
        var manager = gm.AddComponent<Game_Manager>();
        gm.AddComponent<AdManager_Script>();
        manager.maxReloaded = 3;
        // Root objects built inactive, such as this canvas, are not woken when the scene loads, so
        // their scripts get no Awake or Start until they are activated.
        manager.introCanvas = Obj("Intro_Canvas", null, false);
        Btn("Btn_Close_Intro", manager.introCanvas);
        // Full_Version_Ads sits on an inactive child of Game_Manager, so it starts only once the
        // HUD is shown; both language children start hidden too.
        manager.fullVersionHud = Obj("Full_Version_Hud", gm, false);
        var ads = manager.fullVersionHud.AddComponent<Full_Version_Ads>();
        ads.ptbr = Obj("PTBR", manager.fullVersionHud, false);
        ads.english = Obj("English", manager.fullVersionHud, false);
        Btn("Btn_Close_Ads", manager.fullVersionHud);

        var mode = Obj("Mode_Canvas").AddComponent<Game_Mode_Script>();
        mode.mode2UnlockValue = 5;
        mode.mode3UnlockValue = 10;
        // The level buttons sit under these inactive select canvases, so a level button is not
        // active in the hierarchy until its canvas is shown.
        mode.level01SelectCanvas = Obj("Level01_Select_Canvas", mode.gameObject, false);
        mode.level02SelectCanvas = Obj("Level02_Select_Canvas", mode.gameObject, false);
        mode.level03SelectCanvas = Obj("Level03_Select_Canvas", mode.gameObject, false);
        Btn("Btn_E1M1", mode.level01SelectCanvas);
        Btn("Btn_E1M2", mode.level02SelectCanvas);
        Btn("Btn_E1M3", mode.level03SelectCanvas);
        // Nested as Info_Panel, Panel, txt_Info; the text is active itself but stays hidden with
        // the inactive Info_Panel.
        mode.modeInfo = Txt("txt_Info", Obj("Panel", Obj("Info_Panel", mode.gameObject, false)));
        mode.achievHud = Obj("Achievements_Hud", mode.gameObject, false);
        // Each button gets an Image and a Button under the active Mode_Canvas, and is driven by
        // its name through Program.Click.
        foreach (var b in new[] { "Btn_Mode1", "Btn_Mode2", "Btn_Mode3", "Btn_English", "Btn_Portugues", "Btn_Hint1",
            "Btn_Hint2", "Btn_Hint3", "Btn_Reset_Hints", "Btn_Erase", "Btn_Facebook", "Btn_Site" })
            Btn(b, mode.gameObject);

        var hud = Obj("Color_Canvas").AddComponent<Color_Select_Hud>();
        hud.roupaSprite = Obj("Shirt", hud.gameObject).AddComponent<Image>();
        hud.teamColorDesc = Txt("txt_Team", hud.gameObject, true, "Team: White");
        hud.colorHudHint = Obj("Color_Hint", hud.gameObject, false);
        hud.colorButtons = new[] { Btn("Btn_Red", hud.gameObject), Btn("Btn_Blue", hud.gameObject), Btn("Btn_Yellow", hud.gameObject) };
        // Colors pair with buttons by index, Red, Blue, Yellow; the first converts to Color
        // (200/255, 30/255, 30/255, 1), shown as RGBA(0.784, 0.118, 0.118, 1.000).
        Color32[] colors = { new Color32(200, 30, 30, 255), new Color32(30, 60, 200, 255), new Color32(240, 200, 20, 255) };
        var lockSprite = new Sprite { name = "Lock" };
        for (int i = 0; i < colors.Length; i++)
        {
            hud.colorButtons[i].image.color = colors[i];
            hud.colorButtons[i].image.sprite = lockSprite;
        }
    }

    static void Level(int mode)
    {
        // The level's map id is built from the mode, so mode 2 gives E1M2.
        var cam = Main_Camera("E1M" + mode);
        var huds = cam.AddComponent<Huds_Controller>();
        cam.AddComponent<AudioSource>();
        // The AudioSource goes on the camera so that Sounds_Defs.Start finds it with GetComponent
        // on the same object.
        cam.AddComponent<Sounds_Defs>().kickClip = new AudioClip { name = "Kick" };
        var hint = cam.AddComponent<E1M1_Script>();
        hint.modeOne = mode == 1;
        hint.modeTwo = mode == 2;
        hint.modeThree = mode == 3;
        hint.hintActivate = true;

        // The score canvas is also kept in a local so its children can be built under it; it
        // starts inactive while most of its texts are active.
        var score = huds.scoreCanvas = Obj("Score_Canvas", null, false);
        huds.scoreTitle = Txt("txt_Title", score);
        huds.scoreRecordAnim = Txt("txt_RecordWin", score, false);
        huds.scorePoints = Txt("txt_Points", score);
        huds.scoreNext = Txt("txt_Next", score);
        huds.scoreRecord = Txt("txt_Record", score);
        huds.medalThumb = new GameObject[4];
        for (int i = 0; i < 4; i++) huds.medalThumb[i] = Obj("Medal_" + i, score, false);
        huds.hintCanvas = Obj("Hint_Canvas", null, false);
        Btn("Btn_Close_Hint", huds.hintCanvas);
        Txt("txt_Desc", Obj("Panel", huds.hintCanvas));
        huds.gameOverCanvas = Obj("GameOver_Canvas", null, false);
        huds.pauseCanvas = Obj("Pause_Canvas", null, false);

        var canvas = Obj("Game_Canvas");
        foreach (var b in new[] { "Btn_Pause", "Btn_Resume", "Btn_Restart", "Btn_Next", "Btn_Menu", "Btn_Kick" }) Btn(b, canvas);
        huds.txtBonusGolden = Txt("txt_Golden_Ball", canvas, false, "Bonus ball!");
        huds.bgForceBarKick = Obj("Force_Bar_Bg", canvas, false);
        huds.ForceBarKick = Obj("Force_Bar", huds.bgForceBarKick).AddComponent<Image>();

        var player = Obj("Player").AddComponent<Player_Defs>();
        var spawner = Obj("Ball_Spawner").AddComponent<Ball_Spawn>();
        // With a limit of 5, Ball_Spawn spawns five normal balls, then a golden one only if none
        // was lost.
        spawner.ballsLimit = 5;
        // Asset takes the template out of the object list, so only the Instantiate copies, named
        // Ball(Clone) or Golden_Ball(Clone), are found by tag or name.
        spawner.ballPrefab = Unity_Host.Asset(Ball("Ball", "Ball_Hit"));
        spawner.goldenBallPrefab = Unity_Host.Asset(Ball("Golden_Ball", "SP_Ball_Hit"));

        var goal = Obj("Goal").AddComponent<Goal_Script>();
        goal.txtGoal = Txt("txt_Goal", canvas, false, "GOAL!").gameObject;
        goal.txtPoints = Txt("txt_Goal_Points", canvas, false, "+100");
        goal.txtGoalDelay = 1.5f;

        // Only level 1 leaves destroyBall false.
        Obj("Destroyer").AddComponent<Destroyer>().destroyBall = mode != 1;

        var rules = Obj("Game_Rules").AddComponent<Game_Rules>();
        rules.bSpawn = spawner;
        rules.playerDefs = player;
        rules.bronzeValue = 3;
        rules.silvervalue = 4;
        rules.goldValue = 5;

        // Only level 3 gets the extra kicker, with one teammate Animator.
        if (mode == 3)
        {
            var kicker = Obj("Extra_Kicker").AddComponent<Extra_Kicker>();
            kicker.delayNewKick = 2;
            kicker.kickForce = 500;
            kicker.kickDirection = new Vector2(1, 1);
            kicker.playerAnim = new[] { Obj("Teammate", kicker.gameObject).AddComponent<Animator>() };
        }
    }

    /// <summary>A ball with its body and collider, in the scene until Unity_Host.Asset makes it a prefab.</summary>
    public static GameObject Ball(string name, string tag)
    {
        var ball = new GameObject(name) { tag = tag };
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        return ball;
    }

    static GameObject Main_Camera(string mapID)
    {
        var cam = Obj("Main_Camera");
        // Camera.main needs both this tag and the Camera component, since it takes the first
        // active MainCamera-tagged object and returns its Camera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<Game_Controller>().mapID = mapID;
        cam.AddComponent<Language_Defs>();
        return cam;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // The constructor adds the object to the scene list without waking it; Load_Scene wakes
        // active roots after the whole scene is built, so Start methods can find active objects
        // made later in the same builder.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // Setting true on a new object returns early, as it is already active; setting false only
        // marks it inactive.
        go.SetActive(active);
        return go;
    }

    static Text Txt(string name, GameObject parent, bool active = true, string text = "")
    {
        var txt = Obj(name, parent, active).AddComponent<Text>();
        txt.text = text;
        return txt;
    }

    static Button Btn(string name, GameObject parent)
    {
        var go = Obj(name, parent);
        // The Image is added first so that Button.image, which looks it up on the same object,
        // finds it.
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

}
