using UnityEngine;

/// <summary>
/// Animation and facing only: walking state and sprite flip come from the Rigidbody velocity.
/// </summary>
public class deplacement_captifs : MonoBehaviour
{
    Rigidbody2D rb;
    Animator anim;
    SpriteRenderer rend;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        rend = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(rb.velocity.x != 0)
        {
            anim.SetBool("isMoving", true);
            if(rb.velocity.x < 0)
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
    }
}
