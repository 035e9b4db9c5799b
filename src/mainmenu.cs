/*
 * Runs the level menu: desert and snow store the chosen set in PlayerPrefs and open the levels
 * panel. level(n) loads scene 2 only when n is at most one past that set's saved progress, and it
 * leaves the level number and enemy count in static fields. rwd raises that progress by one.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    public static mainmenu menu;
    public static int currentlevel, totalEnemy_;

    public GameObject network, levels;

    public int[] enemies;

    void Start()
    {
        menu = this;
        // A level's ad leaves the time scale at 0.
        Time.timeScale = 1;
        AudioListener.pause = PlayerPrefs.GetString("audio1") == "off";

        if (PlayerPrefs.GetInt("levelsmenu") == 1)
        {
            // The flag opens the levels panel on one menu load only.
            PlayerPrefs.SetInt("levelsmenu", 0);
            levels.SetActive(true);
        }
    }

    public void desert()
    {
        mode(1);
    }
    public void snow()
    {
        mode(0);
    }
    void mode(int desert)
    {
        PlayerPrefs.SetInt("desertlevels", desert);
        PlayerPrefs.SetInt("snowlevels", 1 - desert);
        levels.SetActive(true);
    }

    string levelKey()
    {
        // Anything but 1, including no choice yet, picks the snow key.
        return PlayerPrefs.GetInt("desertlevels") == 1 ? "lvl" : "lvlsnow";
    }

    public void level(int n)
    {
        // A level opens once the one before it is won.
        if (n <= PlayerPrefs.GetInt(levelKey()) + 1)
        {
            currentlevel = n;
            totalEnemy_ = enemies[n - 1];
            Application.LoadLevel(2);
        }
    }

    public void sound()
    {
        PlayerPrefs.SetString("audio1", PlayerPrefs.GetString("audio1") == "off" ? "on" : "off");
        AudioListener.pause = PlayerPrefs.GetString("audio1") == "off";
    }

    public void rwd()
    {
        PlayerPrefs.SetInt(levelKey(), PlayerPrefs.GetInt(levelKey()) + 1);
    }
}
