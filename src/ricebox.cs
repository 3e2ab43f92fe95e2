/*
 * Lets the player pick a box sprite and a lid sprite, shows each on the box and op objects, and
 * stores the chosen sprite names in GameManager for the next scene. Start scrolls panel P and
 * clears both stored names, so a part not picked here stays null instead of keeping an earlier
 * choice. next plays np and loads riceboxeat after one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ricebox : MonoBehaviour {

	int boxPicks;

	// Use this for initialization
	void Start () {
		StartCoroutine (AutoScroll (GameObject.Find ("P").GetComponent<ScrollRect> (), 0f, 1f, 2f));
		GameManager.Instance.open_g = null; 
		GameManager.Instance.box_g = null;
	}
	
	// Update is called once per frame
	void Update () {

		// boxPicks counts box picks and never goes down, so from the first pick on, tween "8" is
		// requested every frame. Picking a lid alone does not count.
		if (boxPicks >= 1) 
		{ 
			DG.Tweening.DOTween.Play ("8");

		}

		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ Application.LoadLevel(Application.loadedLevel - 1); }
	
	}

	public void box_cg(Sprite b)
	{  boxPicks++;
		Debug.Log("box is no"+b);

		GameObject.Find("box").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("box").GetComponent<tk2dSprite>().SetSprite(b.name);

		// The name read back from the tk2d sprite after SetSprite is the value that riceboxeat
		// later passes to SetSprite.
		GameManager.Instance.box_g = GameObject.Find ("box").GetComponent<tk2dSprite> ().CurrentSprite.name;

		 Debug.Log (GameManager.Instance.box_g); } 


	public void open_cg(Sprite o)
	{ 

		Debug.Log("open is no"+o);

		GameObject.Find("op").transform.DOScale(new Vector3(1,1,1),0);
		GameObject.Find("op").GetComponent<tk2dSprite>().SetSprite(o.name);

		GameManager.Instance.open_g = GameObject.Find ("op").GetComponent<tk2dSprite> ().CurrentSprite.name;

		Debug.Log (GameManager.Instance.open_g); }




	void next()

	{ StartCoroutine("wait"); }

	IEnumerator wait()

	{ GameObject.Find("np").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("riceboxeat"); }
	public void ssp()
	{ 
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();	
	}

	/// <summary>
	/// Mathf.Lerp clamps t to 0..1, so the step where t passes 1 sets both positions exactly to
	/// endPosition. With duration 2 at 60 frames a second, t grows by about 0.0083 a frame, so the
	/// scroll takes about 120 frames after the half-second wait.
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
