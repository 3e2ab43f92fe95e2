using UnityEngine;

public class IncentiveRate : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Clicked()
	{
		// The flag is saved before the coins are added.
		Application.OpenURL ("https://itunes.apple.com/app/idYOUR_APP_ID");
		PlayerPrefs.SetInt ("AlreadyRated",1);
		PlayerPrefs.Save ();
		// Each click adds 1000 coins; hiding the object afterwards allows only one grant per
		// activation.
		PlayerPrefs.SetInt ("coincollected",(PlayerPrefs.GetInt("coincollected") + 1000));
		PlayerPrefs.Save ();
		this.gameObject.SetActive (false);
	}
}
