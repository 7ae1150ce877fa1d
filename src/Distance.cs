using UnityEngine;
using UnityEngine.UI;

public class Distance : MonoBehaviour {
    //This class calculate the distance each second and appends it to Current_score  for score calculation


    public GameObject p1;
    public GameObject p2;
    public GameObject new_p;
    public GameObject orignal_p;
    public GameObject Gulli_itself;
    public float dist=0;
    // Use this for initialization
	void Start () {
        // Same setting rule as the player: 1 uses p2, anything else p1.
        if(PlayerPrefs.GetInt("Env")==1)
        {
            orignal_p.transform.position = p2.transform.position;
        }
        else
        {
            orignal_p.transform.position = p1.transform.position;
        }
	}
	
	// Update is called once per frame
	void Update () {
        Gulli_itself.transform.position = new_p.transform.position;
        dist =  Vector3.Distance(new_p.transform.position, orignal_p.transform.position);
        // Rounds the distance first, then scales: 7.6 units gives 8 × 20 = 160 points.
        Constants.Current_score = (int)Mathf.Round(dist) * 20;
	}
}
