/*
 * Each frame after Constants.Score_start is set, shows Constants.Ktna_zor_ka_mara as text in t.
 */
using UnityEngine.UI;
using UnityEngine;
public class secret_dstance : MonoBehaviour
{
    public gulli g;
    public Text t;
    // Update is called once per frame
    void Update()
    {
       
             if(Constants.Score_start)
            {
                t.text = Constants.Ktna_zor_ka_mara.ToString();
		    }
        }
    }
