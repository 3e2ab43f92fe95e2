using UnityEngine;
using System.Collections;

public class LastScene : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Set before the rating dialog is shown.
		GameManager.Instance.b_isRateCall = true;
		StartCoroutine ("RateUsCall");
	}

	IEnumerator RateUsCall()
	{
		yield return new WaitForSeconds (3.0f);
		// A RateUSDailouge must be in the scene when the three seconds end.
		FindObjectOfType<RateUSDailouge> ().ShowCallOut ();
	}
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
