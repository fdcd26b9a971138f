/*
 * Moves an elevator vertically between positionDownY and positionUpY, starting in the down state.
 * activateAscenseur does nothing while a trip is running. Otherwise it plays the start sound and
 * begins goToUp or goToDown based on isUp. Each coroutine steps toward its target, waits 0.02 s
 * and restarts itself until it arrives, then swaps the start sound for the end sound and flips
 * isUp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class main_ascenseur : MonoBehaviour
{
    private bool isUsing; // déterminer si l'ascenseur est utilisé
    /// <summary>
    /// Whole-number target heights, compared exactly with the position on arrival.
    /// </summary>
    [SerializeField] private int positionUpY, positionDownY; // valeur en Y du point A et B qui correspondent à up et down
    private bool isUp; // true seulement si l'ascenseur est up

    public AudioSource audioStart;
    public AudioSource audioEnd;

    // Start is called before the first frame update
    void Start()
    {
        isUp = false;
        isUsing = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void activateAscenseur()
    {
        
        // isUsing stays true from here until the coroutine arrives, so presses during a trip are
        // ignored.
        if(isUsing == false)
        {
            isUsing = true;
            if(audioEnd.isPlaying)
            {
                audioEnd.Stop();
            }
            if(audioStart.isPlaying == false)
            {
                audioStart.Play();
            }

            if (isUp == false)
            {
                StartCoroutine("goToUp");
            }
            else
            {
                StartCoroutine("goToDown");
            }
        }
        
    }

    IEnumerator goToUp()
    {
        if(transform.position != new Vector3(transform.position.x, positionUpY, transform.position.z))
        {
            isUsing = true;
            // Each step moves at most 5 × deltaTime, with steps about 0.02 s apart, so the actual
            // speed depends on frame timing. Assigning a Vector2 sets z to 0; the check above
            // compares against the current z, so it still matches.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, positionUpY), 5 * Time.deltaTime);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("goToUp");
        }
        else
        {
            if(audioStart.isPlaying == true)
            {
                audioStart.Stop();
                // The end sound plays only if the start sound was still playing at arrival.
                audioEnd.Play();
            }
            
            isUsing = false;
            // isUp flips only on arrival, so the next activation goes the other way.
            isUp = true;
        }
    }

    IEnumerator goToDown()
    {
        if (transform.position != new Vector3(transform.position.x, positionDownY, transform.position.z))
        {
            isUsing = true;
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, positionDownY), 5 * Time.deltaTime);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("goToDown");
        }
        else
        {
            if (audioStart.isPlaying == true)
            {
                audioStart.Stop();
                audioEnd.Play();
            }
            isUsing = false;
            // Arrival at the bottom sets isUp false, so the next activation goes up.
            isUp = false;
        }
    }
}
