/*
 * Sits between two camera screens. It records from which side the "player" entered, and on exit
 * moves the camera only if the player came out on the other side. Screens are 18 units apart on x,
 * and main_technologie.numeroTableau is kept equal to the screen index. Example with numeroTableau
 * 1: the player enters from the left and leaves on the right, so the camera goes to x 36 and the
 * index becomes 2. Going back the other way puts the camera at x 18 and the index at 1.
 */
using UnityEngine;

public class SwitchTableau : MonoBehaviour
{
    public int numeroTableau;
    GameObject cam;
    /// <summary>
    /// enterRight and enterLeft hold the side of the last entry; only one is set per entry, and
    /// both are cleared on exit.
    /// </summary>
    [SerializeField]
    bool enterRight, enterLeft;

    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.Find("Main Camera");
        enterLeft = false;
        enterRight = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "player")
        {
            
            // main tableau activation
            if(numeroTableau == 4)
            {
                // Entering the trigger numbered 4 moves the camera at once, with no side check, to
                // a lower screen with index 5.
                cam.transform.position = new Vector3(72, -8.1f, -10);
                cam.GetComponent<main_technologie>().numeroTableau = 5;
            }

            // target definition
            if (transform.position.x > collision.transform.position.x)
            {
                // A trigger to the right of the player means the player came in from the left.
                enterLeft = true;
            }
            else
            {
                enterRight = true;
            }

        }   
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "player")
        {
            // The player left on the left after entering from the right, so it went backward: case
            // N puts the camera at x 18×N with index N.
            if (transform.position.x > collision.transform.position.x && enterRight)
            {
                switch (numeroTableau)
                {
                    case 0:
                        cam.transform.position = new Vector3(0, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 0;
                        break;
                    case 1:
                        cam.transform.position = new Vector3(18, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 1;
                        break;
                    case 2:
                        cam.transform.position = new Vector3(36, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 2;
                        break;
                    case 3:
                        cam.transform.position = new Vector3(54, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 3;
                        break;
                }

            }
            else if(transform.position.x < collision.transform.position.x && enterLeft)
            {
                // The player left on the right after entering from the left, so it went forward:
                // case N puts the camera at x 18×(N+1) with index N+1; values other than 0 to 3
                // change nothing.
                switch (numeroTableau)
                {
                    case 0:
                        cam.transform.position = new Vector3(18, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 1;
                        break;
                    case 1:
                        cam.transform.position = new Vector3(36, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 2;
                        break;
                    case 2:
                        cam.transform.position = new Vector3(54, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 3;
                        break;
                    case 3:
                        cam.transform.position = new Vector3(72, 0, -10);
                        cam.GetComponent<main_technologie>().numeroTableau = 4;
                        break;
                }

            }
            // Clearing both flags makes each crossing decide afresh, so walking in and back out
            // the same side leaves the camera where it was.
            enterRight = false;
            enterLeft = false;
        }
    }
}
