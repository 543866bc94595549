/*
 * Handles each level scene. It pauses and resumes through Time.timeScale and moves between scenes
 * by build index. It also stores per-map best score and medal under keys made from the upper-cased
 * mapID. Every scene load goes through Load_Level or Restart_Level, which tell Game_Manager so it
 * can count loads for ads. The hint toggles here feed the preferences that E1M1_Script reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Game_Controller : MonoBehaviour {

    public string mapID;
    private bool value;


    // Use this for initialization
    void Start () {

        GET_Saved_Data();
        print("Numero de Cenas totais: " + SceneManager.sceneCountInBuildSettings);
        print("Id da Cena atual:" + SceneManager.GetActiveScene().buildIndex);
        // The persistent Game_Manager's Awake does not run again after a reload, so each scene's
        // controller asks it to update the banner.
        Game_Manager.Instance.Checking_Banner_Show();

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Stop_Game()
    {

        Time.timeScale = 0;

    }

    public void Resume_Game()
    {

        Time.timeScale = 1;

    }

    public void Restart_Level()
    {
        // Time.timeScale is global and survives a scene load, so a level left while paused would
        // start frozen without this.
        Resume_Game();
        Game_Manager.Instance.SceneReloaded();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Load_Level(int sceneID)
    {
        Resume_Game();
        Game_Manager.Instance.SceneReloaded();
        SceneManager.LoadScene(sceneID);
    }

    public void Next_Level()
    {
        
        int activeSceneId = SceneManager.GetActiveScene().buildIndex;
        int nextSceneId = activeSceneId + 1;

        // Wraps around after the last scene: with 5 scenes and active index 4, index 5 fails the
        // test and scene 0 loads.
        if(nextSceneId < SceneManager.sceneCountInBuildSettings)
        {
            Resume_Game();
            Load_Level(nextSceneId);
            
        }
        else
        {
            Resume_Game();
            Load_Level(0);
        }
        
    }

    public void Erase_Data()
    {

        // Clears every stored key, including records, medals, unlocks and hint flags, then reloads
        // the current scene.
        PlayerPrefs.DeleteAll();
        Restart_Level();

    }

    public void Facebook_Link()
    {

        Application.OpenURL("https://www.facebook.com/drasara/");

    }

    public void Site_Url(string url)
    {

        Application.OpenURL(url);

    }

    public void SAVE_Records(int mapBestPoints)
    {
        // Overwrites the stored value without comparing. Game_Rules only calls this after checking
        // that the new score is higher.
        PlayerPrefs.SetInt(mapID.ToUpper() + "Best_Score", mapBestPoints);
    }


    public void GET_Records()
    {

        print("Best Score of " + mapID.ToUpper() + " :" + PlayerPrefs.GetInt(mapID.ToUpper() + "Best_Score"));

    }

    public void SAVE_Best_Medal(int bestMedal)
    {

        PlayerPrefs.SetInt(mapID.ToUpper() + "Best_Medal", bestMedal);

    }

    public void GET_Saved_Data()
    {
        print("Nome do Mapa" + mapID.ToUpper());
        print("Best Score: " + PlayerPrefs.GetInt(mapID.ToUpper() + "Best_Score"));
        print("Best level Medal: " + PlayerPrefs.GetInt(mapID.ToUpper() + "Best_Medal"));


    }

    public void Disable_M1_Hint()
    {

        // Toggles between 1 (hint shown) and 0 (hint hidden). A missing key reads as 0, so the
        // first call turns the hint on.
        if(PlayerPrefs.GetInt("PP_Disable_M1Hint") < 1)
        {
            PlayerPrefs.SetInt("PP_Disable_M1Hint", 1);
            print("Ativou PP_" + PlayerPrefs.GetInt("PP_Disable_M1Hint"));
        }
        else
        {
            PlayerPrefs.SetInt("PP_Disable_M1Hint", 0);
            print("Desativou PP_" + PlayerPrefs.GetInt("PP_Disable_M1Hint"));
        }
        

    }

    public void Disable_M2_Hint()
    {

        if (PlayerPrefs.GetInt("PP_Disable_M2Hint") < 1)
        {
            PlayerPrefs.SetInt("PP_Disable_M2Hint", 1);
            print("Ativou");
        }
        else
        {
            PlayerPrefs.SetInt("PP_Disable_M2Hint", 0);
            print("Desativou");
        }


    }

    public void Disable_M3_Hint()
    {
        if (PlayerPrefs.GetInt("PP_Disable_M3Hint") < 1)
        {
            PlayerPrefs.SetInt("PP_Disable_M3Hint", 1);
            print("Ativou PP_" + PlayerPrefs.GetInt("PP_Disable_M3Hint"));
        }
        else
        {
            PlayerPrefs.SetInt("PP_Disable_M3Hint", 0);
            print("Desativou PP_" + PlayerPrefs.GetInt("PP_Disable_M3Hint"));
        }
    }

    /// <summary>
    /// Sets every mode's hint to show again.
    /// </summary>
    public void Reset_Hint_Huds()
    {

        PlayerPrefs.SetInt("PP_Disable_M1Hint", 1);
        PlayerPrefs.SetInt("PP_Disable_M2Hint", 1);
        PlayerPrefs.SetInt("PP_Disable_M3Hint", 1);

    }


}
