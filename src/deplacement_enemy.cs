/*
 * Moves an enemy along the x axis only. Outside a chase it walks at speed 2 between PointA and
 * PointB, pausing 2 s at each end. When MainEnemy sets inChase, it moves at 3.5 toward the
 * PositionToGo that MainEnemy writes each frame. Facing, the walk sound and the isMoving animator
 * flag follow the target side and mustMoving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deplacement_enemy : MonoBehaviour
{
    Rigidbody2D rb;
    SpriteRenderer rend;
    public bool mustMoving;
    Vector2 mouvement;
    float vitesseDeplacement;


    /// <summary>
    /// The target keeps the enemy's own y, so movement is horizontal only.
    /// </summary>
    public Vector2 PositionToGo;
    Vector2 PositionActual;
    public GameObject PointA, PointB, PointToGo;

    public bool inChase;


    Animator anim;

    public AudioSource walk;
    // Start is called before the first frame update
    void Start()
    {
        mustMoving = true;
        inChase = false;
        // PointA and PointB must be assigned in the inspector; the patrol starts toward PointA.
        PointToGo = PointA;
        rb = GetComponent<Rigidbody2D>();
        rend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        PositionActual = new Vector2(transform.position.x, transform.position.y);

        if (inChase == false)
        {
            vitesseDeplacement = 2; 
            PositionToGo = new Vector2(PointToGo.transform.position.x, transform.position.y);

            // Exact equality works because MoveTowards lands exactly on the target once it is
            // within one step. ChangeWay sets mustMoving false first, so this does not restart it
            // every frame during the 2 s pause.
            if(PositionActual == PositionToGo && mustMoving == true)
            {
                StartCoroutine("ChangeWay");
               
            }
        }
        else
        {
            vitesseDeplacement = 3.5f;
        }

        if (mustMoving == true)
        {
            // At speed 2 and about 60 frames per second, each step is about 0.033 units.
            transform.position = Vector2.MoveTowards(transform.position, PositionToGo, vitesseDeplacement * Time.deltaTime);
        }

        if(PositionActual.x < PositionToGo.x)
        {
            // Rotating 180 degrees on y faces the enemy right when the target is to its right;
            // equal x changes neither rotation, so the last facing is kept.
            transform.GetChild(0).transform.rotation = Quaternion.Euler(0, 180, 0);
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else if (PositionActual.x > PositionToGo.x)
        {
            transform.GetChild(0).transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        if (this.mustMoving == true)
        {
            if(walk.isPlaying == false)
            {
                walk.Play();
            }
            anim.SetBool("isMoving", true);
        }
        else
        {
            if(walk.isPlaying)
            {
                // Pausing rather than stopping lets the walk sound resume where it left off.
                walk.Pause();
            }
            anim.SetBool("isMoving", false);
        }
    }

    IEnumerator ChangeWay()
    {
        // mustMoving false halts movement, the walk sound and the walking animation for the 2 s
        // wait.
        mustMoving = false;
        yield return new WaitForSeconds(2);
        if(PointToGo == PointA)
        {
            PointToGo = PointB;
        }
        else
        {
            PointToGo = PointA;
        }
        mustMoving = true;
    }
}
