/*
 * Drives one cooking step. Tapping the plate plays tween "1" and runs plateSteps, a timed sequence
 * that scales objects, fires the sp particles and mg sound, then plays tweens "5", "8" and "30"
 * and makes salt draggable. paperdrage and spondrage play further tweens, and paperdrage also
 * makes paper draggable. next plays np and loads ricemolding one second later, and Escape loads
 * scene index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class rice1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ Application.LoadLevel(1); }
	
	}

	void plate()
	{
		DG.Tweening.DOTween.Play ("1");

		StartCoroutine ("plateSteps");

		// Disabling the button stops a second tap from replaying tween "1" and starting another
		// copy of plateSteps.
		GameObject.Find ("plate").GetComponent<tk2dButton>().enabled = false;
	}

	/// <summary>
	/// The waits add up from the tap: r starts shrinking at 1s, rl starts growing at 1.5s, the
	/// particles and sound start at 3.8s, and the later tweens start at 6s.
	/// </summary>
	IEnumerator plateSteps () {
		
		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("r").transform.DOScale (new Vector3 (0,0,0), 3);
		yield return new WaitForSeconds (.5f);
		GameObject.Find ("rl").transform.DOScale (new Vector3 (1, 1, 1), 1.8f);
		yield return new WaitForSeconds (2.3f);
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();
		// A zero duration snaps the plate straight to zero rotation.
		GameObject.Find ("plate").transform.DORotate (new Vector3 (0, 0, 0),0,RotateMode.Fast);
		yield return new WaitForSeconds (2.2f);

		DG.Tweening.DOTween.Play ("5");

		yield return new WaitForSeconds (0f);

		DG.Tweening.DOTween.Play ("8");

		GameObject.Find ("salt").AddComponent<Drag>();

		DG.Tweening.DOTween.Play ("30");

		GameObject.Find ("rf").transform.DOScale (new Vector3 (1,1,1), 1);
	}

	public void paperdrage()
	{
		DG.Tweening.DOTween.Play ("31");
		GameObject.Find ("paper").AddComponent<Drag> ();
		DG.Tweening.DOTween.Play ("10");
	}

	public void spondrage()
	{
		DG.Tweening.DOTween.Play ("12");
	}
		

	void next()

	{ StartCoroutine("wait"); }

	IEnumerator wait()

	{ GameObject.Find("np").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("ricemolding"); }



}
