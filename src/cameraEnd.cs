using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameraEnd : MonoBehaviour
{
    GameObject transitionPanel;
    // Start is called before the first frame update
    void Start()
    {
        // The death-transition panel is hidden after 1.5 s, once its fade is over, so it stops
        // covering the buttons.
        transitionPanel = GameObject.Find("TransitionMort");
        StartCoroutine("disableTransitionPanel");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator disableTransitionPanel()
    {
        yield return new WaitForSeconds(1.5f);
        transitionPanel.SetActive(false);
    }

    public void quitterLeJeu()
    {
        Application.Quit();
    }
}
