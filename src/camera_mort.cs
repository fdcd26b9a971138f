/*
 * Runs the death screen. It shows one of three epitaph sprites chosen at random, and provides quit
 * and retry handlers; retry fades out and then loads GameScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camera_mort : MonoBehaviour
{
    public Sprite img1;
    public Sprite img2;
    public Sprite img3;

    private float randomFloat;
    private GameObject Epitaphe;

    // Start is called before the first frame update
    void Start()
    {
        Epitaphe = GameObject.Find("Epitaphe");
        // Float in 0 to 2.9: below 1 gives img1, 1 to 2 gives img2, and 2 to 2.9 gives img3, so
        // img3 covers a slightly smaller share; for example 2.4 picks img3.
        randomFloat = UnityEngine.Random.Range(0.0f, 2.9f);
        
        if(randomFloat < 1)
        {
            Epitaphe.GetComponent<UnityEngine.UI.Image>().sprite = img1;
        }else if(randomFloat < 2)
        {
            Epitaphe.GetComponent<UnityEngine.UI.Image>().sprite = img2;
        }
        else
        {
            Epitaphe.GetComponent<UnityEngine.UI.Image>().sprite = img3;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void quitGame()
    {
        Application.Quit();
    }
    public void retry()
    {
        StartCoroutine("loadGameScene");
    }

    /// <summary>
    /// The "end" trigger starts the fade animation, and the 1.5 s wait lets it play before the
    /// scene change.
    /// </summary>
    IEnumerator loadGameScene()
    {
        GameObject.Find("FadeTransitionScene").GetComponent<Animator>().SetTrigger("end");
        yield return new WaitForSeconds(1.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
    }
}
