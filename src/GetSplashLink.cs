/*
 * Fetches a plist-style reply from mainServerUrl once at Start and copies the custom-ads settings
 * into PlayerPrefs, where CheckRating, MoreGamesForEnd and MoreGamesForMenu read them. GetUrl
 * waits for the request and, only on success, passes the text to manipulateXMLString, whose
 * dictionary supplies CanshowCustomPopup and the seven Game/Image URL pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GetSplashLink : MonoBehaviour {

	/// <summary>
	/// Must be set before Start runs, since Start reads it once.
	/// </summary>
	public static string mainServerUrl;
	public static string sameAppCheck;
	private WWW www;
	// dictionary for custom ads
	private Dictionary<string,string> customAdsDictionary = new Dictionary<string, string>();

	// Use this for initialization
	void Start () {
		StartCoroutine (GetUrl (mainServerUrl));
	}

	// coroutine for getting data
	IEnumerator GetUrl (string url)
	{
		www = new WWW (url);
		yield return www;
		// On a failed request nothing is written, so values saved by an earlier run stay in
		// PlayerPrefs.
		if (string.IsNullOrEmpty (www.error)) {
			customAdsDictionary = manipulateXMLString (www.text);
			// Custom Ads startElements...

			PlayerPrefs.SetString ("CanshowCustomPopup", customAdsDictionary ["CanshowCustomPopup"]);
			// If All are your Apps
			for (int i = 1; i <= 7; i++) {
				// Writes Game1Url to Game7Url and Image1Url to Image7Url. Each key must be in the
				// reply, because the indexer throws on a missing key and the later writes are then
				// skipped.
				PlayerPrefs.SetString ("Game" + i + "Url", customAdsDictionary ["Game" + i + "Url"]);
				PlayerPrefs.SetString ("Image" + i + "Url", customAdsDictionary ["Image" + i + "Url"]);
			}
			// Custom Ads endElements
		}
	}

	// manipulating url data
	Dictionary<string,string> manipulateXMLString (string xmlFile)
	{
		List<string> keys = new List<string> ();
		List<string> values = new List<string> ();
		Dictionary<string,string> result = new Dictionary<string, string> ();

		string[] elements = xmlFile.Split (new string[] {
			"<key>",
			"<string>",
			"<integer>"
		}, System.StringSplitOptions.None);

		foreach (string element in elements) {
			if (element.Contains ("</key>")) {
				//split key
				keys.Add (element.Replace ("</key>", string.Empty).Trim ());
			}

			if (element.Contains ("</string>")) {
				if (element.Contains ("</dict>")) {
					int dictionaryIndex = element.IndexOf ("</");
					if (dictionaryIndex > 0) {
						values.Add (element.Substring (0, dictionaryIndex).Trim ());
					}
				} else {
					values.Add (element.Replace ("</string>", string.Empty).Trim ());
				}
			} else if (element.Contains ("</integer>")) {
				if (element.Contains ("</dict>")) {
					int dictionaryIndex = element.IndexOf ("</");
					if (dictionaryIndex > 0) {
						values.Add (element.Substring (0, dictionaryIndex).Trim ());
					}
				} else {
					values.Add (element.Replace ("</integer>", string.Empty).Trim ());
				}
			}
		}

		// Keys and values are paired by position, so the nth key gets the nth value.
		for (int index = 0; index < keys.Count; index++) {
			result.Add (keys [index], values [index]);
		}
		return result;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
