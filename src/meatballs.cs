/*
 * Runs two timed plating sequences driven by DOTween ids and by scene objects found by name, then
 * hands the player drag tasks and moves to the molding scene. Each plate handler plays a tween
 * group, starts its coroutine by string name and disables its button. The second sequence ends by
 * making the salt draggable, and paperdrage continues that chain.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class meatballs : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {

    }


    // Update is called once per frame
    private void Update()
    {
      if (Input.GetKeyDown(KeyCode.Escape)) {
          Application.LoadLevel(Application.loadedLevel - 1);
      }
    }

    private void plate()
    {
      // DOTween.Play with a string plays every tween whose id matches it, so these ids must match
      // the ids set on tweens in the scene.
      DOTween.Play("1");
      // Because the coroutine is started by name, renaming plateSteps breaks this call without a
      // compile error.
      StartCoroutine("plateSteps");
      GameObject.Find("plate").GetComponent<tk2dButton>().enabled=false;
    }
    IEnumerator plateSteps()
    {
      // Timeline from the tap: the onion shrinks from 1s to 4s, onl grows from 1.5s to 3.3s, the
      // plate snaps upright at 3.8s, and groups 5 and 2 play at 6s.
      yield return new WaitForSeconds(1f);
      GameObject.Find("onion").transform.DOScale(new Vector3(0f,0f,0f),3f);
      yield return new WaitForSeconds(0.5f);
      GameObject.Find("onl").transform.DOScale(new Vector3(1f,1f,1f),1.8f);
      yield return new WaitForSeconds(2.3f);
      GameObject.Find("plate").transform.DORotate(new Vector3(0f,0f,0f),0);
      GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
      GameObject.Find("mg").GetComponent<AudioSource>().Play();
      yield return new WaitForSeconds(2.2f);
      DOTween.Play("5");
      yield return new WaitForSeconds(0f);
      DOTween.Play("2");
    }
    private void plate1()
    {
        DOTween.Play("3");
        StartCoroutine("plate1Steps");
        GameObject.Find("plate1").GetComponent<tk2dButton>().enabled=false;
    }
    IEnumerator plate1Steps()
    {
      yield return new WaitForSeconds(1f);
      GameObject.Find("meat").transform.DOScale(new Vector3(0f,0f,0f),3f);
      yield return new WaitForSeconds(0.5f);
      GameObject.Find("mel").transform.DOScale(new Vector3(1f,1f,1f),2f);
      yield return new WaitForSeconds(2.3f);
      GameObject.Find("plate1").transform.DORotate(new Vector3(0f,0f,0f),0);
      GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
      GameObject.Find("mg").GetComponent<AudioSource>().Play();
      yield return new WaitForSeconds(2.2f);
      // Slides plate1 to x = 6 over 0.3 seconds without snapping to whole units.
      GameObject.Find("plate1").transform.DOMoveX(6,0.3f,false);
      yield return new WaitForSeconds(1f);
      DOTween.Play("8");
      GameObject.Find("salt").AddComponent<Drag>();
      DOTween.Play("21");
      GameObject.Find("salf").transform.DOScale(new Vector3(1f,1f,1f),1.5f);
    }
    public void paperdrage()
    {
      DOTween.Play("22");
      GameObject.Find("paper").AddComponent<Drag>();
      DOTween.Play("10");
    }
    public void spondrage()
    {
      DOTween.Play("12");
    }
    private void next()
    {
      StartCoroutine("wait");
    }
    private IEnumerator wait()
    {
      GameObject.Find("np").GetComponent<ParticleSystem>().Play();
      yield return new WaitForSeconds(1f);
      Application.LoadLevel("molding");
    }
}
