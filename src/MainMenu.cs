/*
 * Starts the menu's background audio and a looping eye blink, and holds button handlers that load
 * the selection scene or open external store and policy pages.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Eyess;

    // Use this for initialization
    private void Start()
    {
        GameObject.Find("BGS").GetComponent<AudioSource>().Play();

        StartCoroutine(BlinkEyes());
    }
    /// <summary>
    /// Each pass hides Eyess for half a second and then shows it for half a second, so one blink
    /// cycle lasts one second; the coroutine stops early if this object is destroyed or disabled.
    /// </summary>
    private IEnumerator BlinkEyes()
    {
        for(int i = 0 ;i <1000000; i++)
      {
          yield return new WaitForSeconds(0.5f);
          Eyess.SetActive(false);
          yield return new WaitForSeconds(0.5f);
          Eyess.SetActive(true);
        }
  }


    // Update is called once per frame
    private void Update()
    {
    }

    private void play()
    {
        Application.LoadLevel("selection");
    }


    private void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    private void privicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
}
