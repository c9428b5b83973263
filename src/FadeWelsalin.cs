using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image to black, then shows the arrest animation and fades back.
/// </summary>
public class FadeWelsalin : MonoBehaviour
{

    public GameObject fader;

    bool canFadeIn;
    bool canFadeOut;

    // Start is called before the first frame update
    void Start()
    {
        fader.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    // a function to call the fadeIn Coroutine
    public void fadeIn()
    {
        fader.SetActive(true);
        print("entered");
        StartCoroutine(fadeInRoutine());
    }


    // a coroutine to fade in anything with a graphic (images, panels, etc)
    IEnumerator fadeInRoutine()
    {

        Color col = fader.GetComponent<Image>().color;
        col.a = 0;
        // MoveTowards lands exactly on 1, so the exact comparison ends the loop; at 0.75 per
        // second the fade takes about 1.33 seconds.
        while (col.a != 1)
        {
            col.a = Mathf.MoveTowards(col.a, 1, .75f * Time.deltaTime);
            fader.GetComponent<Image>().color = col;
            yield return null;
        }
        // canFadeOut stops a second fade-out starting while one is running; it clears once fully
        // transparent.
        if (col.a == 1 && canFadeOut == false)
        {
            canFadeOut = true;
            fadeOut();
        }

    }

    // a function to call the fadeOut Coroutine
    void fadeOut()
    {
        // Depends on CustomGameManager.Instance being set in this scene.
        CustomGameManager.Instance.arrestedAnim.SetActive(true);
        StartCoroutine(fadeOutRoutine());



    }

    // a coroutine to fade out anything with a graphic (images, panels, etc)

    IEnumerator fadeOutRoutine()
    {
        Color col = fader.GetComponent<Image>().color;
        col.a = 1;
        while (col.a != 0)
        {
            col.a = Mathf.MoveTowards(col.a, 0, .75f * Time.deltaTime);
            fader.GetComponent<Image>().color = col;
            yield return null;
        }
        if (col.a == 0)
        {
            fader.SetActive(false);
            canFadeOut = false;
        }
    }
}
