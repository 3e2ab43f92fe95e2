using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class lunchbox : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Goes back one scene in build order.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}



}
