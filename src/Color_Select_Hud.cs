/*
 * Lets the player pick a shirt color from a row of buttons and keeps the choice in PlayerPrefs. On
 * start it reapplies the saved color and team label, then unlocks buttons by clearing their
 * sprites. Change_Color treats a null sprite as unlocked. Colors are stored as six hex digits and
 * turned back into an opaque Color when read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Color_Select_Hud : MonoBehaviour {

    public Image roupaSprite;

    private Button buttonClicked;
    private Color corEscolhida;
    public Text teamColorDesc;
    public Color teste;

    public GameObject colorHudHint;
    public Button[] colorButtons;


    // Use this for initialization
    void Start () {
        Checking_Atual_Color();
        Checking_Color_Unlock();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void Checking_Atual_Color()
    {

        if (PlayerPrefs.HasKey("PP_SavedColor"))
            roupaSprite.color = HexToColor(PlayerPrefs.GetString("PP_SavedColor"));
        if(PlayerPrefs.HasKey("PP_TeamDesc"))
            teamColorDesc.text = PlayerPrefs.GetString("PP_TeamDesc");

    }

    void Checking_Color_Unlock()
    {

        // Integer division gives one button per pair of gold medals: 5 medals gives 2, clearing
        // buttons 0 and 1. The bounds check stops a large count from running past the array.
        int value = PlayerPrefs.GetInt("PP_GoldMedal_Count") / 2;
        print("Medalhas de Ouro: " + (value * 2));

        for (int i = 0; i < value; i++)
        {
            if(i < colorButtons.Length)
              colorButtons[i].image.sprite = null;

        }
        
    }

    public void Change_Color(string TeamShirt)
    {

        // Must run from a Button click, because the pressed button is found through the
        // EventSystem selection and its image color is the one saved.
        buttonClicked = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
        corEscolhida = buttonClicked.image.color;
        if(buttonClicked.image.sprite == null)
        {
            teamColorDesc.text = "Team: " + TeamShirt;
            PlayerPrefs.SetString("PP_TeamDesc", teamColorDesc.text);
            SaveColor(corEscolhida);
            Checking_Atual_Color();
        }
        else
        {
            colorHudHint.SetActive(true);
        }
        

    }

    void SaveColor(Color color)
    {

        PlayerPrefs.SetString("PP_SavedColor", ColorToHex(color));

    }

    void GetSavedColor()
    {

        Color color = HexToColor(PlayerPrefs.GetString("PP_SavedColor"));
        print(color);

    }

    /// <summary>
    /// The Color argument converts to Color32, so channels become 0–255 bytes and alpha is dropped;
    /// pure red gives "FF0000".
    /// </summary>
    string ColorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }
    Color HexToColor(string hex)
    {
        // Reads fixed two-character pairs, so a string shorter than six characters makes Substring
        // throw. Alpha is always restored as 255.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255);
    }

}
