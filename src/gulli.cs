/*
 * Drives one throw of the stick. A trigger from an object tagged danda launches it and starts a
 * counter that advances once per physics step. A later call to Gulli_lambi_hit stops the counter
 * and picks an upward and a forward force from its value. Touching a collider named Terrain ends
 * the round. The counter is passed through the static Constants.Ktna_zor_ka_mara, which
 * Gulli_lambi_hit reads back, so the push depends on how many fixed steps passed between launch
 * and hit. InAir gates both the hit and the landing, and lg_gya_lock stops one landing from being
 * handled twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class gulli : MonoBehaviour
{
    public GameObject Gulli;
    public GameObject Danda;
    public float thrust;
    public float thrust2;
    public float thrust3;
    public Rigidbody rb;
    public Animator anim_gulli;
    public CapsuleCollider timu_collider;
    /// <summary>
    /// Set by the danda trigger and cleared on landing; while it is false, Gulli_lambi_hit does
    /// nothing and terrain contact is ignored.
    /// </summary>
    public bool InAir;
    public GameObject Camera_Gulli;
    public GameObject camera_orignal;
    public GameObject Player;

    /// <summary>
    /// While true, FixedUpdate calls UpdateTimerUI every physics step; the launch sets it and
    /// Gulli_lambi_hit clears it.
    /// </summary>
    public bool timer;

    public Text timerText;

    public float secondsCount;

    public int minuteCount;

    private int hourCount;
    public GameObject gulli_orig;
    public GameObject tap_btn;
    public Animator power;
    public GameObject new_p;
    public GameObject orignal_p;
    public GameObject Gulli_itself;
    public float dist;
    public Button hit;
    /// <summary>
    /// True from the first terrain contact until lg_gya finishes its 2 second reset, so further
    /// contacts in that window start no second coroutine.
    /// </summary>
    public bool lg_gya_lock;

    private void Awake()
    {
        Application.targetFrameRate = 60;
    }

    private void Start()
    {

        hit.interactable = true;
        // Both references are fetched here and replace whatever was assigned in the Inspector.
        anim_gulli = Gulli.GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "danda") // if collider has been hit
        {
            InAir = true;
            timer = true;
            timu_collider = other.gameObject.GetComponent<CapsuleCollider>(); // "other" is the collider attached to the pole i.e I'm grabbing the // collider attached to pole
            timu_collider.enabled = false; // turning off the collider attached to pole 
            anim_gulli.SetBool("Ghoom", true);
            // The first push uses thrust along the local right axis; wacha turns the pole collider
            // back on 2.4 seconds after this.
            rb.AddForce(transform.right * thrust);
            power.SetBool("Chal", true);
            StartCoroutine(wacha());
        }
    }

    private void OnCollisionEnter(Collision other2)
    {
        // Needs all three: a launched stick, no landing already being handled, and a collider
        // whose name is exactly Terrain.
        if (InAir && !lg_gya_lock && other2.collider.name == "Terrain")
        {
            print("Zameen");
            InAir = false;
            lg_gya_lock = true;
            StartCoroutine(lg_gya());


        }
    }

    public void Gulli_lambi_hit()
    {
        if (InAir)
        {
            timer = false;
            anim_gulli.SetBool("Ghoom", false);
            power.speed = 0;
            // Bands are tested top to bottom and the first match wins, so shared edges go to the
            // earlier band: 20 gives 10 and 5, 41 gives 500 and 400, and 44 gives 300 and 400. A
            // count of 26 gives thrust2 400 upward and thrust3 300 forward. Any count past the
            // last band, such as 49, falls to the else and gets 40 and 30.
            if (Constants.Ktna_zor_ka_mara <= 20)
            {
                thrust2 = 10;
                thrust3 = 5;

            }
            else if (Constants.Ktna_zor_ka_mara >= 20 && Constants.Ktna_zor_ka_mara <= 24)
            {
                thrust2 = 100;
                thrust3 = 50;


            }
            else if (Constants.Ktna_zor_ka_mara >= 25 && Constants.Ktna_zor_ka_mara <= 25)
            {
                thrust2 = 200;
                thrust3 = 300;


            }
            else if (Constants.Ktna_zor_ka_mara >= 26 && Constants.Ktna_zor_ka_mara <= 26)
            {
                thrust2 = 400;
                thrust3 = 300;

            }
            else if (Constants.Ktna_zor_ka_mara >= 27 && Constants.Ktna_zor_ka_mara <= 27)
            {
                thrust2 = 300;
                thrust3 = 500;

            }
            else if (Constants.Ktna_zor_ka_mara >= 28 && Constants.Ktna_zor_ka_mara <= 28)
            {
                thrust2 = 500;
                thrust3 = 400;

            }
            else if (Constants.Ktna_zor_ka_mara >= 29 && Constants.Ktna_zor_ka_mara <= 29)
            {
                thrust2 = 580;
                thrust3 = 650;

            }
            else if (Constants.Ktna_zor_ka_mara >= 30 && Constants.Ktna_zor_ka_mara <= 30)
            {
                thrust2 = 600;
                thrust3 = 700;

            }
            else if (Constants.Ktna_zor_ka_mara >= 31 && Constants.Ktna_zor_ka_mara <= 31)
            {
                thrust2 = 800;
                thrust3 = 600;

            }
            else if (Constants.Ktna_zor_ka_mara >= 32 && Constants.Ktna_zor_ka_mara <= 33)
            {
                thrust2 = 400;
                thrust3 = 700;

            }
            else if (Constants.Ktna_zor_ka_mara >= 34 && Constants.Ktna_zor_ka_mara <= 35)
            {
                thrust2 = 500;
                thrust3 = 600;

            }
            else if (Constants.Ktna_zor_ka_mara >= 36 && Constants.Ktna_zor_ka_mara <= 36)
            {
                thrust2 = 700;
                thrust3 = 800;

            }
            else if (Constants.Ktna_zor_ka_mara >= 37 && Constants.Ktna_zor_ka_mara <= 37)
            {
                thrust2 = 600;
                thrust3 = 900;

            }
            else if (Constants.Ktna_zor_ka_mara >= 38 && Constants.Ktna_zor_ka_mara <= 38)
            {
                thrust2 = 800;
                thrust3 = 500;

            }
            else if (Constants.Ktna_zor_ka_mara >= 39 && Constants.Ktna_zor_ka_mara <= 39)
            {
                thrust2 = 700;
                thrust3 = 500;

            }
            else if (Constants.Ktna_zor_ka_mara >= 40 && Constants.Ktna_zor_ka_mara <= 40)
            {
                thrust2 = 800;
                thrust3 = 700;

            }
            else if (Constants.Ktna_zor_ka_mara >= 41 && Constants.Ktna_zor_ka_mara <= 41)
            {
                thrust2 = 500;
                thrust3 = 400;

            }
            else if (Constants.Ktna_zor_ka_mara >= 41 && Constants.Ktna_zor_ka_mara <= 44)
            {
                thrust2 = 300;
                thrust3 = 400;

            }
            else if (Constants.Ktna_zor_ka_mara >= 44 && Constants.Ktna_zor_ka_mara <= 48)
            {
                thrust2 = 110;
                thrust3 = 170;

            }
            else
            {
                thrust2 = 40;
                thrust3 = 30;

            }

            // Score_start switches on the readout in secret_dstance, and Camera_Gulli replaces
            // camera_orignal until lg_gya swaps them back.
            Constants.Score_start = true;
            Camera_Gulli.SetActive(true);
            camera_orignal.SetActive(false);
            Danda.GetComponent<Animator>().SetBool("Hit2", true);
            Player.GetComponent<Animator>().SetBool("player2", true);
            StartCoroutine(wacha2());
        }
    }

    IEnumerator wacha()
    {
        // Timing from the trigger: the spin animation stops at 0.4 s, the power animator freezes
        // at 0.9 s, and the pole collider returns at 2.4 s.
        yield return new WaitForSeconds(0.4f);
        anim_gulli.SetBool("Ghoom", false);
        yield return new WaitForSeconds(0.5f);
        power.speed = 0;
        yield return new WaitForSeconds(1.5f);
        timu_collider.enabled = true;

        // This sets gravity for the whole physics scene, not only for this Rigidbody.
        Physics.gravity = new Vector3(0, -9.8f, 0);
    }

    IEnumerator wacha2()
    {



        // The button is disabled before the wait, so another tap cannot start a second push; the
        // forces land 0.3 s after the hit.
        hit.interactable = false;
        yield return new WaitForSeconds(0.3f);
        // Each AddForce uses the default ForceMode.Force and is applied once, so the velocity
        // change equals force times one fixed step divided by the body's mass.
        rb.AddForce(transform.up * thrust2);
        rb.AddForce(transform.right * thrust3);
        Player.GetComponent<Animator>().SetBool("player2", false);
        yield return new WaitForSeconds(1.5f);

        Danda.GetComponent<Animator>().SetBool("Hit2", false);



    }

    private void FixedUpdate()
    {
        if (timer)
        {
            UpdateTimerUI();
        }
        // Gulli_itself is snapped to new_p every physics step, and dist holds how far new_p is
        // from orignal_p.
        Gulli_itself.transform.position = new_p.transform.position;
        dist = Vector3.Distance(new_p.transform.position, orignal_p.transform.position);


    }

    public void UpdateTimerUI()
    {
        // secondsCount adds elapsed milliseconds, while minuteCount counts calls, one per physics
        // step while timer is on. With a 0.02 s fixed step and a count starting at 0, a hit 0.5 s
        // after launch leaves 25, which selects 200 and 300.
        secondsCount += Time.deltaTime * 1000;
        minuteCount++;
        Constants.Ktna_zor_ka_mara = minuteCount;
    }

    IEnumerator lg_gya()
    {
        // Started only from OnCollisionEnter with the lock already set. After 2 seconds it resets
        // the hit animations, adds Constants.Current_score to Constants.score_t, shows tap_btn and
        // restores the original camera, and only then releases the lock.
        if (lg_gya_lock)
        {
            hit.interactable = false;
            yield return new WaitForSeconds(2);

            Player.GetComponent<Animator>().SetBool("player2", false);
            Danda.GetComponent<Animator>().SetBool("Hit2", false);
            Constants.score_t += Constants.Current_score;
            tap_btn.SetActive(true);
            Camera_Gulli.SetActive(false);
            camera_orignal.SetActive(true);
            lg_gya_lock = false;

        }
    }
}
