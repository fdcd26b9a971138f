/*
 * Opens the scene object named Trappe once. When the player is in this trigger and presses E, it
 * plays that object's Ouverture animation and the openTrappe sound.
 */
using UnityEngine;

public class main_buttonExit : MonoBehaviour
{

    private bool isPlayerOnTrigger;
    /// <summary>
    /// Latches true on first use and is never cleared, so later E presses do nothing.
    /// </summary>
    private bool isOpen;
    public AudioSource openTrappe;

    private void Start()
    {
        isPlayerOnTrigger = false;
        isOpen = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.IsInputEnabled)
        {
            if (Input.GetKeyDown(KeyCode.E) && isPlayerOnTrigger && !isOpen)
            {
                isOpen = true;
                GameObject.Find("Trappe").GetComponent<Animator>().Play("Ouverture");
                openTrappe.Play();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            // Child 1 of the player serves as an interaction prompt, shown while inside and hidden
            // on exit.
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
            isPlayerOnTrigger = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            collision.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
            isPlayerOnTrigger = false;
        }
    }
}
