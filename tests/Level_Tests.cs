/*
 * Drives whole levels through scripted steps passed to Run, such as trigger entries, button clicks
 * naming a target and method, and waits, then checks scene objects, saved preferences, Spawner
 * counters and Time.timeScale. Open_Level, Program.Start and Restart load or reload scenes, Play
 * plays a level through to its end, and Tagged, Obj, Shown, Text and Pref read state back. Steps
 * run in order within a test, so later assertions read what earlier steps left behind.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Level_Tests : Game_Test {

    [Fact]
    public void Kill_zone_removes_a_kicked_ball_always_and_a_resting_one_where_destroyBall_is_set()
    {
        Open_Level(1);
        // The kicked ball is tagged Ball_Hit; the Destroyer removes it and counts one error, while
        // the resting Ball that appears afterwards survives the Destroyer in level 1.
        var ball = Tagged("Ball_Hit").Single();
        Run("enter Destroyer Ball_Hit", "enter Destroyer Ball");
        Assert.True(ball == null);
        Assert.Equal(1, Spawner.errorCounter);
        Assert.Single(Tagged("Ball"));
        // In the next level the resting Ball is removed, and errorCounter stays at 1, so removing
        // a resting ball does not count as an error.
        Run("click Btn_Next Main_Camera Next_Level", "enter Destroyer Ball");
        Assert.Equal(1, Spawner.errorCounter);
        Assert.Empty(Tagged("Ball"));
    }

    [Fact]
    public void Extra_kicker_kicks_the_ball_inside_its_trigger_then_is_locked_for_delayNewKick()
    {
        Open_Level(3);
        var body = Tagged("Ball_Hit").Single().GetComponent<Rigidbody2D>();
        // Leaving the trigger before clicking means the ball is no longer inside the kicker, so
        // the kick leaves it still.
        Run("enter Extra_Kicker Ball_Hit", "exit Extra_Kicker Ball_Hit", "click Btn_Kick Extra_Kicker Kicking_Ball");
        Assert.Equal(0, body.velocity.x);
        Run("enter Extra_Kicker Ball_Hit", "click Btn_Kick Extra_Kicker Kicking_Ball", "click Btn_Kick Extra_Kicker XKicker_Animation");
        Assert.Equal(10, body.velocity.y, 3);
        // With the ball inside, the kick sends it upward at 10 and the teammate's animator shows
        // Shot.
        Assert.Equal("Shot", Obj("Teammate").GetComponent<Animator>().state);
        // Velocity is zeroed so the next check sees only what the locked kicker does.
        body.velocity = new Vector2(0, 0);
        Run("enter Extra_Kicker Ball_Hit", "click Btn_Kick Extra_Kicker Kicking_Ball");
        Assert.Equal(0, body.velocity.x);
        // Within two seconds the delayNewKick lock has expired, so the same click now pushes the
        // ball at 10 along x.
        Run("wait 2", "click Btn_Kick Extra_Kicker Kicking_Ball");
        Assert.Equal(10, body.velocity.x, 3);
    }

    [Fact]
    public void Level_end_saves_the_record_and_unlocks_and_counts_gold_only_the_first_time()
    {
        Open_Level(1);
        // Finishing map 1 sets the unlock flag for the next map.
        Play(3, 2);
        Assert.Equal(1, Pref("PP_UnlockedE2M1"));
        Run(Restart);
        // A perfect run gives Medal_3, 1000 points, the new-record text, a level unlocked count of
        // 1 and frozen time.
        Play(5, 0, "Goal");
        Assert.True(Shown("Medal_3"));
        Assert.True(Shown("txt_RecordWin"));
        Assert.Equal("Points: 1000", Text("txt_Points"));
        Assert.Equal("Record: 1000", Text("txt_Record"));
        Assert.Equal(1, Pref("PP_LevelUnlocked_Count"));
        Assert.Equal(0f, Time.timeScale);
        Run(Restart);
        // Replaying with the same score shows the panel without the record text and leaves both
        // the best score and the gold count unchanged, so a repeat is not counted again.
        Play(5, 0, "Goal");
        Assert.True(Shown("Score_Canvas"));
        Assert.False(Shown("txt_RecordWin"));
        Assert.Equal(1000, Pref("E1M1Best_Score"));
        Assert.Equal(1, Pref("PP_GoldMedal_Count"));
    }

    [Fact]
    public void Medal_per_map_follows_the_thresholds_is_never_lowered_and_below_bronze_is_game_over()
    {
        Open_Level(2);
        // Too few goals on map 2 ends in game over and stores no medal.
        Play(2, 3);
        Assert.True(Shown("GameOver_Canvas"));
        Assert.Null(Pref("E1M2Best_Medal"));
        Run(Restart);
        // This five-goal run stores best medal 3; the later Medal_1 and Medal_2 runs must leave it
        // at 3.
        Play(5, 0, "Destroyer");
        Run(Restart);
        Play(3, 2);
        Assert.True(Shown("Medal_1"));
        Assert.False(Shown("Medal_2"));
        // The third reload brings up the upgrade offer, which is closed before playing on.
        Run(Restart, "click Btn_Close_Ads Full_Version_Hud Close_ADS");
        Play(4, 1);
        Assert.True(Shown("Medal_2"));
        Assert.False(Shown("Medal_3"));
        Assert.Equal(3, Pref("E1M2Best_Medal"));
        // Medals are stored per map, so map 1's key stays empty.
        Assert.Null(Pref("E1M1Best_Medal"));
    }

    [Fact]
    public void Level_hint_shows_after_two_seconds_in_the_chosen_language()
    {
        Program.Start();
        // Resetting hints enables them all, and language 2 selects the Portuguese texts.
        Run("click Btn_Reset_Hints Main_Camera Reset_Hint_Huds", "click Btn_Portugues Main_Camera Select_Language 2",
            "click Btn_E1M1 Main_Camera Load_Level 1", "wait 1.9");
        // At 1.9 seconds the hint is still hidden; the next 0.1 reaches the two-second delay.
        Assert.False(Shown("Hint_Canvas"));
        Run("wait 0.1");
        Assert.True(Shown("Hint_Canvas"));
        Assert.StartsWith("Faça gol", Text("txt_Desc"));
        Assert.Equal(0f, Time.timeScale);
        // Back on the menu, switching to language 1 makes the map 2 hint appear in English.
        Run("click Btn_Menu Main_Camera Load_Level 0", "click Btn_English Main_Camera Select_Language 1",
            "click Btn_E1M2 Main_Camera Load_Level 2", "wait 2");
        Assert.Equal("Tap and hold the button to charge.Release it to kick.", Text("txt_Desc"));
    }

    [Fact]
    public void Pause_restart_and_next_level_which_wraps_to_the_menu()
    {
        Open_Level(1);
        Run("click Btn_Pause Main_Camera Stop_Game");
        Assert.Equal(0f, Time.timeScale);
        Run("click Btn_Resume Main_Camera Resume_Game");
        Assert.Equal(1f, Time.timeScale);
        // Restarting from pause after a goal reloads the same scene with points back to 0 and time
        // running again.
        Run("enter Goal Ball_Hit", "click Btn_Pause Main_Camera Stop_Game", Restart);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Obj("Player").GetComponent<Player_Defs>().playerPoints);
        Assert.Equal(1f, Time.timeScale);
        Run("click Btn_Next Main_Camera Next_Level");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // Next from build index 3 wraps to the menu at index 0.
        Run("click Btn_Menu Main_Camera Load_Level 3", "click Btn_Next Main_Camera Next_Level");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Goal_gives_points_once_and_shows_the_goal_texts_for_a_while()
    {
        Open_Level(1);
        var ball = Tagged("Ball_Hit").Single();
        // The second entry comes from an object tagged Goal, which must not add points, so one
        // goal scores exactly 100.
        Run("enter Goal Ball_Hit", "enter Goal Goal");
        Assert.Equal(100, Obj("Player").GetComponent<Player_Defs>().playerPoints);
        Assert.True(Shown("txt_Goal"));
        Assert.True(Shown("txt_Goal_Points"));
        // The goal texts are gone within 1.5 seconds, and the scored ball has been destroyed.
        Run("wait 1.5");
        Assert.False(Shown("txt_Goal"));
        Assert.True(ball == null);
    }

    [Fact]
    public void Level_panels_show_the_score_in_portuguese_the_pause_and_the_kick_force()
    {
        Program.Start();
        Run("click Btn_Portugues Main_Camera Select_Language 2", "click Btn_E1M1 Main_Camera Load_Level 1");
        // Four goals give 400 points and Medal_2, with titles in Portuguese.
        Play(4, 1);
        Assert.Equal("Fase Concluída", Text("txt_Title"));
        Assert.Equal("Pontos: 400", Text("txt_Points"));
        Assert.True(Shown("Medal_2"));
        // The charging call with true and 0.5 shows the force bar and fills it to half while the
        // game is paused at time scale 0.
        Run(Restart, "click Btn_Pause Main_Camera PauseHud_Activate", "click Btn_Kick Main_Camera HUD_Charging_Kick true 0.5");
        Assert.True(Shown("Pause_Canvas"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("Force_Bar_Bg"));
        Assert.Equal(0.5f, Obj("Force_Bar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Balls_spawn_one_at_a_time_then_the_golden_ball_then_the_level_ends()
    {
        Open_Level(1);
        Assert.Single(Tagged("Ball_Hit"));
        // ballsCounter numbers the current ball, going from 1 to 5 as each goal spawns the next.
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i, Spawner.ballsCounter);
            Run("enter Goal Ball_Hit");
        }
        // After five goals the golden ball SP_Ball_Hit takes the place of ordinary balls and
        // ballsCounter reaches 6.
        Assert.Empty(Tagged("Ball_Hit"));
        Assert.Single(Tagged("SP_Ball_Hit"));
        Assert.Equal(6, Spawner.ballsCounter);
        Assert.True(Shown("txt_Golden_Ball"));
        // The golden-ball text hides within three seconds, but the score panel waits until the
        // golden ball is destroyed and another second passes.
        Run("wait 3");
        Assert.False(Shown("txt_Golden_Ball"));
        Assert.False(Shown("Score_Canvas"));
        Run("enter Destroyer SP_Ball_Hit", "wait 1");
        Assert.True(Shown("Score_Canvas"));
    }

}
