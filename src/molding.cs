/*
 * Runs a molding scene. Tapping a plate plays a named DOTween tween and disables that plate's
 * button. press1 and mod each take two taps: the first shrinks two objects, and later taps swap
 * which one shows and send a hand off screen. next plays a particle burst and loads "frying" a
 * second later. Tween ids are strings passed to DOTween.Play, so they must match ids set on tweens
 * in the scene. Every object is looked up by name with GameObject.Find on each call, so a renamed
 * object breaks the call that uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class molding : MonoBehaviour {
	/// <summary>
	/// These two tap counts start at 0 and only grow, so every tap from the second on runs the
	/// second branch of press1 or mod again.
	/// </summary>
	int press1Taps, modTaps;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Loads the scene one build index below the current one, so this relies on scene order
			// in the build settings.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	void plate()
	{
		DOTween.Play ("1");
		StartCoroutine ("plateSteps");
		// Disabling the tk2dButton stops further taps on the plate from playing tween "1" again.
		GameObject.Find("plate").GetComponent<tk2dButton> ().enabled = false;
	}
	IEnumerator plateSteps(){
		yield return new WaitForSeconds (1.0f);
	}
	void plate1()
	{
		DOTween.Play ("3");
		StartCoroutine ("plate1Steps");
		GameObject.Find("plate1").GetComponent<tk2dButton> ().enabled = false;
	}
	IEnumerator plate1Steps(){
		yield return new WaitForSeconds (1.0f);
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait(){
		// Particles start before the one-second wait, so they show until the scene change.
		GameObject.Find ("np").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("frying");
	}
	/// <summary>
	/// press1Taps counts the taps. The first shrinks "metl" and "meat" to 0.8; the second and later hide
	/// "meat" and bring "metl" to full size, with the effect once that scale ends.
	/// </summary>
	void press1(){
		Destroy (GameObject.Find ("fp"));
		press1Taps++;
		if (press1Taps == 1) {
			GameObject.Find("metl").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);
			GameObject.Find("meat").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);		
		} 
		else if(press1Taps>=2)
		{
			GameObject.Find("meat").transform.DOScale (new Vector3 (0,0,0),0.5f);
			// playEffects is chained to the end of this 0.5 s scale, so the particles and sound
			// start only once "metl" is back at full size.
			GameObject.Find("metl").transform.DOScale (new Vector3 (1,1,1),0.5f).OnComplete(playEffects);
			GameObject.Find("hand").GetComponent<tk2dButton> ().enabled = false;
			// The hand's button is already disabled; after a 0.5 s delay the hand moves to y = -10
			// over 1 s.
			GameObject.Find("hand").transform.DOMoveY (-10,1f,false).SetDelay (0.5f);
			DOTween.Play ("4");
			DOTween.Play ("8");
		}
	}
	void mod(){
		modTaps++;
		if (modTaps == 1) {
			GameObject.Find("kity").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);
			GameObject.Find("metl").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);		
		} 
		else if(modTaps>=2)
		{
			GameObject.Find("metl").transform.DOScale (new Vector3 (0,0,0),0.5f);
			// This mirrors press1: "kity" returns to full size, playEffects fires when that scale
			// ends, and "hand2" leaves the screen.
			GameObject.Find("kity").transform.DOScale (new Vector3 (1,1,1),0.5f).OnComplete(playEffects);
			GameObject.Find("hand2").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find("hand2").transform.DOMoveY (-10,1f,false).SetDelay (0.5f);
			DOTween.Play ("10");
			DOTween.Play ("13");
		}

	}
	void playEffects()
	{
		// Used as the OnComplete callback of the last scale in press1 and mod; plays the particles
		// on "sp" and the audio on "mg".
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();
	}
	public void modf(){
		// A zero-duration DOScale sets "modf" to scale 1 at once, which makes it visible if it sat
		// at scale 0.
		GameObject.Find ("modf").transform.DOScale (new Vector3 (1,1,1),0f);
	}
	public void pf(){
		GameObject.Find ("fp").transform.DOScale (new Vector3 (1,1,1),0f);
	}
}
