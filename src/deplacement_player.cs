/*
 * Reads keyboard input in Update while GameManager.IsInputEnabled is set, updates the movement
 * flags and the working speed, and applies them in FixedUpdate as horizontal velocity and a jump
 * force. The working speed is the base speed, plus the sprint bonus, minus the crawl penalty, kept
 * by paired additions and subtractions. Animator flags and footstep sounds follow the flags and
 * velocity. isHide is copied from MainPlayer each frame, and ResetIsJumping clears isJumping on
 * landing.
 */
using UnityEngine;

public class deplacement_player : MonoBehaviour
{
    float inputX, inputY;
    public float vitesseDeplacement, vitesseSprint, vitesseRamper, JumpForce;
    /// <summary>
    /// Working copies of the public speeds: they change at runtime and are zeroed by
    /// toogleMouvementActive(false), while the public values stay as the base.
    /// </summary>
    float v_deplacement, v_sprint, v_ramper;
    public bool isJumping, isCrouching, isSprinting, isHide;
    Rigidbody2D rb;
    CapsuleCollider2D CapsuleCollider;
    SpriteRenderer rend;
    Animator anim;
    /// <summary>
    /// fiston is child 0; its local y moves between -1.16 and -0.56 when crouching starts or ends.
    /// </summary>
    GameObject fiston;

    public AudioSource Marche;
    public AudioSource Sprint;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        CapsuleCollider = GetComponent<CapsuleCollider2D>();
        anim = GetComponent<Animator>();
        rend = GetComponent<SpriteRenderer>();
        v_deplacement = vitesseDeplacement;
        v_ramper = vitesseRamper;
        v_sprint = vitesseSprint;
        fiston = gameObject.transform.GetChild(0).gameObject;

    }

    // Update is called once per frame
    void Update()
    {

        // Because the branches are else-if, changing sound takes two frames. For example, when a
        // sprint starts while Marche plays, the first frame pauses Marche and the next frame
        // starts Sprint.
        if(rb.velocity.x != 0)
        {
            if (isSprinting)
            {
                if (Marche.isPlaying)
                {
                    Marche.Pause();
                }
                else if (!Sprint.isPlaying)
                {
                    Sprint.Play();
                }
            }
            else
            {
                if (Sprint.isPlaying)
                {
                    Sprint.Pause();
                }
                else if (!Marche.isPlaying)
                {
                    Marche.Play();
                }
            }
        }
        else
        {
            if (Sprint.isPlaying)
            {
                Sprint.Pause();
            }
            else if (Marche.isPlaying)
            {
                Marche.Pause();
            }
        }


        //ramper
        if (isCrouching)
        {
            anim.SetBool("isCrouching", true);
        }
        else
        {
            anim.SetBool("isCrouching", false);
        }
        // bouger sur les cotés
        if (rb.velocity.x != 0)
        {
            anim.SetBool("isMoving", true);
            if (rb.velocity.x < 0)
            {
                rend.flipX = true;
            }
            else
            {
                rend.flipX = false;
            }
        }
        else
        {
            anim.SetBool("isMoving", false);
        }

        //sprinting
        if (isSprinting)
        {
            anim.SetBool("isSprinting", true);
        }
        else
        {
            anim.SetBool("isSprinting", false);
        }
        // saut
        if (isJumping)
        {
            anim.SetBool("isJumping", true);
        }
        else
        {
            anim.SetBool("isJumping", false);
        }

        // Read before the input block, so the hide checks below and FixedUpdate use this frame's
        // value.
        isHide = GetComponent<MainPlayer>().isHide;

        if (GameManager.IsInputEnabled)
        {
            // GetAxis is smoothed, so inputX moves gradually between -1 and 1; any positive inputY
            // counts as a jump request.
            inputX = Input.GetAxis("Horizontal");
            inputY = Input.GetAxis("Jump");

            // sprint
            if (Input.GetKeyDown(KeyCode.LeftShift) && isCrouching == false && isHide == false)
            {
                isSprinting = true;
                // Sprint adds v_sprint; the matching release or hide subtracts it, so each start
                // needs exactly one end.
                v_deplacement += v_sprint;
            }
            else if (Input.GetKeyUp(KeyCode.LeftShift) && isSprinting == true || isHide == true && isSprinting == true)
            {
                // && binds tighter than ||, so this runs on shift released while sprinting, or on
                // being hidden while sprinting; hiding ends the sprint and removes its bonus.
                isSprinting = false;
                v_deplacement -= v_sprint;
            }


            // ramper
            if ((Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.LeftControl)) && isCrouching == false && isSprinting == false && isHide == false)
            {
                isCrouching = true;
                fiston.transform.localPosition = new Vector3(fiston.transform.localPosition.x, -0.56f, 0);
                // Crouching cannot start during a sprint, and sprinting cannot start while
                // crouched, so at most one adjustment applies at a time. Example: base 5 and
                // ramper 2 give a crawl speed of 3.
                CapsuleCollider.size = new Vector2(CapsuleCollider.size.x, CapsuleCollider.size.y/2);
                v_deplacement -= v_ramper;
            }
            else if ((Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.LeftControl)) && isCrouching == true || isHide == true && isCrouching == true)
            {
                // Same precedence as the sprint release: a key release while crouched, or being
                // hidden while crouched, ends the crouch.
                isCrouching = false;
                fiston.transform.localPosition = new Vector3(fiston.transform.localPosition.x, -1.16f, 0);
                CapsuleCollider.size = new Vector2(CapsuleCollider.size.x, CapsuleCollider.size.y * 2);
                v_deplacement += v_ramper;
                // The capsule regains its full height here, and the body is lifted 0.5 units at
                // the same step.
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, 0);
            }
        }
        


    }

    private void FixedUpdate()
    {
        if (isHide == false)
        {
            // Only x is replaced, so gravity and jump momentum on y are kept; a hidden player is
            // held completely still.
            rb.velocity = new Vector2(inputX * v_deplacement, rb.velocity.y);
        }
        else
        {
            rb.velocity = Vector2.zero;
        }

        // isJumping is set right after the force, so a held jump key adds force once; it stays set
        // until ResetIsJumping sees ground, "meca_ascenseur" or "tapis".
        if (inputY > 0 && isJumping == false && isHide == false)
        {
            anim.Play("DebutSaut");
            rb.AddForce(Vector2.up * JumpForce);
            isJumping = true;
        }
    }

    /// <summary>
    /// Sets the working speeds back to the base values, with an active sprint or crouch still
    /// counted, or to zero; it does not clear the isSprinting or isCrouching flags.
    /// </summary>
    public void toogleMouvementActive(bool active)
    {
        if (active == true)
        {
            // Example: vitesseDeplacement 5 and vitesseSprint 3 during a sprint give 8, and the
            // later shift release subtracts 3 to return to 5.
            v_deplacement = vitesseDeplacement + (isSprinting ? vitesseSprint : 0) - (isCrouching ? vitesseRamper : 0);
            v_sprint = vitesseSprint;
            v_ramper = vitesseRamper;
        }
        else
        {
            // v_sprint and v_ramper are zeroed too, so sprint or crouch changes while frozen add
            // or subtract 0 and v_deplacement stays 0.
            v_deplacement = 0;
            v_sprint = 0;
            v_ramper = 0;
        }
        
    }
}
