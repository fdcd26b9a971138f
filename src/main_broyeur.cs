/*
 * Runs a grinder that, while on, spawns a captive prefab every three seconds, alternating between
 * two child spawn points. A player standing in its trigger toggles it with E. Switching off pauses
 * the Mixer sound and stops four linked conveyor belts; switching on resumes the sound, restarts
 * spawning and starts the belts again. Objects tagged alie that enter the trigger are destroyed
 * with a splash animation, and a player entering from above is marked dead. The Animator's
 * isWorking bool is set from the on/off state every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class main_broyeur : MonoBehaviour
{

    public GameObject captifReference;
    private GameObject spawn1;
    private GameObject spawn2;
    /// <summary>
    /// Set only while a player is inside the trigger, and required for the E toggle.
    /// </summary>
    private bool playerCanDesactivate;
    /// <summary>
    /// True means switched off. Read by Update, by the spawn coroutine after each wait, and by the
    /// animator sync.
    /// </summary>
    private bool isBroyeurDesactivate;
    public GameObject tapisHaut1;
    public GameObject tapisHaut2;
    public GameObject tapisBas1;
    public GameObject tapisBas2;

    private Animator anim;

    public AudioSource Mixer;
    public AudioSource corpMixer;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        playerCanDesactivate = false;
        isBroyeurDesactivate = false;
        // Child order matters: children 0 and 1 are the spawn points, and child 3 holds the splash
        // Animator used in OnTriggerEnter2D.
        spawn1 = transform.GetChild(0).gameObject;
        spawn2 = transform.GetChild(1).gameObject;
        // Started by name so that the string-based StopCoroutine in Update can stop it.
        StartCoroutine("spawnNewCaptif");
        Mixer.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.IsInputEnabled)
        {
            // Both branches need the same E press inside the trigger, and the isBroyeurDesactivate
            // test picks between them, so one press flips the state exactly once.
            if (playerCanDesactivate && (Input.GetKeyDown(KeyCode.E)) && !isBroyeurDesactivate)
            {
                if (Mixer.isPlaying)
                {
                    Mixer.Pause();
                }
                isBroyeurDesactivate = true;
                // Belts are stopped through their flag, which main_tapis reads for its animation
                // and its push, and which captives on a belt read to decide whether to slide.
                tapisHaut1.GetComponent<main_tapis>().isWorking = false;
                tapisHaut2.GetComponent<main_tapis>().isWorking = false;
                tapisBas1.GetComponent<main_tapis>().isWorking = false;
                tapisBas2.GetComponent<main_tapis>().isWorking = false;
            }
            else if (playerCanDesactivate && (Input.GetKeyDown(KeyCode.E)) && isBroyeurDesactivate)
            {
                if (!Mixer.isPlaying)
                {
                    Mixer.Play();
                }
                isBroyeurDesactivate = false;
                // Restarting spawning here is required: the running coroutine stops rescheduling
                // itself once the grinder is off. One still waiting is stopped first, so that only
                // one chain runs.
                StopCoroutine("spawnNewCaptif");
                StartCoroutine("spawnNewCaptif");
                tapisHaut1.GetComponent<main_tapis>().isWorking = true;
                tapisHaut2.GetComponent<main_tapis>().isWorking = true;
                tapisBas1.GetComponent<main_tapis>().isWorking = true;
                tapisBas2.GetComponent<main_tapis>().isWorking = true;
            }
        }

        if (isBroyeurDesactivate)
        {
            anim.SetBool("isWorking", false);
        }
        else
        {
            anim.SetBool("isWorking", true);
        }

    }

    IEnumerator spawnNewCaptif()
    {
        // One cycle waits 3 s and spawns at spawn1, then waits 3 s and spawns at spawn2 turned 180
        // degrees about Y. The net result is one captive every 3 s, alternating sides.
        yield return new WaitForSeconds(3f);
        // Checked after each wait, so a grinder switched off mid-cycle spawns nothing more.
        if (!isBroyeurDesactivate)
        {
            Instantiate(captifReference, spawn1.transform.position, Quaternion.Euler(0, 0, 0));
        }
        yield return new WaitForSeconds(3f);
        // Rescheduling only while active ends the chain when switched off.
        if (!isBroyeurDesactivate)
        {
            Instantiate(captifReference, spawn2.transform.position, Quaternion.Euler(0, 180, 0));
            StartCoroutine("spawnNewCaptif");
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "alie")
        {
            corpMixer.Play();
            // Whatever is tagged alie is removed on contact, and the splash on child 3 plays for
            // it.
            Destroy(collision.gameObject);
            transform.GetChild(3).GetComponent<Animator>().Play("eclabousure_gicle");
        }
        if (collision.gameObject.tag == "player")
        {
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
            playerCanDesactivate = true;
            // Only a player whose pivot is above the grinder's pivot dies. One entering from the
            // side just gets the prompt and the toggle.
            if (collision.gameObject.transform.position.y > gameObject.transform.position.y)
            {
                transform.GetChild(3).GetComponent<Animator>().Play("eclabousure_gicle");
                collision.gameObject.GetComponent<MainPlayer>().isAlive = false;
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
            playerCanDesactivate = false;
        }
    }
}
