/*
 * Runs the frying step. Escape loads the previous build index, panf shows "panf" by scaling it to
 * 1 at once, and wait plays the "np" particles for one second before loading decoration.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class frying : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	
	void next()
	{
		StartCoroutine ("wait");
	}
	IEnumerator wait()
	{

		GameObject.Find ("np").GetComponent <ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("decoration");
	}

	public void panf()
	{
		GameObject.Find ("panf").transform.DOScale (new Vector3 (1, 1, 1), 0);
	}

}
