/*
 * Runs one gameplay level: Start places the player and activates the enemy group for
 * mainmenu.currentlevel, applies the saved audio setting and hides ads. Update polls the iswin and
 * isLevelFail flags, which the code sets nowhere, and then opens the matching result panel. Each
 * result or pause panel schedules an ad method 0.25 s later that shows interstitial, banner and
 * native ads and freezes time with Time.timeScale = 0. Later, resume, restart and nextlevel
 * unfreeze time or load another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameController : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// main_menu is indexed by role: 0 is the win panel, 1 the fail panel, 2 the pause panel.
    /// </summary>
    public GameObject[] playerPosition, enemies, main_menu;

    public static int total_;


    public bool iswin, isLevelFail;

    public static gameController instance;


    public Slider healthslider;

    public GameObject headimage;
    public AudioSource audio;

    public AudioClip clip, clip1;

    public Text score;

    public static int maakiAnkh;
    // Use this for initialization
    void Start()
    {


        maakiAnkh = mainmenu.totalEnemy_;
        instance = this;
        // Restores normal speed, because the result and pause ad methods leave timeScale at 0.
        Time.timeScale = 1;
        audio.PlayOneShot(clip1, 0.5f);

        // Levels are 1-based, so level 3 uses playerPosition[2]; the same offset applies to
        // enemies below.
        player.transform.position = playerPosition[mainmenu.currentlevel - 1].transform.position;
      
        total_ = mainmenu.totalEnemy_;
      

        // Only levels 1 to 15 activate an enemy group; any other level activates none.
        if (mainmenu.currentlevel == 1)
        {
            enemies[0].SetActive(true);
        }if (mainmenu.currentlevel == 2)
        {
            enemies[1].SetActive(true);

        }if (mainmenu.currentlevel == 3)
        {
            enemies[2].SetActive(true);

        }if (mainmenu.currentlevel ==4)
        {
            enemies[3].SetActive(true);

        }if (mainmenu.currentlevel == 5)
        {
            enemies[4].SetActive(true);

        }
        if (mainmenu.currentlevel == 6)
        {
            enemies[5].SetActive(true);

        }
        if (mainmenu.currentlevel == 7)
        {
            enemies[6].SetActive(true);

        }
        if (mainmenu.currentlevel == 8)
        {
            enemies[7].SetActive(true);

        }
        if (mainmenu.currentlevel == 9)
        {
            enemies[8].SetActive(true);

        }
        if (mainmenu.currentlevel == 10)
        {
            enemies[9].SetActive(true);

        }
        if (mainmenu.currentlevel == 11)
        {
            enemies[10].SetActive(true);

        }
        if (mainmenu.currentlevel == 12)
        {
            enemies[11].SetActive(true);

        }
        if (mainmenu.currentlevel == 13)
        {
            enemies[12].SetActive(true);

        }
        if (mainmenu.currentlevel == 14)
        {
            enemies[13].SetActive(true);

        }
        if (mainmenu.currentlevel == 15)
        {
            enemies[14].SetActive(true);

        }


        // "off" is the only value that mutes; a missing key gives an empty string, so audio plays.
        if (PlayerPrefs.GetString("audio1") == "off")
        {
            AudioListener.pause = true;
        }
        else
            AudioListener.pause = false;

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();


    }

    // Update is called once per frame
    void Update()
    {
        if (iswin)
        {
            // The flag is cleared inside win, so the panel and progress save run once per time the
            // flag is set.
            win();
            level_complete();
        }
        if (isLevelFail)
        {
            fail();
        }




        // hitPoints is scaled to the slider's 0–1 range, e.g. 75 gives 0.75.
        healthslider.value = FPSPlayer.instance.hitPoints / 100f;
       
        score.text = WeaponBehavior.count.ToString();

     



        print(PlayerPrefs.GetString("audio1"));

    }



    public void win()
    {
        AudioListener.pause = true;


        for (int i = 0; i < main_menu.Length; i++)
        {
            if (i == 0)
            {

                // Checking activeSelf keeps a second call from scheduling Comp_ad again while the
                // panel is already shown.
                if (main_menu[i].activeSelf == false)
                {
                    main_menu[i].SetActive(true);
                    Invoke("Comp_ad", 0.25f);

                }
            }
            else
            {
                // Every panel except the win panel is hidden, including fail and pause.
                main_menu[i].SetActive(false);
            }

        }
        iswin = false;
    }

    public void fail()
    {
        AudioListener.pause = true;

        for (int i = 0; i < main_menu.Length; i++)
        {
            if (i == 1)
            {
                if (main_menu[i].activeSelf == false)
                {
                    main_menu[i].SetActive(true);
                    // Invoke uses scaled time, so fail_ad fires only while timeScale is non-zero,
                    // then freezes the game itself.
                    Invoke("fail_ad", 0.25f);

                }
            }
            else
            {
                main_menu[i].SetActive(false);
            }

        }
        isLevelFail = false;
    }

    public void pause()
    {
        main_menu[2].SetActive(true);
        Invoke("pausad", 0.25f);
    }
    public void resume()
    {
        // Cancels a pending pausad so a quick resume is not followed by the ad freezing time
        // again.
        CancelInvoke("pausad");
        Time.timeScale = 1;
        main_menu[2].SetActive(false);

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();

    }
    public void restart()
    {

        Time.timeScale = 1;


        // Reloads the current scene, whose Start positions the player and enemies again from
        // mainmenu.currentlevel.
        Application.LoadLevel(Application.loadedLevel);

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();
    }
    public void nextlevel()
    {
        // The flag is stored before loading scene 1.
        PlayerPrefs.SetInt("levelsmenu", 1);
        Application.LoadLevel(1);
        AdsManager.Instance.Nativealargedestroy();
    }
    public void home()
    {
        Application.LoadLevel(0);
    }

    public void headsound()
    {
        audio.PlayOneShot(clip, 1);
    }
    public void level_complete()
    {

        // Desert progress is checked before snow, so when both flags are 1 only "lvl" is updated.
        if (PlayerPrefs.GetInt("desertlevels") == 1)
        {
            // Progress only moves forward: with 2 saved, completing level 3 stores 3, while
            // completing level 1 leaves 2.
            if (mainmenu.currentlevel >= PlayerPrefs.GetInt("lvl"))
            {
                PlayerPrefs.SetInt("lvl", mainmenu.currentlevel);
            }
        }
        else if (PlayerPrefs.GetInt("snowlevels") == 1)
        {
            if (mainmenu.currentlevel >= PlayerPrefs.GetInt("lvlsnow"))
            {

                PlayerPrefs.SetInt("lvlsnow", mainmenu.currentlevel);
            }
        }

    }



   
    
    

    public void Comp_ad()
    {      
        AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
        AdsManager.Instance.ShowBannerAtTopLeft();

        AdsManager.Instance.nativeaddLarge();
        // Freezing time here also stops any further scaled-time Invoke until resume or restart
        // sets timeScale back to 1.
        Time.timeScale = 0;
      
    }
    public void fail_ad()
    {
       
        AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
        AdsManager.Instance.ShowBannerAtTopLeft();
        AdsManager.Instance.nativeaddLarge();
        Time.timeScale = 0;
    }
    public void pausad()
    {

        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        AdsManager.Instance.ShowBannerAtTopLeft();
        AdsManager.Instance.nativeaddLarge();
        Time.timeScale = 0;
    }
}
