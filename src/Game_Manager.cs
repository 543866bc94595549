/*
 * Keeps one manager object across scenes. It counts scene loads to alternate between an
 * interstitial ad and the full-version panel, and it shows the ad banner only on scene 0. Later
 * copies created when a scene with this object reloads destroy themselves in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_Manager : MonoBehaviour {

    public int maxReloaded;
    private int reloadScene_Counter;

    public GameObject fullVersionHud;
    private AdManager_Script adScript;

    public GameObject introCanvas;
    public static int introCount;


    public static Game_Manager Instance { get; private set; }


    // Use this for initialization

    private void Awake()
    {
        // introCount is static, so the intro canvas shows once a run, not again on each scene reload.
        if(introCount == 0)
        {

            introCanvas.SetActive(true);
            introCount++;
            

        }

        adScript = GetComponent<AdManager_Script>();
        print("Awake Singleton");
        if (Instance == null)
        {

            Instance = this;
            // The first instance survives scene loads, so reloadScene_Counter keeps counting
            // across levels.
            DontDestroyOnLoad(gameObject);
            Checking_Banner_Show();

        }
        else
        {

            Destroy(gameObject);
            Checking_Banner_Show();

        }

    }

    public void SceneReloaded()
    {

        print("Cena Recarregada");
        reloadScene_Counter++;

        // With maxReloaded 3, loads 1 and 2 do nothing and load 3 shows an interstitial, or the
        // full-version panel when there is no network. Load 4 shows the panel and resets the
        // counter, so the cycle repeats every four loads.
        if (reloadScene_Counter == maxReloaded)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {

                adScript.Show_Inter();

            }
            else
            {

                Full_Version_Ads();
                print("Sem Internet");

            }


        }
        else if (reloadScene_Counter > maxReloaded)
        {

            Full_Version_Ads();
            reloadScene_Counter = 0;
            print("Alternando Ads");

        }

    }

    public void Checking_Banner_Show()
    {
        // The banner appears only in build index 0 and is hidden in every other scene.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {

            adScript.Show_Banner();
            print("Banner Ativado");

        }
        else
        {

            adScript.Hide_Banner();
            print("Banner Desativado");

        }

    }

    public void Full_Version_Ads()
    {

        fullVersionHud.SetActive(true);
        print("Ativando Hud");

    }

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
