/*
 * Runs the box-choosing scene. Start clears the stored box and lid names and starts scrolling
 * panel "P". box_cg and open_cg put the chosen sprites on the scene and store their names in
 * GameManager for noodleboxeat. After the first box pick, Update plays tween "8" on every frame.
 * next plays particles and loads "noodboxeat" after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class noodlbox1 : MonoBehaviour {
	/// <summary>
	/// Only box picks are counted; lid picks are not counted anywhere.
	/// </summary>
	int boxPicks;
	// Use this for initialization
	void Start () {
		// Starts at once, but the coroutine waits 0.5 s before moving the panel from 0 to 1 over 2
		// s.
		StartCoroutine(AutoScroll(GameObject.Find("P").GetComponent<ScrollRect>(), 0, 1f, 2f));
		// Clearing these keeps names from an earlier pass from reaching noodleboxeat.
		GameManager.Instance.open_g = null;
		GameManager.Instance.box_g = null;
	}
	// Update is called once per frame
	void Update () {
		if (boxPicks >= 1 ) {
			DOTween.Play("8");
		}
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	public void box_cg(Sprite b)
	{
		boxPicks++;
		Debug.Log ("box is no" + b);
		GameObject.Find ("box").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		GameObject.Find ("box").GetComponent<tk2dSprite> ().SetSprite (b.name);
		// The name is read back from the tk2dSprite after SetSprite, which needs a sprite with the
		// picked Sprite's name in the collection.
		GameManager.Instance.box_g = GameObject.Find ("box").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.box_g);
	}
	/// <summary>
	/// Picking a lid doesn't raise boxPicks, so it never triggers tween "8".
	/// </summary>
	public void open_cg(Sprite o)
	{
		Debug.Log ("open is no" + o);
		GameObject.Find ("op").transform.DOScale (new Vector3 (1, 1, 1), 0f);
		GameObject.Find ("op").GetComponent<tk2dSprite> ().SetSprite (o.name);
		GameManager.Instance.open_g = GameObject.Find ("op").GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (GameManager.Instance.open_g);
	}
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait(){
		GameObject.Find ("np").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("noodboxeat");
	}
	public void ssp(){
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();
	}
	private IEnumerator AutoScroll(ScrollRect scrollRect, float startPosition,float endPosition, float duration)
	{
		yield return new WaitForSeconds (0.5f);
		print ("L");
		float t = 0f;
		while (t < 1f)
		{
			// Same timing as in nooddecoration: at 60 fps a 2 s duration takes about 120 frames,
			// with Lerp clamping at the end.
			t += Time.deltaTime / duration;
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			scrollRect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
			yield return null;
		}
	}
}
