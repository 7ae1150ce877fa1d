/*
 * Sets up a level from PlayerPrefs. It activates the environment object chosen by Env and the
 * level object chosen by Level_no, then publishes the level's target score to Constants.req_points
 * and resets the shot count. Each frame it raises the static pehli flag once the shots taken reach
 * the level's chances.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {
    

 public static bool pehli;
 public int Sore_required;
 public int chances;
 public GameObject level1;
 public GameObject level2;
 public GameObject level3;
 public GameObject level4;
 public GameObject level5;
 public GameObject Env1;
 public GameObject Env2;
    
    	// Use this for initialization
	void Start () {
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("Env") == 1)
        {
            Env2.SetActive(true);
            Env1.SetActive(false);
        }
        else
        {
              Env1.SetActive(true);
              Env2.SetActive(false);
        }

	    // For example, Level_no 3 gives 2000 points in 5 chances. For a Level_no outside 1 to 5,
	    // no level object is activated and Sore_required and chances keep the values they already
	    // had.
	    if(PlayerPrefs.GetInt("Level_no")==1)
        {
            level1.SetActive(true);
            Sore_required = 1000;
            chances = 3;
        }
        if (PlayerPrefs.GetInt("Level_no") == 2)
        {
            level2.SetActive(true);
            Sore_required = 1500;
            chances = 3;
        }
        if (PlayerPrefs.GetInt("Level_no") == 3)
        {
            level3.SetActive(true);
            Sore_required = 2000;
            chances = 5;
        }
        if (PlayerPrefs.GetInt("Level_no") == 4)
        {
            level4.SetActive(true);
            Sore_required = 3000;
            chances = 5;
        }
        if (PlayerPrefs.GetInt("Level_no") == 5)
        {
            // Level 5 needs 6000 points only when Env is 2, and 3500 otherwise.
            if (PlayerPrefs.GetInt("Env") == 2)
            {
                level5.SetActive(true);
                Sore_required = 6000;
                chances = 5;
            }
            else
            {
                level5.SetActive(true);
                Sore_required = 3500;
                chances = 5;
            }
        }
     
        Constants.shots = 0;
        Constants.req_points = Sore_required;
	}
	
	// Update is called once per frame
	void Update () {
        // Nothing here sets pehli back to false; CanvasController.Start is what resets it.
        if(Constants.shots>=chances)
        {
           pehli = true;
        }
	}


    
}
