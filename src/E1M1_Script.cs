/*
 * Shows a mode-specific hint two seconds after the level starts. The hint is shown only when the
 * matching PP_Disable_M*Hint preference is above zero. Only the first enabled mode flag is used,
 * checked in the order one, two, three. The language preference picks Portuguese text at 2 or
 * above and English otherwise. Huds_Controller.HintHud_Activate displays the text and pauses the
 * game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class E1M1_Script : MonoBehaviour {

    public bool modeOne;
    public bool modeTwo;
    public bool modeThree;
    public bool hintActivate;

    private Game_Controller gCtrl;
    private Huds_Controller hudsC;

	// Use this for initialization
	void Start () {
        gCtrl = GetComponent<Game_Controller>();
        hudsC = GetComponent<Huds_Controller>();

        // The 2 is a delay in seconds. WaitForSeconds uses scaled time, so the wait would stall if
        // the game were already paused.
        StartCoroutine(Delay_Show_Hint(2));
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator Delay_Show_Hint(float time)
    {

        if (modeOne && hintActivate)
        {
            // Game_Controller's toggles and Reset_Hint_Huds store 1 to show the hint and 0 to hide
            // it. An absent key reads as 0, so the hint stays hidden until one of those sets it.
            if (PlayerPrefs.GetInt("PP_Disable_M1Hint") > 0)
            {
                // The wait happens only on the path that shows a hint. A disabled hint ends the
                // coroutine at once.
                yield return new WaitForSeconds(time);
                print("Language: " + PlayerPrefs.GetInt("PP_Language_Selected"));
                if (PlayerPrefs.GetInt("PP_Language_Selected") >= 2)
                {
                    hudsC.HintHud_Activate("Faça gol com auxílio dos obstáculos.\nObs: Acerte todas as chances e uma bola bônus extra aparecerá.");
                }
                else
                    hudsC.HintHud_Activate("Score a goal with the help of the obstacles.\n NOTE: An extra bonus ball will appear if you score all goals.");
            }
            else
            {
                print("Hud Hint Desativado");
            }
        }
        else if (modeTwo && hintActivate)
        {
            if (PlayerPrefs.GetInt("PP_Disable_M2Hint") > 0)
            {
                yield return new WaitForSeconds(time);
                if (PlayerPrefs.GetInt("PP_Language_Selected") >= 2)
                {
                    hudsC.HintHud_Activate("Toque e segure o botão para carregar o chute. Solte para chutar.");
                }
                else
                {
                    hudsC.HintHud_Activate("Tap and hold the button to charge.Release it to kick.");
                }
            }
        }
        else if (modeThree && hintActivate)
        {
            if (PlayerPrefs.GetInt("PP_Disable_M3Hint") > 0)
            {
                yield return new WaitForSeconds(time);
                if (PlayerPrefs.GetInt("PP_Language_Selected") >= 2)
                {
                    hudsC.HintHud_Activate("Agora é trabalho em equipe. Toque para lançar a bola e mais uma vez para chutar ao gol.");
                }
                else hudsC.HintHud_Activate("Now this is team work. Tap to throw the ball and once more to kick to the goal.");
            }
        }

    }


}
