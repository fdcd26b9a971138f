using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Dropped crate: opens the holder and lets its first child fall under physics.
/// </summary>
public class meca_lacheCaisse : MonoBehaviour
{
    private Animator anim;
    private GameObject fiston;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        fiston = transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void activateLacheCaisse()
    {
        anim.SetBool("isOpen", true);
        // Turning off kinematic lets gravity act on the child; the child must have a Rigidbody2D.
        fiston.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }
}
