/*
 * Shows a draggable, closable cross-promotion icon that cycles through Game/Image URL slots 1 to 6
 * in PlayerPrefs every 15 seconds. It downloads each image and opens the shown slot's game link on
 * click. The slot counter is static, so all instances in any scene advance one shared sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoreGamesForMenu : MonoBehaviour {

	float timer;
	float changeIconTimer = 15.0f;
	/// <summary>
	/// Shared by every instance. ChangeIcon moves it from 1 to 6 and back, so 6 is followed by 1.
	/// </summary>
	static int currentIcon = 0;
	/// <summary>
	/// The slot this icon shows, which ImageClicked opens.
	/// </summary>
	int shownIcon;
	Image render;


	//**********FOR RATING*************
	
	bool same;
	//***********************************

	void Awake () {

		if ((PlayerPrefs.GetString ("CanshowCustomPopup") != "YES") || (PlayerPrefs.GetInt ("RemoveAds") != 0)) {
			this.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Runs on each enable, so an icon is loaded every time the object is shown again.
	/// </summary>
	void OnEnable () {
		render = GetComponent<Image> ();
		ChangeIcon ();
	}
	
	void Update () {
		timer += Time.deltaTime;
		if (timer >= changeIconTimer) {
			timer = 0.0f;
			ChangeIcon ();
		}
	}

	public void Drag ()
	{
		transform.position = Utility.touchPosition ()
;
	}

	public void Cross ()
	{
		this.gameObject.SetActive (false);
	}

	void ChangeIcon ()
	{
		same = false;

		if (currentIcon < 6) {
			currentIcon++;
		} else {
			currentIcon = 1;
		}
		// Kept per instance because another instance can advance the static counter before this
		// one is clicked.
		shownIcon = currentIcon;
		if (PlayerPrefs.GetString ("Game" + currentIcon + "Url") == AdsIds.appId) {
			same = true;
			Debug.Log ("Caught Same");
		}
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
		} else {
			Debug.Log ("Get Image 7");
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}

	}

	public void ImageClicked ()
	{
		Debug.Log ("Image Clicked");
		if (!same) {
			Application.OpenURL (PlayerPrefs.GetString ("Game" + shownIcon + "Url"));
		} else {
			Application.OpenURL (PlayerPrefs.GetString ("Game7Url"));
		}
	}
	
	public void BeginDrag ()
	{
		Debug.Log ("Drag Down");
		// The button is off during a drag, so letting go after moving the icon does not open a
		// link.
		GetComponent<Button> ().enabled = false;
	}

	public void EndDrag ()
	{
		Debug.Log ("Drag Up");
		GetComponent<Button> ().enabled = true;
	}
	
	IEnumerator downloadImg (string url)
	{
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		// The icon shown before is released with its texture.
		if (render.overrideSprite != null) {
			Destroy (render.overrideSprite.texture);
			Destroy (render.overrideSprite);
		}
		render.overrideSprite = image;
	}
}
