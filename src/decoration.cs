/*
 * Runs the decoration step. Clip, eye, nose and mosh picks each set a tk2d sprite by the chosen
 * Sprite's name and record that name in GameManager; once all four kinds are picked, Update plays
 * the DOTween id "8". Escape returns to the previous build index, and wait plays a particle effect
 * before loading lunchbox1.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class decoration : MonoBehaviour {

	int clipPicks = 0;
	int eyePicks = 0;
	int nosePicks = 0;
	int moshPicks = 0;

	// Use this for initialization
	void Start () {
		// The stored picks are cleared on entry, so names left from an earlier visit are not kept.
		GameManager.Instance.clip_g = null;
		GameManager.Instance.eye_g = null;
		GameManager.Instance.mosh_g = null;
		GameManager.Instance.nos_g = null;
	}
	
	// Update is called once per frame
	void Update () {
		// This is checked every frame, so the tween is asked to play on each frame after the
		// fourth kind is picked. Repeat picks of one kind only raise its counter.
		if (clipPicks>=1 && eyePicks>=1 && nosePicks>=1 && moshPicks>=1) {
			DOTween.Play ("8");
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	public void clip_cg(Sprite c)
	{
		clipPicks++;
		Debug.Log ("clip is no" + c);
		// A zero-duration DOScale sets the scale to 1 at once.
		GameObject.Find ("clp").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("clp").GetComponent <tk2dSprite> ().SetSprite (c.name);
		GameManager.Instance.clip_g = GameObject.Find ("clp").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.clip_g);
	}

	public void eye_cg(Sprite e)
	{
		eyePicks++;
		Debug.Log ("eye is no" + e);
		GameObject.Find ("eye").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("eye").GetComponent <tk2dSprite> ().SetSprite (e.name);
		GameManager.Instance.eye_g = GameObject.Find ("eye").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.eye_g);
	}

	public void nose_cg(Sprite n)
	{
		nosePicks++;
		Debug.Log ("nose is no" + n);
		GameObject.Find ("nose").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("nose").GetComponent <tk2dSprite> ().SetSprite (n.name);
		GameManager.Instance.nos_g = GameObject.Find ("nose").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.nos_g);
	}

	public void mosh_cg(Sprite m)
	{
		moshPicks++;
		Debug.Log ("moshis no" + m);
		GameObject.Find ("mosh").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("mosh").GetComponent <tk2dSprite> ().SetSprite (m.name);
		GameManager.Instance.mosh_g = GameObject.Find ("mosh").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.mosh_g);
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		GameObject.Find ("np").GetComponent <ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("lunchbox1");
	}
	public void ssp()
	{
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent <AudioSource> ().Play ();
	}

	public void panalscoral()
	{
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(),0,1, 2.0F));
	}
	

	
	
	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return new WaitForSeconds(0.5f);
		print("L");
		// t rises by deltaTime / duration each frame. With duration 2 at 60 frames a second, it
		// gains about 0.0083 per frame and reaches 1 after about 120 frames. Mathf.Lerp clamps t,
		// so the last step lands on endPosition.
		float t = 0f;
		while (t < 1)
		{
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			yield return null;
		}
		

	}

}
