using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainPlayer : MonoBehaviour
{
    /// CONFIG CHARACTER
    // isAlive: si le personnage est actuelement en vie ou non
    public bool isAlive;
    /// <summary>
    /// Guard so the death sequence runs once, on the first frame isAlive reads false.
    /// </summary>
    private bool doOnceDead; // permet d'éxecuter les foncitons uniquement lorsque le player passe à la valeur false de isAlive

    // isHide: détermine si le joueur est caché ou non
    public bool isHide;
    // isSpotted: détermine si il est repéré 
    public bool isSpotted;
    // canBeHide: doit être à true pour que le joueur puisse se cacher
    public bool canBeHide;


    private CapsuleCollider2D col;
    private SpriteRenderer rend;
    private Rigidbody2D rb;
    private Animator anim;


    private GameObject fistonText;

    public AudioSource Follow_me;
    public AudioSource Disfollow_me;
    public AudioSource Salut;
    public AudioSource Dying;
    public AudioSource Cachette;


    // Start is called before the first frame update
    void Start()
    {
        isAlive = true;
        doOnceDead = true;
        isSpotted = false;
        canBeHide = false;
        isHide = false;

        rend = GetComponent<SpriteRenderer>();
        col = GetComponent<CapsuleCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        fistonText = gameObject.transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {

        // Death sequence: animation and sound, input off, then the fade and the switch to the
        // "Mort" scene.
        if(isAlive == false && doOnceDead)
        {
            anim.SetBool("isAlive", false);
            anim.Play("Mort");
            Dying.Play();
            doOnceDead = false;
            GameManager.IsInputEnabled = false;
            StartCoroutine("loadMortScene");
        }

        if (GameManager.IsInputEnabled)
        {
            // set hide
            if (Input.GetKeyDown(KeyCode.E) && (isSpotted == false) && (isHide == false) && (canBeHide == true))
            {
                isHide = true;
                this.gameObject.layer = 8; // layer hide player
                gameObject.transform.GetChild(0).gameObject.layer = 8;
                // Alpha 0.4 makes the sprite translucent as visual feedback while hidden.
                Color textColor = rend.color;
                textColor.a = 0.4f;
                rend.color = textColor;
                // fistonText is child 1; its prompt is hidden while the player is concealed.
                fistonText.GetComponent<MeshRenderer>().enabled = false;

                Cachette.Play();
            }
            // cancel hide
            else if (Input.GetKeyDown(KeyCode.E) && (isHide == true))
            {
                GetComponent<deplacement_player>().enabled = true;
                isHide = false;
                this.gameObject.layer = 0; // layer player

                gameObject.transform.GetChild(0).gameObject.layer = 0;

                Color textColor = rend.color;
                textColor.a = 1f;
                rend.color = textColor;
                fistonText.GetComponent<MeshRenderer>().enabled = true;

                Cachette.Play();
            }

            // Gestion des Sounds des touches de maniement de l'Intelligence Artificielle
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                Follow_me.Play();
            }else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                Disfollow_me.Play();
            }else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                Salut.Play();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "cachette")
        {
            fistonText.GetComponent<MeshRenderer>().enabled = true;
            canBeHide = true;
        }
        if(collision.tag == "EnemyDetection")
        {
            isSpotted = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "cachette")
        {
            fistonText.GetComponent<MeshRenderer>().enabled = false;
            canBeHide = false;
        }
        if (collision.tag == "EnemyDetection")
        {
            isSpotted = false;
        }
    }

    /// <summary>
    /// 1.5 s to show the death animation, then 1.5 s for the fade animation before the scene loads.
    /// </summary>
    IEnumerator loadMortScene()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("FadeTransitionScene").GetComponent<Animator>().SetTrigger("end");
        yield return new WaitForSeconds(1.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Mort");
    }
}
