using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// End trigger: the player touching it fades out and loads the END scene.
/// </summary>
public class theEND : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            StartCoroutine("loadEndScene");
        }
    }
    IEnumerator loadEndScene()
    {
        // 0.5 s delay, then a 1.5 s fade, so the scene loads 2 s after contact; re-entering starts
        // another load.
        yield return new WaitForSeconds(.5f);
        GameObject.Find("FadeTransitionScene").GetComponent<Animator>().SetTrigger("end");
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("END");
    }
}
