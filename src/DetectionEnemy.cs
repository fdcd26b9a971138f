/*
 * Works as a trigger zone under an enemy. A "player" entering it plays an alert once, unless the
 * alert is already playing. While a living player stays inside, it marks the player spotted and
 * gives the player object to the parent's MainEnemy as enemyInView and enemyToChase.
 */
using UnityEngine;

public class DetectionEnemy : MonoBehaviour
{
    GameObject papa;
    public AudioSource alertSpotted;

    // Start is called before the first frame update
    void Start()
    {
        // papa must be the parent object that carries MainEnemy, since every stay and exit
        // callback writes to it.
        papa = gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player" && alertSpotted.isPlaying == false)
        {
            alertSpotted.Play();
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        
        if(collision.gameObject.tag == "player" && collision.gameObject.GetComponent<MainPlayer>().isAlive)
        {
            collision.gameObject.GetComponent<MainPlayer>().isSpotted = true;
            papa.GetComponent<MainEnemy>().enemyInView = true;
            papa.GetComponent<MainEnemy>().enemyToChase = collision.gameObject;
        }else if (collision.gameObject.tag == "player" && !collision.gameObject.GetComponent<MainPlayer>().isAlive)
        {
            // A dead player inside the zone stops counting as seen, so the parent can wind its
            // chase down.
            papa.GetComponent<MainEnemy>().enemyInView = false;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            collision.gameObject.GetComponent<MainPlayer>().isSpotted = false;
            papa.GetComponent<MainEnemy>().enemyInView = false;
        }
    }
}
