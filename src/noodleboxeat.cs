/*
 * Shows the finished lunch box. Start applies the six sprite names that noodlbox1 and
 * nooddecoration stored in GameManager to the matching tk2dSprites here, so those choices must
 * come first. lunchboxn reveals the lid and "kity1" and plays the effects. Other handlers go to
 * "MainMenu" or open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class noodleboxeat : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// The box name was taken from the "box" object in noodlbox1 and is applied here to "box1";
		// the other five keep the same object names as where they were chosen.
		GameObject.Find ("box1").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.box_g);
		GameObject.Find ("op").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.open_g);
		GameObject.Find ("clp").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.clip_g);
		GameObject.Find ("eye").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.eye_g);
		GameObject.Find ("nose").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.nos_g);
		GameObject.Find ("mosh").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.mosh_g);
	}
	// Update is called once per frame
	void Update () {
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	void lunchboxn()
	{
		GameObject.Find ("op").transform.DOScale (new Vector3 (1,1,1), 0);		
		// A zero-duration tween completes on its first update, so playEffects runs almost as soon
		// as "kity1" is shown.
		GameObject.Find ("kity1").transform.DOScale (new Vector3 (1,1,1), 0).OnComplete (playEffects);
		// Disabling the collider stops further taps on the box, so the reveal and effects play
		// once.
		GameObject.Find ("box1").GetComponent<BoxCollider> ().enabled = false;
	}
	void playEffects()
	{
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait(){
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel ("");
	}
	void homebtn()
	{		
		Application.LoadLevel ("MainMenu");
	}
	void replaybtn()
	{		
		Application.LoadLevel ("MainMenu");
	}	
	void ratebtn()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.kitty.food.lunchbox.cooking.game.kids.fun.cafe");
	}
}
