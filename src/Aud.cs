/*
 * Waits two seconds after start, plays the applause clip on this object's Animation, then
 * cross-fades to idle two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Aud : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    StartCoroutine(makehimplay());
	}

	void Update () {
	
	}

    IEnumerator makehimplay()
    {

        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Animation>().Play("applause");
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Animation>().CrossFade("idle");
    }
}
