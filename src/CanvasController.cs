using UnityEngine;
using System.Collections;
using UnityEngine.UI;          // Add this line to enable Callback UI
using UnityEngine.SceneManagement;

public class CanvasController : MonoBehaviour
{


    public GameObject Danda;                //drag the danda in Danda attribute
    public GameObject Player;               //drag the player in Player attribute
    public Animator anim_Danda;             //just for internal reference
    public Animator anim_player;            //just for internal reference
    public gulli gulli_s;                   //gulli's script refernce
    public GameObject new_p;                //for in game. dira's assisstant just to detect the distance covered in the paused time 
    public GameObject cam1;                 //follow camera (attached with gulli)
    public GameObject cam2;                 //fixed camera (at the top of danda)
    public GameObject btn_tap_khud;         //ignore
    public GameObject btn_hit1;             //ignore
    public GameObject level_complete;       //ignore
    public GameObject level_failed;         //ignore
    public GameObject Level_paused;         //ignore
    public Animator power_anim;             //ignore
    public GameObject dummy_pos;            //for positioning of a dummy of player
    public GameObject dummy_pos2;           //for positioning of a dummy second level of player
    public GameObject Gulli;                //Actual gulli thrown
    public GameObject player_dummy1;        //first player (level 1)
    public GameObject player_dummy2;        //second player (level 2)
    public Button hit;                      //referecen of the hit callback


    // Use this for initialization
    void Start()
    {
        // These statics survive scene reloads, so a restart must zero them here; pehli false means
        // shots remain.
        Constants.score_t = 0;              //telling the intervals and level son the shots taken.
        Constants.shots = 0;                //just a type of counter
        Constants.Current_score =0;          // current score of the intervale
        LevelControl.pehli  =false;           //informing wheather the game is restarted or not.
    

        anim_Danda = Danda.GetComponent<Animator>();          //just getting the component
        anim_player = Player.GetComponent<Animator>();        //just getting the component

        //checking the current environment for placing the player and other gameObjects releated.
        if (PlayerPrefs.GetInt("Env") == 1)
        {
            Player.transform.position = player_dummy2.transform.position;
            Gulli.transform.position = dummy_pos2.transform.position;
        }
        else
        {
            Player.transform.position = player_dummy1.transform.position;
            Gulli.transform.position = dummy_pos.transform.position;
        }
    }


     //this function is called when the button (hit) is clicked and contains all the code for animations
    public void Gulli_hitted()
    {
        // Counted at hit time so LevelControl.Update sees the limit as soon as the last shot is
        // taken.
        Constants.shots++;
        gulli_s.minuteCount = 0;
        gulli_s.secondsCount = 0;
        anim_Danda.SetBool("Hit", true);
        anim_player.SetBool("player1", true);
        btn_hit1.SetActive(false);
        power_anim.speed = 1;
        power_anim.SetBool("Chal", false);
        // Physics.gravity is global, so this lower value affects every rigidbody, not just the
        // gulli.
        Physics.gravity = new Vector3(0, -4, 0);
        StartCoroutine(wacha());
    }

     //just a time waiting for animation to get stooped
    IEnumerator wacha()
    {

        yield return new WaitForSeconds(0.4f);
        anim_player.SetBool("player1", false);
        anim_Danda.SetBool("Hit", false);

    }

     //if declared wrong as a winner or failure it restart the level
    public void btn_restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

     //It is getting confusing, just the funcion which is called when you tap on the screen at the start of the following funcion of the code
     // in short it is called in every tap. those taps are managed in fun() functions.
    public void btn_tap()
    {
        // Until the shot limit, each tap resets camera, power meter and gulli for the next shot;
        // after it, the tap judges the result.
        btn_tap_khud.SetActive(false);

        if (!LevelControl.pehli)
        {
            hit.interactable = true;
            btn_hit1.SetActive(true);
            power_anim.speed = 1;
            power_anim.SetBool("Chal", false);
            cam1.SetActive(true);
            cam2.SetActive(false);
            // timeScale may still be 0 from btn_pause.
            Time.timeScale = 1;

            //again postioning the gameobjects in the start of the game (tap at init)
            if (PlayerPrefs.GetInt("Env") == 1)
            {
                Gulli.transform.position = dummy_pos2.transform.position;
            }
            else
            {
                Gulli.transform.position = dummy_pos.transform.position;
            }
        }
        else
        {
            fun();
        }
    }

    public void fun()          //this function is called every time player taps and it includes the logic to declare who won and similarly who failed.
    {
        // score_t is the running total; req_points is the target LevelControl sets for this level.
        if (Constants.score_t >= Constants.req_points)
        {
            AdsManager.Instance.ShowInterstitial();        //ads call
            level_complete.SetActive(true);                //banner call
            int current_level = PlayerPrefs.GetInt("Level_no");         //storing current level
            int saved_level = PlayerPrefs.GetInt("level");           //storing the jugaar in which level to play

            PlayerPrefs.SetInt("level", Mathf.Max(saved_level, current_level + 1));         //increasing it


            // Levels 1 to 4 advance in place; after level 5 the setting switches and play restarts
            // at level 1, e.g. Env 1 level 5 becomes Env 2 level 1.
            if (current_level < 5)
            {
                PlayerPrefs.SetInt("Level_no", current_level + 1);
            }
            else
            {
                if (PlayerPrefs.GetInt("Env") == 1)
                {
                    PlayerPrefs.SetInt("Env", 2);
                    PlayerPrefs.SetInt("Level_no", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Env", 1);
                    PlayerPrefs.SetInt("Level_no", 1);
                }
            }

        }
        else
        {
            AdsManager.Instance.ShowInterstitial();
            level_failed.SetActive(true);
        }
    }

    public void btn_Home()        //if you want to go to home.
    {
        // Scene index 1 is home; the game scene is index 2.
        SceneManager.LoadScene(1);
    }


    public void btn_next()       //go to the next level (baad wali)
    {
        SceneManager.LoadScene(2);
    }

    public void btn_pause()    //when the pause button is pressed, it stops the time and comes another panel at canvas
    {
        // timeScale 0 freezes scaled time, which also halts WaitForSeconds coroutines until
        // resume.
        AdsManager.Instance.ShowInterstitial();
        Level_paused.SetActive(true);
        Time.timeScale = 0;
    }

    public void btn_resume()   //when the resume button is pressed, it resumes the time and comes another panel at canvas
    {
        Time.timeScale = 1;
        Level_paused.SetActive(false);
    }


}
