/*
 * Makes a mechanism sprite blink, and for objects tagged "meca_porte" also the wall sprite in
 * murPorteRef. Switching on starts coroutines that alternate alpha every 0.2 s and restart
 * themselves. Switching off stops them by name and resets the colours.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class clignotemant_mecanism : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject murPorteRef;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    public void toogleClignotement(bool active)
    {

        if(active == true)
        {
            if(this.gameObject.tag == "meca_porte")
            {
                StartCoroutine("clignoteMur");
            }
            StartCoroutine("enableClignotement");
        }else
        {
            if (this.gameObject.tag == "meca_porte")
            {
                // Each cycle restarts itself under the same coroutine name, which is what lets
                // stopping by name end the loop.
                StopCoroutine("clignoteMur");
                murPorteRef.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
            }
            StopCoroutine("enableClignotement");
            this.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
        }
        
    }
    IEnumerator enableClignotement()
    {
        
        this.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
        yield return new WaitForSeconds(0.2f);
        this.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0.3f);
        yield return new WaitForSeconds(0.2f);
        // One cycle is 0.4 s: full alpha for 0.2 s, then 0.3 alpha for 0.2 s, then a fresh
        // coroutine repeats it.
        StartCoroutine("enableClignotement");

    }

    IEnumerator clignoteMur()
    {
       
        murPorteRef.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 1);
        yield return new WaitForSeconds(0.2f);
        murPorteRef.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0.3f);
        yield return new WaitForSeconds(0.2f);
        // Same 0.4 s cycle as the sprite's own blink, applied to the wall.
        StartCoroutine("clignoteMur");

    }
}
