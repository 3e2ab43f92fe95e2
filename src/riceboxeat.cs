/*
 * Shows the finished lunch box. Start applies the six sprite names that the box and decoration
 * scenes stored in GameManager, and lunchbox reveals op and kity1 with the sp particles and mg
 * sound. The home and replay handlers both load MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class riceboxeat : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Each name comes from CurrentSprite.name in an earlier scene, and those scenes set their
		// fields to null on start, so a part never picked arrives here as null.
		GameObject.Find("box").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.box_g);
		GameObject.Find("op").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.open_g);
		GameObject.Find("clp").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.clip_g);
		GameObject.Find("eye").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.eye_g);
		GameObject.Find("nose").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.nos_g); 
		GameObject.Find("mosh").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.mosh_g);

Debug.Log(GameManager.Instance.box_g);
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ Application.LoadLevel(Application.loadedLevel - 1); }
	
	}

	void lunchbox()
	{
		GameObject.Find("op").transform.DOScale(new Vector3(1,1,1),0);

		GameObject.Find("kity1").transform.DOScale(new Vector3(1,1,1),0);

		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();

		// Turning off the box's BoxCollider after the reveal ends any hits that rely on that
		// collider.
		GameObject.Find ("box").GetComponent<BoxCollider> ().enabled = false;
	}

	void next()

	{ StartCoroutine("wait"); }

	IEnumerator wait()

	{ 
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(""); 
	}


	void homebtn ()
	{ 
		
		Application.LoadLevel ("MainMenu"); 
	}
	void replaybtn ()
	{
		
		Application.LoadLevel ("MainMenu"); 
	}
	void ratebtn ()
	{ 
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.app");	

	}

}
