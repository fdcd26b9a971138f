/*
 * Turns the enemyInView flag, set by its detection child, into a chase state. While the target is
 * seen, it steers deplacement_enemy toward the target's x at the enemy's own height. Once sight is
 * lost, a five-second coroutine ends the chase unless the target is seen again first. Touching the
 * player kills it, and touching a "caisse" destroys this enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainEnemy : MonoBehaviour
{
    Rigidbody2D rb;
    CapsuleCollider2D col;
    Animator anim;
    public bool enemyInView;
    public bool inChase;
    public GameObject enemyToChase;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        col = GetComponent<CapsuleCollider2D>();
        anim = GetComponent<Animator>();
        enemyToChase = null; // "aucun ennemi à chaser dans ma vision"
    }

    // Update is called once per frame
    void Update()
    {
        if (enemyInView)
        {
            inChase = true;
            // Stopping by name cancels any pending StopChase, so a loss of view shorter than five
            // seconds never ends the chase.
            StopCoroutine("StopChase");
            GetComponent<deplacement_enemy>().PositionToGo = new Vector2(enemyToChase.transform.position.x, transform.position.y);
        }else if(!enemyInView && inChase == true)
        {
            // This branch runs every frame while sight is lost and the chase is on, so a new
            // StopChase starts each frame; the earliest one ends the chase about five seconds
            // after sight was lost.
            StartCoroutine("StopChase");
        }

        if (inChase)
        {
            GetComponent<deplacement_enemy>().inChase = true;
            anim.Play("transitionAttaque");
        }
        else
        {
            GetComponent<deplacement_enemy>().inChase = false;
        }

    }

    IEnumerator StopChase()
    {
        yield return new WaitForSeconds(5);
        inChase = false;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            collision.gameObject.GetComponent<MainPlayer>().isAlive = false;
            inChase = false;
        }
        if (collision.gameObject.tag == "caisse")
        {
            Destroy(gameObject);
        }
    }

    
}
