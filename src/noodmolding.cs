/*
 * Runs the noodle molding scene with the same steps as molding. Plate taps play tweens "1" and "3"
 * and disable their buttons. press1 and mod each take two taps, swap which object shows and send a
 * hand off screen while playing tweens "10" and "13". next loads "nooddecoration" after a
 * one-second particle burst. The final scales here have no OnComplete callback, so no particles or
 * sound follow them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class noodmolding : MonoBehaviour {
	int press1Taps, modTaps;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	void plate()
	{
		DOTween.Play ("1");
		StartCoroutine ("plateSteps");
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
		GameObject.Find ("np").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("nooddecoration");
	}
	void press1(){
		// The "hd" object, which hdf scales up, is destroyed by the first tap.
		Destroy (GameObject.Find ("hd"));
		press1Taps++;
		// The first tap shrinks "nkity" and "noodi" to 0.8 over 0.5 s; later taps hide "noodi" and
		// bring "nkity" back to full size.
		if (press1Taps == 1) {
			GameObject.Find("nkity").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);
			GameObject.Find("noodi").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);		
		} 
		else if(press1Taps>=2)
		{
			GameObject.Find("noodi").transform.DOScale (new Vector3 (0,0,0),0.5f);
			GameObject.Find("nkity").transform.DOScale (new Vector3 (1,1,1),0.5f);
			GameObject.Find("hand").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find("hand").transform.DOMoveY (-10,1f,false).SetDelay (0.5f);
			// Here press1 and mod both play "10" and "13", where molding's press1 plays "4" and
			// "8".
			DOTween.Play ("10");
			DOTween.Play ("13");
		}
	}
	/// <summary>
	/// Same two-tap steps with "kity" and "metl", driven by its own counter modTaps.
	/// </summary>
	void mod(){
		modTaps++;
		if (modTaps == 1) {
			GameObject.Find("kity").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);
			GameObject.Find("metl").transform.DOScale (new Vector3 (0.8f,0.8f,0.8f),0.5f);		
		} 
		else if(modTaps>=2)
		{
			GameObject.Find("metl").transform.DOScale (new Vector3 (0,0,0),0.5f);
			GameObject.Find("kity").transform.DOScale (new Vector3 (1,1,1),0.5f);
			GameObject.Find("hand2").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find("hand2").transform.DOMoveY (-10,1f,false).SetDelay (0.5f);
			DOTween.Play ("10");
			DOTween.Play ("13");
		}
	}
	public void pa1(){
		// A zero-duration scale shows "nf" at full size at once.
		GameObject.Find ("nf").transform.DOScale (new Vector3 (1,1,1),0f);
	}
	public void hdf(){
		GameObject.Find ("hd").transform.DOScale (new Vector3 (1,1,1),0f);
	}
}
