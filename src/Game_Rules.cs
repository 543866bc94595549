/*
 * Decides the outcome of a round when Checking_GameOver is called. Goals are the spawner's ball
 * count minus its errors, and they are compared with the bronze, silver and gold thresholds. A new
 * high score at bronze or better saves the record and unlocks a level key once. The medal branch
 * then stores the best medal and opens the score or game-over HUD.
 */
using UnityEngine;

public class Game_Rules : MonoBehaviour {

    public Ball_Spawn bSpawn;
    public Player_Defs playerDefs;

    public int bronzeValue;
    public int silvervalue;
    public int goldValue;

    private Huds_Controller hudCtrl;
    private Game_Controller gCtrl;

    private int goals;

	// Use this for initialization
	void Start () {
        hudCtrl = Camera.main.GetComponent<Huds_Controller>();
        gCtrl = Camera.main.GetComponent<Game_Controller>();

        print(gCtrl.mapID.Substring(gCtrl.mapID.Length - 1,1));

        if (PlayerPrefs.HasKey("PP_LevelUnlocked_Count"))
            PlayerPrefs.GetInt("PP_LevelUnlocked_Count", 1);



    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Checking_GameOver()
    {

        // With bronze 3, silver 4 and gold 5, 4 goals earn silver, 5 or more earn gold, and under
        // 3 is game over.
        goals = bSpawn.ballsCounter - bSpawn.errorCounter;

        // A missing best score reads as 0, so the first bronze-or-better run with any points
        // counts as a record.
        if (goals >= bronzeValue && playerDefs.playerPoints > PlayerPrefs.GetInt(gCtrl.mapID.ToUpper() + "Best_Score"))
        {

            // Takes only the second character of mapID. For "E1M2" the key becomes
            // "PP_UnlockedE2M2". A non-digit there leaves nextMapId at 0, which gives "E1".
            string mapId = gCtrl.mapID.Substring(1, 1);
            int nextMapId = 0;
            int.TryParse(mapId, out nextMapId);

             
            // The HasKey check makes the unlock count rise only once per key, however many records
            // follow.
            if (!PlayerPrefs.HasKey("PP_Unlocked" + "E" + (nextMapId + 1) + "M" + gCtrl.mapID.Substring(gCtrl.mapID.Length - 1, 1)))
            {

                print("Level " + (nextMapId + 1) + " desbloqueado");
                PlayerPrefs.SetInt("PP_Unlocked" + "E" + (nextMapId + 1) + "M" + gCtrl.mapID.Substring(gCtrl.mapID.Length - 1, 1), 1);
                PlayerPrefs.SetInt("PP_LevelUnlocked_Count", PlayerPrefs.GetInt("PP_LevelUnlocked_Count") + 1);

            }
            



            gCtrl.SAVE_Records(playerDefs.playerPoints);
            hudCtrl.recordAnim.SetActive(true);

        }

        
        if (goals >= bronzeValue && goals < silvervalue)
        {

            // Bronze is written only when no medal exists, so it never replaces a silver or gold.
            if (!PlayerPrefs.HasKey(gCtrl.mapID.ToUpper() + "Best_Medal"))
            {
                gCtrl.SAVE_Best_Medal(1);
                print("Medalha de Bronze adquirida");
            }

            hudCtrl.ScoreHud_Activate(playerDefs.playerPoints, 1);
        }
        else if (goals >= silvervalue && goals < goldValue)
        {

            if (PlayerPrefs.GetInt(gCtrl.mapID.ToUpper() + "Best_Medal") < 2)
            {
                gCtrl.SAVE_Best_Medal(2);
                print("Medalha de Prata adquirida");
            }
                


            hudCtrl.ScoreHud_Activate(playerDefs.playerPoints, 2);

        }
        else if (goals >= goldValue)
        {

            if (PlayerPrefs.GetInt(gCtrl.mapID.ToUpper() + "Best_Medal") < 3)
            {
                gCtrl.SAVE_Best_Medal(3);
                print("Medalha de Ouro adquirida");
                // Incremented only on the first gold for this map. Color_Select_Hud spends these
                // two per color.
                PlayerPrefs.SetInt("PP_GoldMedal_Count", PlayerPrefs.GetInt("PP_GoldMedal_Count") +1);
            }
                


            hudCtrl.ScoreHud_Activate(playerDefs.playerPoints, 3);

        }
        else
        {

            hudCtrl.GameOverHud_Activate();
            print("Game Over");

        }

    }



}
