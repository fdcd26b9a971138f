/*
 * Toggles a pause menu with Escape, but only when main_technologie on the same object reports that
 * neither choosing nor techno mode is active, so Escape in those modes exits them instead. Pausing
 * sets Time.timeScale to 0, shows Menu_Pause and hides TransitionMort, and resuming reverses all
 * three.
 */
using UnityEngine;

public class main_script : MonoBehaviour
{

    [SerializeField]
    private bool inPause;
    private GameObject menuPause;
    private GameObject transitionMort;
    private bool isDead;

    public AudioSource musique;

    // Start is called before the first frame update
    void Start()
    {
        isDead = false;
        inPause = false;
        menuPause = GameObject.Find("Menu_Pause");
        transitionMort = GameObject.Find("TransitionMort");
        // Cached before hiding because GameObject.Find does not return inactive objects.
        menuPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.IsInputEnabled)
        {
            // Needs a main_technologie component on this same GameObject.
            if ((Input.GetKeyDown(KeyCode.Escape)) && GetComponent<main_technologie>().inChoosingMecanism == false && GetComponent<main_technologie>().inTechno == false)
            {
                toogleMenuPause();
            }
        }
    }
    public void spawnNewPlayer(){

    }
    public void toogleMenuPause()
    {
        if (inPause == false)
        {
            inPause = true;
            // A time scale of 0 freezes physics and WaitForSeconds-based coroutines until it is
            // set back to 1.
            Time.timeScale = 0;
            menuPause.SetActive(true);
            transitionMort.SetActive(false);
        }
        else if (inPause == true)
        {
            inPause = false;
            Time.timeScale = 1;
            menuPause.SetActive(false);
            transitionMort.SetActive(true);
        }
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
