/*
 * Rebuilds a lunchbox scene from sprite choices stored on the GameManager singleton and handles
 * tapping the box and the navigation buttons. Start copies six stored sprite ids onto objects
 * found by name; lunchbox reveals the open lid and a character and blocks further box taps; next
 * waits half a second before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lunchboxeat : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        GameObject.Find("box").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.box_g);
        GameObject.Find("op").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.open_g);
        GameObject.Find("clp").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.clip_g);
        GameObject.Find("eye").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.eye_g);
        GameObject.Find("nose").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.nos_g);
        GameObject.Find("mosh").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.mosh_g);
    }


    // Update is called once per frame
    private void Update()
    {
      // GetKeyDown is true only on the frame the key goes down, so holding it goes back one scene.
      if (Input.GetKeyDown(KeyCode.Escape)) {
          // This uses build indices, so it relies on the previous scene sitting directly before
          // this one in the build order.
          Application.LoadLevel(Application.loadedLevel - 1);
      }
    }

    private void lunchbox()
    {
        // A DOScale with zero duration jumps straight to full size instead of animating.
        GameObject.Find("op").transform.DOScale(new Vector3(1f, 1f, 1f), 0.00f);
        GameObject.Find("kity1").transform.DOScale(new Vector3(1f, 1f, 1f), 0.00f);
        // Turning off the box collider stops further taps from reaching the box, so the reveal
        // runs only once.
        GameObject.Find("box").GetComponent<BoxCollider>().enabled = false;
    }

    private void next()
    {
        StartCoroutine("wait");
    }

    private IEnumerator wait()
    {
        yield return new WaitForSeconds(.5f);
        Application.LoadLevel(string.Empty);
    }

    private void homebtn()
    {
        Application.LoadLevel("MainMenu");
    }

    private void replaybtn()
    {
        Application.LoadLevel("MainMenu");
    }

    private void ratebtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.kitty.lunchbox");
    }
}
