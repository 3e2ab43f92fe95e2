/*
 * Shows one cross-promotion icon from the Game/Image URL slots in PlayerPrefs, downloads its
 * image, and opens its game link on click. A static count of awakened instances decides whether
 * the slot is itemNumber or itemNumber + 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoreGamesForEnd : MonoBehaviour {
	
	public int itemNumber;
	int alternateItemNumber;
	int originalItemNumber;
	Image render;
	//**********FOR RATING*************
	
	bool same;
	public static int number = 0;
	//***********************************
	
	void Awake () {

		if ((PlayerPrefs.GetString ("CanshowCustomPopup") != "YES") || (PlayerPrefs.GetInt ("RemoveAds") != 0)) {
			this.gameObject.SetActive (false);
		}
		originalItemNumber = itemNumber;
		alternateItemNumber = itemNumber + 3;
		number++;
	}
	
	void Start () {
		// Start runs after Awake, so the count includes this instance. With itemNumber 2, the
		// first one awakened gives number 1 and slot 2; the next gives number 2 and slot 5.
		if (number % 2 == 0) {
			itemNumber = alternateItemNumber;
		} else {
			itemNumber = originalItemNumber;
		}
		render = GetComponent<Image> ();
		ChangeIcon ();
	}
	
	void Update () {
		
	}

	void ChangeIcon ()
	{
		same = false;
		// A slot whose game URL equals AdsIds.appId is replaced by slot 7, both for the icon and
		// in ImageClicked.
		if (PlayerPrefs.GetString ("Game" + itemNumber + "Url") == AdsIds.appId) {
			same = true;
		}
		if (!same)
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + itemNumber + "Url")));
		else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}
		
	}
	
	public void ImageClicked ()
	{
		if (!same)
			Application.OpenURL (PlayerPrefs.GetString ("Game" + itemNumber + "Url"));
		else {
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}
	
	IEnumerator downloadImg (string url)
	{
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;
	}
}
