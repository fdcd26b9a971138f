/*
 * A cage that opens once: E pressed while the player is in its trigger sets isOpen, and Update
 * then sets the Animator's isOpen bool every frame.
 */
using UnityEngine;

public class main_cage : MonoBehaviour
{
    private Animator anim;

    private bool isOpen;
    private bool playerCanOpen;

    // Start is called before the first frame update
    void Start()
    {
        isOpen = false;
        playerCanOpen = false;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.IsInputEnabled)
        {
            if (playerCanOpen && Input.GetKeyDown(KeyCode.E))
            {
                // Never reset, so the cage stays open for good.
                isOpen = true;
            }
        }

        if (isOpen)
        {
            anim.SetBool("isOpen", true);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Once the cage is open, entering no longer shows the prompt or enables E, though leaving
        // still hides the prompt.
        if (collision.tag == "player" && !isOpen)
        {
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
            playerCanOpen = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
            playerCanOpen = false;
        }
    }
}
