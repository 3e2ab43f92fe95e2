using UnityEngine;

public class noodles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Back key returns to the scene one build index earlier.
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
}
