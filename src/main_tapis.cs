/*
 * Conveyor belt: while isWorking is set, it pushes a touching player along x with force forceTapis
 * * 50 on each collision-stay call, and it sets its Animator's isWorking bool from the flag every
 * frame.
 */
using UnityEngine;

public class main_tapis : MonoBehaviour
{

    public bool isWorking;
    public float forceTapis;

    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Starts on, and the grinder switches it off and on through this field.
        isWorking = true;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isWorking)
        {
            anim.SetBool("isWorking", false);
        }
        else
        {
            anim.SetBool("isWorking", true);
        }
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "player" && isWorking)
        {
            // The player gets the belt speed as a force scaled by 50, so a forceTapis of 2 gives
            // 100 per call, while captives take forceTapis directly as velocity.
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceTapis * 50, 0));
        }
    }
}
