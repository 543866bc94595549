using UnityEngine;

/// <summary>
/// Score panel texts in English or Portuguese, from PP_Language_Selected.
/// </summary>
public class Language_Defs : MonoBehaviour {

    public string txtScoreTitle;
    public string txtScoreRecordAnim;
    public string txtScorePoints;
    public string txtScoreNext;
    public string txtScoreRecord;

	// Use this for initialization
	void Start () {
        Checking_Language();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Called from a language button: 1 is English, 2 is Portuguese.
    /// </summary>
    public void Select_Language(int languageId)
    {

        PlayerPrefs.SetInt("PP_Language_Selected", languageId);
        Checking_Language();

    }

    void Checking_Language()
    {

        // Language values of 1 or less, including unset, select English.
        if (PlayerPrefs.GetInt("PP_Language_Selected") <= 1)
        {
            txtScoreTitle = "Level Complete";
            txtScoreRecordAnim = "New Record!";
            txtScorePoints = "Points: ";
            txtScoreNext = "Next Level";
            txtScoreRecord = "Record: ";
        }
        else
        {
            txtScoreTitle = "Fase Concluída";
            txtScoreRecordAnim = "Novo Recorde!";
            txtScorePoints = "Pontos: ";
            txtScoreNext = "Próxima Fase";
            txtScoreRecord = "Recorde: ";
        }

    }

}
