/*
 * Drives the main menu. It shows and hides the main, environment, level and quit panels, and keeps
 * the mute setting in PlayerPrefs. Before loading scene 2 it writes the chosen environment to Env
 * and the level to Level_no, the keys LevelControl reads in its Start. Escape toggles the quit
 * panel, and the quited flag, flipped by delayed coroutines, decides whether the next press opens
 * or closes it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Canvas_Control : MonoBehaviour
{

    public GameObject main_menu;
    public GameObject level_menu;
    public GameObject quit_menu;
    public GameObject env_menu;
    public GameObject btn_sound_off;
    public GameObject btn_sound_on;
    public GameObject env1_levels;
    public GameObject env2_levels;

    /// <summary>
    /// Tracks whether Escape last opened the quit panel; it is changed only by the two coroutines,
    /// 0.4 seconds after the panel is toggled.
    /// </summary>
    public bool quited;

    // Use this for initialization
    void Start()
    {
        AdsManager.Instance.ShowInterstitial();
        // On the first run there is no mute key, so 0 (sound on) is stored and saved. After that,
        // 1 mutes the listener and any other value gives full volume.
        if (PlayerPrefs.HasKey("mute"))
        {
            if (PlayerPrefs.GetInt("mute") == 1)
            {
                AudioListener.volume = 0;
            }
            else
            {
                AudioListener.volume = 1;
            }
        }
        else
        {
            PlayerPrefs.SetInt("mute", 0);
            AudioListener.volume = 1;
            PlayerPrefs.Save();
        }

    }

    // Update is called once per frame
    void Update()
    {

        // GetKey reports the key on every frame it is held, and quited flips only after a 0.4
        // second delay. That delay keeps a single press from toggling the panel straight back.
        if (Input.GetKey(KeyCode.Escape))
        {

            if (!quited)
            {
                quit_menu.SetActive(true);
                StartCoroutine(sbr_quit1());
            }
            else
            {
                quit_menu.SetActive(false);
                StartCoroutine(sbr_quit2());
            }
        }

    }


    /// <summary>
    /// Started after the panel is shown, so an Escape press after 0.4 seconds takes the hide branch
    /// instead.
    /// </summary>
    IEnumerator sbr_quit1()
    {
        yield return new WaitForSeconds(0.4f);
        quited = true;
    }
    IEnumerator sbr_quit2()
    {
        yield return new WaitForSeconds(0.4f);
        quited = false;
    }

    //Creates a transition between the MainMenu and Levelmenu and EnvMenu.
    public void btn_Start()
    {
        env_menu.SetActive(true);
        main_menu.SetActive(false);
    }


    /// <summary>
    /// Opens the level panel without storing any Env value.
    /// </summary>
    public void select_env()
    {
        level_menu.SetActive(true);
    }

    public void btn_quit()
    {
        quit_menu.SetActive(true);
    }

    public void btn_back_from_levelsMenu()
    {
        level_menu.SetActive(false);
    }

    public void btn_back_from_EnvMenu()
    {
        main_menu.SetActive(true);
        env_menu.SetActive(false);

    }

    public void btn_back_from_QuitMenu()
    {
        quit_menu.SetActive(false);
    }

    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickgame&hl=en");
    }

    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }



    //OnClick() function for selectLevels 
    public void level1()
    {
        // LevelControl uses Level_no 1 to 5 to pick the target score and the number of shots.
        // Every level button loads scene index 2.
        PlayerPrefs.SetInt("Level_no", 1);
        SceneManager.LoadScene(2);
    }

    public void level2()
    {
        PlayerPrefs.SetInt("Level_no", 2);
        SceneManager.LoadScene(2);
    }

    public void level3()
    {
        PlayerPrefs.SetInt("Level_no", 3);
        SceneManager.LoadScene(2);
    }

    public void level4()
    {
        PlayerPrefs.SetInt("Level_no", 4);
        SceneManager.LoadScene(2);
    }
    public void level5()
    {
        PlayerPrefs.SetInt("Level_no", 5);
        SceneManager.LoadScene(2);
    }
    /// <summary>
    /// Level6 to level10 store no Level_no, so scene 2 starts with whatever Level_no was saved
    /// last.
    /// </summary>
    public void level6()
    {
        SceneManager.LoadScene(2);
    }

    public void level7()
    {
        SceneManager.LoadScene(2);
    }

    public void level8()
    {
        SceneManager.LoadScene(2);
    }

    public void level9()
    {
        SceneManager.LoadScene(2);
    }

    public void level10()
    {
        SceneManager.LoadScene(2);
    }

    /*Invokes the quit application*/

    public void btn_yes()                   //if yes app com plete close
    {
        Application.Quit();
    }

    public void btn_no()                    //if this btn pressed back to activity
    {
        quit_menu.SetActive(false);
    }

    /// <summary>
    /// The button swap, the stored flag and the listener volume change together, so Start restores
    /// the same state on the next visit. Save writes the preference out at once.
    /// </summary>
    public void SoundOFF()
    {
        btn_sound_off.SetActive(true);
        btn_sound_on.SetActive(false);
        PlayerPrefs.SetInt("mute", 1);
        AudioListener.volume = 0;
        PlayerPrefs.Save();
    }

    public void SoundON()
    {
        btn_sound_on.SetActive(true);
        btn_sound_off.SetActive(false);
        PlayerPrefs.SetInt("mute", 0);
        AudioListener.volume = 1;
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores Env 0. LevelControl activates its Env1 object for any Env value other than 1.
    /// </summary>
    public void Env_1()
    {
        env1_levels.SetActive(true);
        env2_levels.SetActive(false);
        PlayerPrefs.SetInt("Env", 0);
        level_menu.SetActive(true);
    }

    /// <summary>
    /// Stores Env 1, which LevelControl maps to its Env2 object.
    /// </summary>
    public void Env_2()
    {
        env2_levels.SetActive(true);
        env1_levels.SetActive(false);
        PlayerPrefs.SetInt("Env", 1);
        level_menu.SetActive(true);
    }
}
