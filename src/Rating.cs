using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rating : MonoBehaviour {
	
	/// <summary>
	/// Set in the inspector; read once in Start.
	/// </summary>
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
			// The list must contain CanRate, or the lookup throws and nothing is saved.
			PlayerPrefs.SetString ("CanRate", ratingDictionary ["CanRate"]);
		}
	}
	
	/// <summary>
	/// Splits on opening tags: "&lt;key&gt;CanRate&lt;/key&gt;&lt;string&gt;YES&lt;/string&gt;"
	/// gives "CanRate" and "YES".
	/// </summary>
	Dictionary<string,string> manipulateXMLString (string xmlFile)
	{
		List<string> keys = new List<string> ();
		List<string> values = new List<string> ();
		Dictionary<string,string> result = new Dictionary<string, string> ();
		
		string key = string.Empty;
		string value = string.Empty;
		
		string[] elements = xmlFile.Split (new string[] {
			"<key>",
			"<string>",
			"<integer>"
		}, System.StringSplitOptions.None);
		
		foreach (string element in elements) {
			if (element.Contains ("</key>")) {
				//split key
				key = element.Replace ("</key>", string.Empty);
				key = key.Trim ();
				keys.Add (key);
			}
			
			// For the last value before </dict>, everything from the first "</" on is cut off.
			if (element.Contains ("</string>")) {
				if (element.Contains ("</dict>")) {
					int dictionaryIndex = element.IndexOf ("</");
					string tempElement = element;
					if (dictionaryIndex > 0) {
						tempElement = tempElement.Substring (0, dictionaryIndex);
						tempElement = tempElement.Trim ();
						values.Add (tempElement);
					}
				} else {
					value = element.Replace ("</string>", string.Empty);
					value = value.Trim ();
					values.Add (value);
				}
			} else if (element.Contains ("</integer>")) {
				if (element.Contains ("</dict>")) {
					int dictionaryIndex = element.IndexOf ("</");
					string tempElement = element;
					if (dictionaryIndex > 0) {
						tempElement = tempElement.Substring (0, dictionaryIndex);
						tempElement = tempElement.Trim ();
						values.Add (tempElement);
					}
				} else {
					value = element.Replace ("</integer>", string.Empty);
					value = value.Trim ();
					values.Add (value);
				}
			}
		}
		
		// Keys and values are paired by position, so both lists must stay the same length, and a
		// repeated key makes Add throw.
		for (int index = 0; index < keys.Count; index++) {
			result.Add (keys [index], values [index]);
		}
		return result;
	}
}
