/*
 * Runs the rice molding step through tap handlers. plate and plate1 play tweens "1" and "3" and
 * lock their buttons. press1 and mod each count taps: the first tap scales two objects to 0.8, and
 * the second swaps one out, plays the sp particles and mg sound, sends its hand away and plays the
 * next tweens. next plays np and loads ricedecoration after one second, and bof, bof1 and hd1 snap
 * their objects to full scale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ricemolding : MonoBehaviour {

	int press1Taps,modTaps;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{ Application.LoadLevel(Application.loadedLevel - 1); }
	
	}

	void plate()
	{
		DG.Tweening.DOTween.Play ("1");

		// plateSteps and plate1Steps are started by string name, so renaming either method
		// silently stops its coroutine.
		StartCoroutine ("plateSteps");

		// Disabling the button stops a repeat tap from replaying the tween and restarting plateSteps.
		GameObject.Find ("plate").GetComponent<tk2dButton>().enabled = false;
	}

	IEnumerator plateSteps () {


		yield return new WaitForSeconds (1f);


	}

	void plate1()
	{
		DG.Tweening.DOTween.Play ("3");

		StartCoroutine ("plate1Steps");

		GameObject.Find ("plate1").GetComponent<tk2dButton>().enabled = false;
	}

	IEnumerator plate1Steps () {


		yield return new WaitForSeconds (1f);

	}

	void next()

	{ StartCoroutine("wait"); }

	IEnumerator wait()

	{ GameObject.Find("np").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("ricedecoration"); }



	void press1()

	{ Destroy(GameObject.Find("hd1"));
		// press1Taps only grows. Tap 1 scales ricl and ricep1 to 0.8 over half a second. Tap 2
		// shrinks ricep1 to zero, restores ricl to 1, disables the hand button, and moves the hand
		// to y -10 over one second after a 0.5 second delay.
		press1Taps++; if (press1Taps == 1)
		{ GameObject.Find ("ricl").transform.DOScale (new Vector3 (.8f, .8f, .8f), 0.5f);
			GameObject.Find ("ricep1").transform.DOScale (new Vector3 (.8f, .8f, .8f), 0.5f);}
		else if (press1Taps>=2)
		{
			GameObject.Find ("ricep1").transform.DOScale (new Vector3 (0,0,0), 0.5f);
			GameObject.Find ("ricl").transform.DOScale (new Vector3 (1,1,1), 0.5f);
			GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
			GameObject.Find("mg").GetComponent<AudioSource>().Play();
			GameObject.Find ("hand").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("hand").transform.DOMoveY(-10,1.0f).SetDelay(.5f);
			DG.Tweening.DOTween.Play ("4");

			DG.Tweening.DOTween.Play ("8");
		}
	}
	/// <summary>
	/// Follows the same two-tap pattern as press1, with rik in place of ricep1. On the second tap
	/// ricl shrinks away, rik returns to 1, hand2 is disabled and sent down, and tweens "13" and
	/// "18" play.
	/// </summary>
	void mod()

	{  modTaps++; if (modTaps == 1)
		{ GameObject.Find ("rik").transform.DOScale (new Vector3 (.8f, .8f, .8f), 0.5f);
			GameObject.Find ("ricl").transform.DOScale (new Vector3 (.8f, .8f, .8f), 0.5f);}
		else if (modTaps >=2)
		{   GameObject.Find ("ricl").transform.DOScale (new Vector3 (0,0,0), 0.5f);
			GameObject.Find ("rik").transform.DOScale (new Vector3 (1,1,1), 0.5f);
			GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
			GameObject.Find("mg").GetComponent<AudioSource>().Play();
			GameObject.Find ("hand2").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("hand2").transform.DOMoveY(-10,1.0f).SetDelay(.5f);
			
			DG.Tweening.DOTween.Play ("13");
			
			DG.Tweening.DOTween.Play ("18");
		}
	}

	public void bof()
	{
		GameObject.Find ("bf").transform.DOScale (new Vector3 (1,1,1), 0f);	
	}

	public	void bof1()
	{
		GameObject.Find ("bf1").transform.DOScale (new Vector3 (1,1,1), 0f);	
	}

	public	void hd1()
	{
		GameObject.Find ("hd1").transform.DOScale (new Vector3 (1,1,1), 0f);	
	}
}
