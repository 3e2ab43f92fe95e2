using UnityEngine;

public class RateUSDailouge : MonoBehaviour {

	public GameObject callout;

	/// <summary>
	/// Shows the callout only when the server allows rating and the player has not rated yet.
	/// </summary>
	public void ShowCallOut ()
	{
		if (PlayerPrefs.GetString ("CanRate") == "YES" && PlayerPrefs.GetInt ("AlreadyRated") == 0) {
			callout.SetActive (true);
		}
	}
}
