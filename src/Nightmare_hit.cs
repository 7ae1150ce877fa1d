/*
 * When a gulli-tagged object collides, adds 250 to the static Ktna_zor_ka_mara counter. It then
 * pushes the referenced gulli along this object's up, right and forward axes, scaled by the three
 * thrust values.
 */
using UnityEngine;

public class Nightmare_hit : MonoBehaviour {

    public GameObject gulli;
    public int thurst1;
    public int thurst2;
    public int thurst3;



    void OnCollisionEnter(Collision other)
    {

        if(other.gameObject.tag == "gulli")
        {
            print("Gulli lagi");
            Constants.Ktna_zor_ka_mara += 250;
            gulli.GetComponent<Rigidbody>().AddForce(transform.up * thurst1);
            gulli.GetComponent<Rigidbody>().AddForce(transform.right * thurst2);
            gulli.GetComponent<Rigidbody>().AddForce(transform.forward * thurst3);

        }
    }
}
