using UnityEngine;

/// <summary>
/// Child trigger area; it reports player presence to the main_captifs on its parent.
/// </summary>
public class captifs_areaCollider : MonoBehaviour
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

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "player")
        {
            papa.GetComponent<main_captifs>().playerOnTrigger = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "player")
        {
            papa.GetComponent<main_captifs>().playerOnTrigger = false;
        }
    }
}
