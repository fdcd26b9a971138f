using UnityEngine;

/// <summary>
/// Captive door: E inside the trigger plays the open animation and frees a captive at the door,
/// once; later presses do nothing.
/// </summary>
public class porte_captifs : MonoBehaviour
{
    private Animator anim;

    private bool isPlayerOnTrigger;
    private bool isOpen;

    public GameObject captifReference;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        isPlayerOnTrigger = false;
        isOpen = false;
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKeyDown(KeyCode.E)) && isPlayerOnTrigger && !isOpen && GameManager.IsInputEnabled)
        {
            isOpen = true;
            anim.Play("ouvert");
            // Z is forced to 0 to keep the captive on the 2D gameplay plane.
            Instantiate(captifReference, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.Euler(0, 0, 0));
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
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
