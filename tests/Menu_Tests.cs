/*
 * Exercises the main menu and the Game_Manager that persists between scenes: shirt colours,
 * language, hint toggles, mode unlocking, data erasure, external links and the ad requests
 * recorded by AdManager_Script. Tests seed PlayerPrefs directly or through menu clicks, then read
 * results back through Pref, Unity_Host's stored prefs and objects, and Application.openedURL.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Menu_Tests : Game_Test {

    [Fact]
    public void Every_two_gold_medals_unlock_a_shirt_colour_saved_as_hex_with_the_team()
    {
        // With three gold medals, Blue is refused with Color_Hint and nothing saved, while Red is
        // accepted.
        PlayerPrefs.SetInt("PP_GoldMedal_Count", 3);
        Program.Start();
        Run("click Btn_Blue Color_Canvas Change_Color Azul");
        Assert.True(Shown("Color_Hint"));
        Assert.Null(Pref("PP_SavedColor"));
        // Reloading the menu reapplies the saved hex colour to the shirt and shows the team name
        // passed with it.
        Run("click Btn_Red Color_Canvas Change_Color Flamengo", "click Btn_Menu Main_Camera Load_Level 0");
        Assert.Equal("C81E1E", Pref("PP_SavedColor"));
        Assert.Equal(Obj("Btn_Red").GetComponent<Image>().color, Obj("Shirt").GetComponent<Image>().color);
        Assert.Equal("Team: Flamengo", Text("txt_Team"));
    }

    [Fact]
    public void Upgrade_offer_shows_the_chosen_language_and_pauses_until_closed()
    {
        Program.Start();
        // Offline, two restarts after opening the level bring the upgrade offer in the chosen
        // language, with time frozen until it is closed.
        Run("click Btn_Portugues Main_Camera Select_Language 2", "offline", "click Btn_E1M1 Main_Camera Load_Level 1", Restart, Restart);
        Assert.True(Shown("PTBR"));
        Assert.False(Shown("English"));
        Assert.Equal(0f, Time.timeScale);
        Run("click Btn_Close_Ads Full_Version_Hud Close_ADS");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Erase_data_clears_every_key_and_reloads_the_scene()
    {
        Program.Start();
        // A hint pref and a language pref are set so there is something to erase.
        Run("click Btn_Hint1 Main_Camera Disable_M1_Hint", "click Btn_Portugues Main_Camera Select_Language 2");
        var menu = Obj("Mode_Canvas");
        // Erasing empties every pref and reloads the scene, so the held Mode_Canvas reference is
        // destroyed and a fresh one is shown.
        Run("click Btn_Erase Main_Camera Erase_Data");
        Assert.Empty(Unity_Host.prefs);
        Assert.True(menu == null);
        Assert.True(Shown("Mode_Canvas"));
    }

    [Fact]
    public void Links_hand_the_address_to_the_host()
    {
        Program.Start();
        // Facebook_Link opens a fixed address, while Site_Url opens whatever address is passed as
        // its argument.
        Run("click Btn_Facebook Main_Camera Facebook_Link");
        Assert.Equal("https://www.facebook.com/drasara/", Application.openedURL);
        Run("click Btn_Site Main_Camera Site_Url https://example.org/jogo");
        Assert.Equal("https://example.org/jogo", Application.openedURL);
    }

    [Fact]
    public void Hint_toggles_switch_each_mode_and_reset_enables_all()
    {
        Program.Start();
        // Each click flips PP_Disable_M2Hint between 1 and 0.
        Run("click Btn_Hint2 Main_Camera Disable_M2_Hint");
        Assert.Equal(1, Pref("PP_Disable_M2Hint"));
        Run("click Btn_Hint2 Main_Camera Disable_M2_Hint");
        Assert.Equal(0, Pref("PP_Disable_M2Hint"));
        Run("click Btn_Reset_Hints Main_Camera Reset_Hint_Huds");
        // After the reset every mode key is 1, which here means the hint is enabled.
        Assert.All(new[] { "PP_Disable_M1Hint", "PP_Disable_M2Hint", "PP_Disable_M3Hint" }, key => Assert.Equal(1, Pref(key)));
        // Flipping mode 3 to 0 suppresses its hint even after the two-second delay.
        Run("click Btn_Hint3 Main_Camera Disable_M3_Hint", "click Btn_E1M3 Main_Camera Load_Level 3", "wait 2");
        Assert.False(Shown("Hint_Canvas"));
    }

    [Fact]
    public void Game_manager_is_kept_once_across_scenes_with_the_banner_only_on_the_menu()
    {
        Program.Start();
        // The first instance is kept to prove the menu reload does not replace it.
        var manager = Game_Manager.Instance;
        var ads = manager.GetComponent<AdManager_Script>();
        Assert.True(Shown("Intro_Canvas"));
        Assert.Equal("Show_Banner", ads.requests.Last());
        Run("click Btn_Close_Intro Intro_Canvas SetActive false", "click Btn_E1M1 Main_Camera Load_Level 1");
        Assert.Equal("Hide_Banner", ads.requests.Last());
        Run("click Btn_Menu Main_Camera Load_Level 0");
        Assert.Same(manager, Game_Manager.Instance);
        // Only one Game_Manager object exists after returning, and the intro is not shown a second
        // time.
        Assert.Single(Unity_Host.objects, g => g.name == "Game_Manager");
        Assert.Equal("Show_Banner", ads.requests.Last());
        Assert.False(Shown("Intro_Canvas"));
    }

    [Fact]
    public void Reloads_bring_the_interstitial_online_the_offer_offline_and_the_offer_with_a_reset_after()
    {
        Open_Level(1);
        var ads = Game_Manager.Instance.GetComponent<AdManager_Script>();
        // The first restart requests no interstitial; the second does, while the offer stays
        // hidden.
        Run(Restart);
        Assert.DoesNotContain("Show_Inter", ads.requests);
        Run(Restart);
        Assert.Contains("Show_Inter", ads.requests);
        Assert.False(Shown("Full_Version_Hud"));
        // The third reload while online shows the English upgrade offer and freezes time.
        Run(Restart);
        Assert.True(Shown("English"));
        Assert.Equal(0f, Time.timeScale);
        Run("click Btn_Close_Ads Full_Version_Hud Close_ADS", "click Btn_Close_Ads Full_Version_Hud SetActive false", "offline");
        ads.requests.Clear();
        // After closing the offer and going offline, two restarts show nothing and the third shows
        // the offer again, with no interstitial requested offline.
        Run(Restart, Restart);
        Assert.False(Shown("Full_Version_Hud"));
        Run(Restart);
        Assert.True(Shown("Full_Version_Hud"));
        Assert.DoesNotContain("Show_Inter", ads.requests);
    }

    [Fact]
    public void Mode_menu_opens_modes_two_and_three_only_after_enough_unlocked_levels()
    {
        Program.Start();
        // With no unlocked levels mode 1 opens its level list, but mode 2 shows the info panel
        // with the five-level requirement.
        Run("click Btn_Mode1 Mode_Canvas Select_Mode 1", "click Btn_Mode2 Mode_Canvas Select_Mode 2");
        Assert.True(Shown("Level01_Select_Canvas"));
        Assert.False(Shown("Level02_Select_Canvas"));
        Assert.True(Shown("Info_Panel"));
        Assert.Equal("Beat 5 levels to play this mode", Text("txt_Info"));
        PlayerPrefs.SetInt("PP_LevelUnlocked_Count", 5);
        // Five unlocked levels open mode 2 and its achievements panel, while mode 3 still needs
        // 10.
        Run("click Btn_Mode2 Mode_Canvas Select_Mode 2", "click Btn_Mode3 Mode_Canvas Select_Mode 3");
        Assert.True(Shown("Level02_Select_Canvas"));
        Assert.True(Shown("Achievements_Hud"));
        Assert.False(Shown("Level03_Select_Canvas"));
        Assert.Equal("Beat 10 levels to play this mode", Text("txt_Info"));
    }

    [Fact]
    public void Select_language_saves_the_choice_and_sets_the_texts()
    {
        Program.Start();
        // Language_Defs starts with the English texts.
        var lang = Obj("Main_Camera").GetComponent<Language_Defs>();
        Assert.Equal("Level Complete", lang.txtScoreTitle);
        // Choosing language 2 saves it and switches both the stored texts and the mode-lock
        // message.
        Run("click Btn_Portugues Main_Camera Select_Language 2", "click Btn_Mode3 Mode_Canvas Select_Mode 3");
        Assert.Equal(2, Pref("PP_Language_Selected"));
        Assert.Equal("Fase Concluída", lang.txtScoreTitle);
        Assert.Equal("Vença 10 leveis para jogar esse modo", Text("txt_Info"));
    }

}
