/*
 * Drives a captive. While the player is in range, key 3 greets it once, and key 1, accepted only
 * after the greeting, makes it answer and destroys it one second later. Separately, while it
 * touches a tapis-tagged collider, each frame sets its velocity to that belt's forceTapis along x
 * if the belt's isWorking is set, or to zero if not. Leaving a belt zeroes its velocity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class main_captifs : MonoBehaviour
{
    public bool playerOnTrigger;
    private bool isFollowingPlayer;
    private bool isFleeing;
    private float distanceAvecJoueur;
    public float minimumDistanceToMove;
    public float vitesseDeplacement;
    private Vector2 positionToGo;
    private bool hasBeenSalued;

    private GameObject player;
    SpriteRenderer rend;
    Animator anim;

    public AudioSource Ok_following;
    public AudioSource Salut;

    public bool isOnTapis;
    public bool isSlidingOnTapis;
    private float vitesseTapis;
    private GameObject tapisRef;

    // Start is called before the first frame update
    void Start()
    {
        isSlidingOnTapis = false;
        isOnTapis = false;
        vitesseTapis = 0;
        playerOnTrigger = false;
        isFollowingPlayer = false;
        isFleeing = false;
        distanceAvecJoueur = 0;
        positionToGo = Vector2.zero;
        player = GameObject.Find("Player");
        rend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerOnTrigger && GameManager.IsInputEnabled)
        {
            // isFleeing blocks a second press from starting another reply and another Destroy
            // during the one-second delay.
            if (Input.GetKeyDown(KeyCode.Alpha1) && hasBeenSalued && !isFleeing)
            {
                StartCoroutine("repondOk");
                isFleeing = true;
                // The 1 s delay leaves time for the reply sound, which starts after 0.5 s.
                Destroy(gameObject, 1);
            }
            if (Input.GetKeyDown(KeyCode.Alpha3) && !hasBeenSalued)
            {
                StartCoroutine("repondSalut");
                hasBeenSalued = true;
            }
        }

        if (isOnTapis)
        {
            // Read every frame, so a belt that the grinder switches off stops the captive on the
            // next frame.
            vitesseTapis = tapisRef.GetComponent<main_tapis>().forceTapis;
            isSlidingOnTapis = tapisRef.GetComponent<main_tapis>().isWorking;
            if (isSlidingOnTapis)
            {
                // Velocity is overwritten each frame, so any vertical speed is dropped while on a
                // belt.
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(vitesseTapis, 0.0f);
            }else{
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f,0.0f);
            }
            
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "tapis")
        {
            // Only the latest belt touched is kept, and leaving any belt clears isOnTapis even if
            // another belt is still touching.
            tapisRef = collision.gameObject;
            isOnTapis = true;
        }

    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "tapis")
        {
            isOnTapis = false;
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        }
    }

    IEnumerator repondOk()
    {
        yield return new WaitForSeconds(0.5f);
        Ok_following.Play();
    }
    IEnumerator repondSalut()
    {
        yield return new WaitForSeconds(0.5f);
        Salut.Play();
    }
}
