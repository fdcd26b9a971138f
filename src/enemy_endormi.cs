/*
 * A sleeping enemy. While a "player" inside its trigger is not crouching, it plays its spotted
 * sound, runs the wake-up animation and kills the player; a crouching player passes.
 */
using UnityEngine;

public class enemy_endormi : MonoBehaviour
{
    public GameObject enemyToSpawn;
    Animator anim;
    public AudioSource spotted;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "player" && !collision.gameObject.GetComponent<deplacement_player>().isCrouching)
        {
            // This runs on every physics step while the player stays inside, so the isPlaying
            // check keeps the sound from restarting each step.
            if(spotted.isPlaying == false)
            {
                spotted.Play();
            }
            anim.Play("wakeUp");
            collision.gameObject.GetComponent<MainPlayer>().isAlive = false;
        }
    }
}
