using UnityEngine;

public class Constants : MonoBehaviour {


    //save the current score, and vriable telling that the score should start now and that the shot number.
    public static int Current_score;
    public static bool Score_start;
    public static int Ktna_zor_ka_mara;                     //for nightmare level, ignore
    public static int score_t;                              //used in gulli.cs, telling the net score.

    /// <summary>
    /// Default 1500 holds only until LevelControl.Start overwrites it with the level's target.
    /// </summary>
    public static int req_points = 1500;
    public static int level_no;
    public static int shots;                                //done in LevelControl
}
