/*
 * Drives the in-level screens: the score, game over, pause and hint screens, the golden-ball bonus
 * text and the kick-force bar. Labels come from Language_Defs on the same object. Every
 * full-screen HUD pauses the game through Game_Controller.Stop_Game, so the game stays frozen
 * until a resume or scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Huds_Controller : MonoBehaviour {

    public GameObject scoreCanvas;
    public Text scoreTitle;
    public Text scoreRecordAnim;
    public Text scoreNext;
    public Text scorePoints;
    public Text scoreRecord;
    public GameObject recordAnim;
    public GameObject[] medalThumb; 

    public GameObject hintCanvas;

    public GameObject gameOverCanvas;
    public GameObject pauseCanvas;

    public Text txtBonusGolden;

    public GameObject bgForceBarKick;
    public Image ForceBarKick;

    private Game_Controller gameCtrl;
    private Sounds_Defs sndDefs;
    private Language_Defs langDefs;

    private int medalhaID;

    // Use this for initialization
    void Start () {
        gameCtrl = GetComponent<Game_Controller>();
        sndDefs = GetComponent<Sounds_Defs>();
        langDefs = GetComponent<Language_Defs>();

        // Replaces the Inspector value with the child named "txt_RecordWin", which Game_Rules
        // activates on a new record.
        recordAnim = scoreCanvas.transform.Find("txt_RecordWin").gameObject;
	}
	
    public void ScoreHud_Activate(int scrPoints, int medalId)
    {

        medalhaID = medalId;

        scoreCanvas.SetActive(true);
        scoreTitle.text = langDefs.txtScoreTitle;
        scoreRecordAnim.text = langDefs.txtScoreRecordAnim;
        scorePoints.text = langDefs.txtScorePoints + scrPoints;
        scoreNext.text = langDefs.txtScoreNext;
        // Reads the best score after Game_Rules has saved it, so a new record shows here at once.
        scoreRecord.text = langDefs.txtScoreRecord + PlayerPrefs.GetInt(gameCtrl.mapID.ToUpper() + "Best_Score");

        // Starts at 1, so medalId 3 turns on thumbs 1 to 3 and leaves index 0 alone. The array
        // needs more than medalId entries.
        for(int i = 1; i<= medalId; i++)
        {
            medalThumb[i].SetActive(true);
        }

        gameCtrl.Stop_Game();

    }

    public void GameOverHud_Activate()
    {

        gameOverCanvas.SetActive(true);
        gameCtrl.Stop_Game();
    }

    public void PauseHud_Activate()
    {

        pauseCanvas.SetActive(true);
        gameCtrl.Stop_Game();
    }

    public void HintHud_Activate(string descText)
    {

        hintCanvas.SetActive(true);
        // Expects the text under hintCanvas's second child, named "txt_Desc".
        Text txtDesc = hintCanvas.transform.GetChild(1).Find("txt_Desc").GetComponent<Text>();
        txtDesc.text = descText;
        gameCtrl.Stop_Game();

    }

    public void Text_Golden_Ball(float timeDelay)
    {

        txtBonusGolden.gameObject.SetActive(true);
        StartCoroutine(Delay_Golden_Text(timeDelay));

    }

    IEnumerator Delay_Golden_Text(float time)
    {

        yield return new WaitForSeconds(time);
        txtBonusGolden.gameObject.SetActive(false);

    }

    public void HUD_Charging_Kick(bool isActive, float fill)
    {
        bgForceBarKick.SetActive(isActive);
        // fillAmount is a 0 to 1 fraction of the bar, and Image clamps values outside that range.
        ForceBarKick.fillAmount = fill;

    }

	// Update is called once per frame
	void Update () {
		
	}


}
