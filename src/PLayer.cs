/*
 * Hit sets the Animator's hit flag and clears it 0.4 seconds later, so the hit animation plays
 * once.
 */
using UnityEngine;
using System.Collections;

public class PLayer : MonoBehaviour {

    public void Hit()
    {
        gameObject.GetComponent<Animator>().SetBool("hit", true);
        StartCoroutine(clear_hit());
    }

    IEnumerator clear_hit()
    {
        yield return new WaitForSeconds(0.4f);
        gameObject.GetComponent<Animator>().SetBool("hit", false);
    }
}
