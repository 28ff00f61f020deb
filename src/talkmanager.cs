/*
 * Plays a scripted scene once an object tagged "Player" enters this trigger. The trigger swaps the
 * player and camera objects, hides des, shows the fade and exposed objects, and starts the
 * manager's talk animation. A coroutine then steps through a timed sequence: the employees appear,
 * the laptop animator starts, the image cycles through three sprites, the manager plays "Sitting
 * Angry", and the fire audio object activates. Finally the win screen shows and the game pauses.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class talkmanager : MonoBehaviour
{
    public GameObject player1,player2, cam1, cam2,imagesprite, youwon, des ,fade ,exposed, emplyee, emplyee1, fireaud;
    public Animator manager;
    public Animator laptop;
    public Sprite[] rend;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
 
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            player1.SetActive(false);
            player2.SetActive(true);
            cam1.SetActive(false);
            cam2.SetActive(true);
            des.SetActive(false);
            fade.SetActive(true);
            exposed.SetActive(true);
            manager.SetBool("Managertalk",true);
            // Each qualifying entry starts its own coroutine, so a second entry would run the
            // sequence again alongside the first.
            StartCoroutine(change());
        }
    }

    /// <summary>
    /// The waits add up to 5+3+2+2+2+2.5+2+3 = 21.5 seconds from trigger to win screen.
    /// </summary>
    IEnumerator change()
    {
        yield return new WaitForSeconds(5f);
        emplyee.SetActive(true);
        yield return new WaitForSeconds(3f);
        emplyee1.SetActive(true);
        yield return new WaitForSeconds(2f);
        laptop.enabled = true;
        manager.SetBool("Managertalk",false);
        yield return new WaitForSeconds(2f);
        // rend needs at least three sprites, and imagesprite must carry a SpriteRenderer.
        imagesprite.GetComponent<SpriteRenderer>().sprite = rend[0];
        yield return new WaitForSeconds(2f);
        imagesprite.GetComponent<SpriteRenderer>().sprite = rend[1];
        yield return new WaitForSeconds(2.5f);
        imagesprite.GetComponent<SpriteRenderer>().sprite = rend[2];
        yield return new WaitForSeconds(2f);
        manager.Play("Sitting Angry");
        fireaud.SetActive(true);
        yield return new WaitForSeconds(3f);
        youwon.SetActive(true);
        // A timeScale of 0 stops scaled time, so any WaitForSeconds elsewhere stalls; nothing here
        // sets it back.
        Time.timeScale = 0;





    }
}
