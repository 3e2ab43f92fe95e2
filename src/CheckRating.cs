using UnityEngine;

public class CheckRating : MonoBehaviour {

	public GameObject incentiveRating;
	// Use this for initialization
	void Start () {
		Debug.Log("Value : " + PlayerPrefs.GetString("CanshowCustomPopup"));
		// The comparison is exact and case-sensitive; if the key was never written, the popup
		// stays hidden. It also stays hidden once the player has rated.
		if (PlayerPrefs.GetString ("CanshowCustomPopup") == "YES" && PlayerPrefs.GetInt ("AlreadyRated") == 0) {
			incentiveRating.SetActive(true);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
