/*
 * Runs a decoration scene with four part pickers. Each picker puts the chosen sprite on a named
 * tk2dSprite and stores that sprite's name in the GameManager singleton, where noodleboxeat later
 * reads it. Start clears the four stored names, so entering the scene again begins with nothing
 * chosen. Once every picker has been used at least once, Update calls DOTween.Play("8") on every
 * frame. next plays particles and loads "noodlbox1" after one second, and panalscoral scrolls
 * panel "P".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class nooddecoration : MonoBehaviour {
	/// <summary>
	/// Each counter only grows, and Update only checks that all four are at least 1, so picking the
	/// same part twice adds nothing.
	/// </summary>
	int clipPicks, eyePicks, nosePicks, moshPicks;
	// Use this for initialization
	void Start () {
		GameManager.Instance.clip_g = null;
		GameManager.Instance.eye_g = null;
		GameManager.Instance.mosh_g = null;
		GameManager.Instance.nos_g = null;
	}
	// Update is called once per frame
	void Update () {
		// Holds from the fourth distinct part onward, and stays true for the rest of the scene.
		if (clipPicks >= 1 && eyePicks >= 1 && nosePicks >= 1 && moshPicks >= 1) {
			DOTween.Play("8");
		}
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	public void clip_cg(Sprite c)
	{
		clipPicks++;
		Debug.Log ("clip is no" + c);
		// A zero-duration scale brings the slot to full size so it shows once a part is picked.
		GameObject.Find ("clp").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		// SetSprite receives the Unity Sprite's name, so the tk2d collection needs a sprite with
		// that same name.
		GameObject.Find ("clp").GetComponent<tk2dSprite> ().SetSprite (c.name);
		// The stored value is read back from CurrentSprite after SetSprite rather than copied from
		// c.name.
		GameManager.Instance.clip_g = GameObject.Find ("clp").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.clip_g);
	}
	public void eye_cg(Sprite e)
	{
		eyePicks++;
		Debug.Log ("eye is no" + e);
		GameObject.Find ("eye").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		GameObject.Find ("eye").GetComponent<tk2dSprite> ().SetSprite (e.name);
		GameManager.Instance.eye_g = GameObject.Find ("eye").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.eye_g);
	}
	public void nose_cg(Sprite n)
	{
		nosePicks++;
		Debug.Log ("nose is no" + n);
		GameObject.Find ("nose").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		GameObject.Find ("nose").GetComponent<tk2dSprite> ().SetSprite (n.name);
		GameManager.Instance.nos_g = GameObject.Find ("nose").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.nos_g);
	}
	public void mosh_cg(Sprite m)
	{
		moshPicks++;
		Debug.Log ("moshis no" + m);
		GameObject.Find ("mosh").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		GameObject.Find ("mosh").GetComponent<tk2dSprite> ().SetSprite (m.name);
		GameManager.Instance.mosh_g = GameObject.Find ("mosh").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.mosh_g);
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait(){
		GameObject.Find ("np").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("noodlbox1");
	}
	public void ssp(){
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();
	}
	public void panalscoral()
	{
		// Scrolls from 0 to 1 over 2 s, starting after the coroutine's own 0.5 s wait.
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 0, 1f, 2f));
	}

	private IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition,float endPosition, float duration)
	{
		yield return new WaitForSeconds (0.5f);
		print ("L");
		float t = 0f;
		while (t < 1f)
		{
			// Each frame adds its share of the duration to t. With duration 2 at 60 fps, t grows
			// by about 0.0083 per frame, so the loop runs about 120 frames. On the last step t can
			// pass 1, but Mathf.Lerp clamps the result to endPosition.
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			// Both axes get the same normalized value, so a rect that scrolls both ways moves
			// diagonally.
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			yield return null;
		}
	}
}
