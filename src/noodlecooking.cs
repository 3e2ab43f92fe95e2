/*
 * Runs the cooking scene. pann sets the "pann" object to full scale at once, and next plays
 * particles and loads "noodmolding" after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class noodlecooking : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Escape loads the fixed build index 1, not the previous index the other scenes use.
			Application.LoadLevel(1);
		}
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait(){
		GameObject.Find ("np").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("noodmolding");
	}
	public void pann()
	{
		GameObject.Find ("pann").transform.DOScale (new Vector3 (1, 1, 1), 0f);
	}
}
