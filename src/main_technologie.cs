/*
 * Handles the phone-controlled mechanisms of the current room, which numeroTableau selects.
 * Pressing A while not hidden plays the phone animation and either enters choosing mode or, if
 * already choosing, activates the highlighted mechanism by its tag and then leaves. In rooms 0 to
 * 2, the first entry shows a tutorial image instead, and the next A press enters choosing. Left
 * and right arrows move the blinking highlight with wraparound, and Escape leaves either mode.
 * main_script reads inChoosingMecanism and inTechno so that its Escape does not pause during these
 * modes.
 */
using UnityEngine;
using UnityEngine.UI;

public class main_technologie : MonoBehaviour
{
    /// <summary>
    /// Room index handled in startControlTechno for values 0 to 3. Any other value selects nothing,
    /// and Start resets it to 0.
    /// </summary>
    public int numeroTableau;

    /// <summary>
    /// One flag per room, of which only indices 0 to 3 are used here.
    /// </summary>
    private bool[] hasViewTuto;

    /// <summary>
    /// True while the arrows cycle and A activates, and false while only the tutorial is showing.
    /// </summary>
    public bool inChoosingMecanism;
    /// <summary>
    /// Set on any A entry, including the tutorial step, and cleared only by quitControlTechno.
    /// </summary>
    public bool inTechno;

    private int numberOfMecanism;
    private int actualMecanism;

    private GameObject[] listOfMecanisme;

    private GameObject player;
    private Animator animPlayer;
    private bool isHide;

    private GameObject menuTuto;
    public Sprite tuto_porte;
    public Sprite tuto_bouton;
    public Sprite tuto_kill;

    public AudioSource bipSwitch;

    // Start is called before the first frame update
    void Start()
    {
        numberOfMecanism = 0;
        actualMecanism = 0;
        inTechno = false;
        inChoosingMecanism = false;
        numeroTableau = 0;
        hasViewTuto = new bool[5];
        player = GameObject.Find("Player");
        animPlayer = player.GetComponent<Animator>();
        isHide = false;
        menuTuto = GameObject.Find("Menu_Tuto");
        menuTuto.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.IsInputEnabled)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                // The hidden state is read fresh from MainPlayer on each A press, and a hidden
                // player cannot use the phone.
                isHide = player.GetComponent<MainPlayer>().isHide;
                if (!isHide)
                {
                    animPlayer.SetBool("isTelephoning", true);
                    animPlayer.Play("Sortir telephone");
                    //1ere verification : On verifie si le joueur est actuellement dans le mode control
                    //Si il est deja dedans, il va donc activer le mécanisme actuellement en control
                    //puis annuler le control
                    //
                    //Si il n'est pas en control, alors il va le passer en control

                    if (inChoosingMecanism == true)
                    {
                        // Dispatch is by tag, and each tag needs its matching component. An
                        // unlisted tag activates nothing but still leaves control.
                        switch (listOfMecanisme[actualMecanism].tag)
                        {
                            case "meca_ascenseur":
                                listOfMecanisme[actualMecanism].GetComponent<main_ascenseur>().activateAscenseur();
                                break;
                            case "meca_porte":
                                listOfMecanisme[actualMecanism].GetComponent<meca_porte>().activatePorte();
                                break;
                            case "meca_kill":
                                listOfMecanisme[actualMecanism].GetComponent<meca_lacheCaisse>().activateLacheCaisse();
                                break;
                        }
                        quitControlTechno();
                    }
                    else
                    {
                        startControlTechno();
                        inTechno = true;
                        // Movement stays off until quitControlTechno turns it back on.
                        player.GetComponent<deplacement_player>().toogleMouvementActive(false);
                    }
                }
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                //Si le joueur est en control ou en techno, peu importe, il va quitter le control
                if (inChoosingMecanism == true || inTechno == true)
                {
                    // Escape leaves without activating anything.
                    quitControlTechno();
                }
            }

            if (inChoosingMecanism == true)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    bipSwitch.Play();
                    // The old selection stops blinking before the index moves and the new one
                    // starts afterwards, so only one mechanism blinks at a time.
                    listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(false);
                    // Wraparound: with 4 mechanisms, left from 0 goes to 3 and right from 3 goes
                    // to 0, and with 1 the index stays at 0.
                    if (actualMecanism == 0)
                    {
                        actualMecanism = numberOfMecanism - 1;
                    }
                    else
                    {
                        actualMecanism--;

                    }
                    listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(true);
                }
                else if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    bipSwitch.Play();
                    listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(false);
                    if (actualMecanism == numberOfMecanism - 1)
                    {
                        actualMecanism = 0;
                    }
                    else
                    {
                        actualMecanism++;
                    }
                    listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(true);
                }
            }
        }

        // Clears isTelephoning only once the put-away animation has fully played, at a normalized
        // time of 1 or more. This check runs every frame, whatever the input.
        if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Ranger telephone"))
        {
            float playbackTime = animPlayer.GetCurrentAnimatorStateInfo(0).normalizedTime;
            if(playbackTime >= 1)
            {
                animPlayer.SetBool("isTelephoning",false);
            }

        }
        
    }
    void quitControlTechno()
    {
        animPlayer.Play("Ranger telephone");
        // Only choosing mode has a highlighted mechanism to stop. During the tutorial step the
        // list may not have been built yet.
        if (inChoosingMecanism)
        {
            listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(false);
        }
        inChoosingMecanism = false;
        inTechno = false;
        menuTuto.SetActive(false);
        player.GetComponent<deplacement_player>().toogleMouvementActive(true);
    }
    public void startControlTechno()
    {
        switch (numeroTableau)
        {
            case 0:
                if (hasViewTuto[0] == true)
                {
                    menuTuto.SetActive(false);
                    inChoosingMecanism = true;
                    // Mechanisms are looked up by name on each entry.
                    listOfMecanisme = new GameObject[] { GameObject.Find("tab1_ascenseur_1") };
                }
                else
                {
                    menuTuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = tuto_bouton;
                    menuTuto.SetActive(true);
                    hasViewTuto[0] = true;
                }
                break;
            case 1:
                if (hasViewTuto[1] == true)
                {
                    menuTuto.SetActive(false);
                    inChoosingMecanism = true;
                    listOfMecanisme = new GameObject[] { GameObject.Find("tab2_lacher_caisse_1") };
                }
                else
                {
                    menuTuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = tuto_kill;
                    menuTuto.SetActive(true);
                    hasViewTuto[1] = true;
                }
                break;
            case 2:
                if (hasViewTuto[2] == true)
                {
                    menuTuto.SetActive(false);
                    inChoosingMecanism = true;
                    listOfMecanisme = new GameObject[] { GameObject.Find("tab3_PorteTechno") };
                }
                else
                {
                    menuTuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = tuto_porte;
                    menuTuto.SetActive(true);
                    hasViewTuto[2] = true;
                }
                break;
            case 3:
                // Room 3 has no tutorial and goes straight to choosing among four mechanisms.
                hasViewTuto[3] = true;
                if (hasViewTuto[3])
                {
                    inChoosingMecanism = true;
                    listOfMecanisme = new GameObject[] { GameObject.Find("tab4_lacher_caisse_1"), GameObject.Find("tab4_lacher_caisse_2"), GameObject.Find("tab4_lacher_caisse_3"), GameObject.Find("tab4_PorteTechno") };
                }
                break;
        }
        if (inChoosingMecanism)
        {
            // The count comes from the list just built, and the selection restarts at its first
            // entry each time.
            numberOfMecanism = listOfMecanisme.Length;
            actualMecanism = 0;
            listOfMecanisme[actualMecanism].GetComponent<clignotemant_mecanism>().toogleClignotement(true);
        }
    }
}
