/*
 * When an object tagged gulli collides, launches the referenced gulli along this object's up and
 * right axes, scaled by t1 and t2.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

    public GameObject gulli;
    public int t1;
    public int t2;

    void OnCollisionEnter(Collision other)
    {

        if(other.gameObject.tag == "gulli")
        { 
            // The rotation is set to a fixed 90 degrees on Z before the two forces are added.
            gulli.transform.eulerAngles = new Vector3(0,0,90);
            gulli.GetComponent<Rigidbody>().AddForce(transform.up * t1);
            gulli.GetComponent<Rigidbody>().AddForce(transform.right * t2);

        }
    }
}
