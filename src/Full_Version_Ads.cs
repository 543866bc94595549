/*
 * Shows the full-version panel in the saved language and freezes the game while it is open.
 * Close_ADS only restores normal time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Full_Version_Ads : MonoBehaviour {

    public GameObject ptbr;
    public GameObject english;


    private void OnEnable()
    {

        if (PlayerPrefs.GetInt("PP_Language_Selected") <= 1)
        {

            ptbr.SetActive(false);
            english.SetActive(true);

        }
        else
        {

            english.SetActive(false);
            ptbr.SetActive(true);

        }

        // Runs on every enable, so each showing of the panel pauses gameplay again.
        Time.timeScale = 0;

    }

    public void Close_ADS () {

        Time.timeScale = 1;

    }

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

}
