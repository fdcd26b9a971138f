using UnityEngine;

public class meca_porte : MonoBehaviour
{

    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only opens; calling again keeps it open.
    /// </summary>
    public void activatePorte()
    {
        anim.SetBool("isOpen", true);
    }
}
