/*
 * Runs the lunchbox step. Start clears GameManager's box and open picks and scrolls panel "P";
 * box_cg and open_cg set tk2d sprites by the chosen Sprite's name and record them; wait plays
 * particles before loading lunchboxeat.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class lunchbox1 : MonoBehaviour {
	/// <summary>
	/// Only box_cg counts picks; open_cg leaves this count unchanged.
	/// </summary>
	int boxPicks=0;

	// Use this for initialization
	void Start () {
		// Scrolls both axes from 0 to 1 over 2 seconds, after a half-second wait.
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(),0,1, 2.0F));

		GameManager.Instance.open_g = null;
		GameManager.Instance.box_g = null;
	}
	
	// Update is called once per frame
	void Update () {

		// After the first box pick, the DOTween id "8" is asked to play on every frame.
		if (boxPicks>=1) {
			DOTween.Play("8");
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape loads the previous build index.
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}

	public void box_cg(Sprite b)
	{
		boxPicks++;
		Debug.Log ("box is no" + b);
		GameObject.Find ("box").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("box").GetComponent <tk2dSprite> ().SetSprite (b.name);
		GameManager.Instance.box_g = GameObject.Find ("box").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.box_g);
	}
	public void open_cg(Sprite o)
	{
		Debug.Log ("open is no" + o);
		GameObject.Find ("op").transform.DOScale (new Vector3 (1, 1, 1), 0);
		GameObject.Find ("op").GetComponent <tk2dSprite> ().SetSprite (o.name);
		GameManager.Instance.open_g = GameObject.Find ("op").GetComponent <tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.open_g);
	}

	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{
		GameObject.Find ("np").GetComponent <ParticleSystem> ().Play ();
		// The one-second wait lets the "np" particles play before the scene changes.
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("lunchboxeat");
	}
	public void ssp()
	{
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent <AudioSource> ().Play ();
	}




	IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition, float endPosition, float duration)
	{
		yield return new WaitForSeconds(0.5f);
		print("L");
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
