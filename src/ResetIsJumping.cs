using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a child of the player (its feet); landing on any listed tag lets the parent jump again.
/// </summary>
public class ResetIsJumping : MonoBehaviour
{
    GameObject papa;
    // Start is called before the first frame update
    void Start()
    {
        papa = gameObject.transform.parent.gameObject;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // The list is rebuilt on every collision; adding a tag here adds a surface that resets the
        // jump.
        List<string> listMeca = new List<string>();
        listMeca.Add("ground");
        listMeca.Add("meca_ascenseur");
        listMeca.Add("tapis");

        if (listMeca.Contains(collision.gameObject.tag))
        {
            papa.GetComponent<deplacement_player>().isJumping = false;
        }
    }
}
