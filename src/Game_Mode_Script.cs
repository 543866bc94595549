/*
 * Opens the level-select canvas for a chosen mode. Modes 2 and 3 are gated by the number of levels
 * unlocked, read from PlayerPrefs, and a localized message explains a locked mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Mode_Script : MonoBehaviour {

    public GameObject level01SelectCanvas;
    public GameObject level02SelectCanvas;
    public GameObject level03SelectCanvas;

    public Text modeInfo;

    public int mode2UnlockValue;
    public int mode3UnlockValue;
    public GameObject achievHud;

    // Use this for initialization
    void Start () {

        print(PlayerPrefs.GetInt("PP_LevelUnlocked_Count"));

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Select_Mode(int modeId)
    {

        switch (modeId)
        {

            case 1:
                level01SelectCanvas.SetActive(true);
                break;

            case 2:
                // The unlock count is raised by Game_Rules the first time a level's unlock key is
                // written.
                if(PlayerPrefs.GetInt("PP_LevelUnlocked_Count") >= mode2UnlockValue)
                {

                    level02SelectCanvas.SetActive(true);
                    achievHud.SetActive(true);

                }
                else
                {

                    // The number shown is the literal passed here, not mode2UnlockValue.
                    Checking_Language_Info(5);

                }
                
                break;

            case 3:
                if (PlayerPrefs.GetInt("PP_LevelUnlocked_Count") >= mode3UnlockValue)
                {

                    level03SelectCanvas.SetActive(true);
                    achievHud.SetActive(true);

                }
                else
                {

                    Checking_Language_Info(10);

                }

                break;

        }

    }

    void Checking_Language_Info(int levelQuant)
    {

        // Turns on the text's grandparent object, which holds the message.
        modeInfo.transform.parent.transform.parent.gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("PP_Language_Selected") <= 1)
        {
            modeInfo.text = "Beat " + levelQuant + " levels to play this mode";
        }
        else
        {
            modeInfo.text = "Vença " + levelQuant + " leveis para jogar esse modo";
        }

    }

}
