/*
 * Plays a break sound and animation when it touches the player or an enemy. It kills the player if
 * the crate is moving vertically at contact. On touching the ground it drops gravity and disables
 * its box collider.
 */
using UnityEngine;

public class caisse_break : MonoBehaviour
{
    public AudioSource breakSound;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "player" || collision.gameObject.tag == "enemy")
        {
            breakSound.Play();
            GetComponent<Animator>().SetBool("isBreak", true);
        }

        // A non-zero vertical velocity means the crate is falling or being moved, so a player
        // walking into a resting crate only breaks it.
        if(collision.gameObject.tag == "player" && GetComponent<Rigidbody2D>().velocity.y != 0)
        {
            
            collision.gameObject.GetComponent<MainPlayer>().isAlive = false;
        }else if(collision.gameObject.tag == "ground")
        {
            GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
