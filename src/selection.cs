using UnityEngine;

public class selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Background audio drops to half volume when this screen opens.
		GameObject.Find ("BGS").GetComponent<AudioSource> ().volume = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{Application.LoadLevel (Application.loadedLevel - 1); }
	
	}

	void meatballs()
	{ 
		// These scene names must match the scene names in the build settings exactly.
		Application.LoadLevel ("meatballs");
	}

	void noodls ()
	{ 
		
		Application.LoadLevel ("noodlecookin");
	}

	void rice ()
	{	

		Application.LoadLevel ("rice");
	}
}
