/*
 * Fetches a plist-style reply from serverUrl once at Start and, on success, stores its CanRate
 * value in PlayerPrefs. manipulateXMLString turns the reply text into a key/value dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rating : MonoBehaviour {
	
	public string serverUrl;
	//************** GAME ID ****************
	
	//******* for rating

	WWW www;
	
	Dictionary<string,string> ratingDictionary = new Dictionary<string, string>();
	
	void Start () {
		StartCoroutine (startRatting (serverUrl));
	}
	
	IEnumerator startRatting (string url)
	{
		www = new WWW (url);
		yield return www;
		if (string.IsNullOrEmpty (www.error)) {
			ratingDictionary = manipulateXMLString (www.text);
			PlayerPrefs.SetString ("CanRate", ratingDictionary ["CanRate"]);
		}
	}
	
	Dictionary<string,string> manipulateXMLString (string xmlFile)
	{
		List<string> keys = new List<string> ();
		List<string> values = new List<string> ();
		Dictionary<string,string> result = new Dictionary<string, string> ();
		
		// Splitting on the opening tags leaves each element ending in its closing tag. For
		// example, <key>CanRate</key><string>YES</string> gives "", "CanRate</key>" and
		// "YES</string>".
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
				// The last value is followed by </dict> and more closing tags, so it is cut at the
				// first "</". For example, "YES</string></dict></plist>" gives "YES".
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
		
		// Keys and values are paired by position, and a repeated key makes Dictionary.Add throw.
		for (int index = 0; index < keys.Count; index++) {
			result.Add (keys [index], values [index]);
		}
		return result;
	}
}
