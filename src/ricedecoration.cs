/*
 * Lets the player dress the rice with four parts: clip, eye, nose and mosh. Each handler shows its
 * object at full scale, sets the chosen sprite, and stores the sprite name in GameManager for
 * riceboxeat. Start clears those four names first, and the picks are counted so that Update can
 * play tween "8" once every part has been chosen. panalscoral scrolls panel P, ssp plays the sp
 * particles and mg sound, and next plays np and loads ricebox1 after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ricedecoration : MonoBehaviour {

	/// <summary>
	/// Count the picks of clip, eye, nose and mosh.
	/// </summary>
	int clipPicks,eyePicks,nosePicks,moshPicks;

	// Use this for initialization
	void Start () {
		GameManager.Instance.clip_g = null; 
		GameManager.Instance.eye_g = null;
		GameManager.Instance.mosh_g = null;
		GameManager.Instance.nos_g = null;
	}
	
	// Update is called once per frame
	void Update () {

		// All four counters must be at least 1. Picking the eye twice and the nose once, with no
		// clip or mosh, still leaves tween "8" unplayed. Once every part is set, the tween is
		// requested every frame, since the counters never go down.
		if (clipPicks >= 1 && eyePicks >= 1 && nosePicks >= 1 && moshPicks >= 1) 
		{ DG.Tweening.DOTween.Play("8");  
			 }

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ Application.LoadLevel(Application.loadedLevel - 1); }
	
	}

	public void clip_cg(Sprite c)
	{  clipPicks++;
		Debug.Log("clip is no"+c);

		// A zero-length DOScale sets the scale to 1 at once, showing clp.
		GameObject.Find("clp").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("clp").GetComponent<tk2dSprite>().SetSprite(c.name);

		GameManager.Instance.clip_g = GameObject.Find ("clp").GetComponent<tk2dSprite> ().CurrentSprite.name;

		Debug.Log (GameManager.Instance.clip_g); } 


	public void eye_cg(Sprite e)
	{ eyePicks++;
		Debug.Log("eye is no"+e);

		GameObject.Find("eye").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("eye").GetComponent<tk2dSprite>().SetSprite(e.name);

		GameManager.Instance.eye_g = GameObject.Find ("eye").GetComponent<tk2dSprite> ().CurrentSprite.name;

		Debug.Log (GameManager.Instance.eye_g); }

	public void nose_cg(Sprite n)
	{ nosePicks++;
		Debug.Log("nose is no"+n);

		GameObject.Find("nose").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("nose").GetComponent<tk2dSprite>().SetSprite(n.name);

		GameManager.Instance.nos_g= GameObject.Find ("nose").GetComponent<tk2dSprite> ().CurrentSprite.name; 

		 Debug.Log (GameManager.Instance.nos_g); }

	public void mosh_cg(Sprite m)
	{  moshPicks++;
		Debug.Log("moshis no"+m);

		GameObject.Find("mosh").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("mosh").GetComponent<tk2dSprite>().SetSprite(m.name);

		GameManager.Instance.mosh_g = GameObject.Find ("mosh").GetComponent<tk2dSprite> ().CurrentSprite.name;

		Debug.Log (GameManager.Instance.mosh_g);	}

	void next()

	{ StartCoroutine("wait"); }

	IEnumerator wait()

	{ GameObject.Find("np").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("ricebox1"); }
	public void ssp()
	{ 
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();	
	}



	public void panalscoral()
	{ 
		StartCoroutine (AutoScroll (GameObject.Find("P").GetComponent<ScrollRect> (), 0f, 1f, 2f));
	}

	/// <summary>
	/// Both scroll positions run together from 0 to 1 over the given duration after a half-second
	/// wait. Because Lerp clamps t, the last frame lands exactly on endPosition.
	/// </summary>
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return new WaitForSeconds(0.5f);
		print("L");
		float t = 0f;
		while (t < 1f) {
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t); 
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t); 
			yield return null;       
		}

	}
}
