using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	static BgSoundScript kept;

	// Use this for initialization
	void Start () 
	{
		// The copy in a scene loaded again gives way to the one already kept.
		if (kept != null && kept != this) {
			Destroy (gameObject);
			return;
		}
		kept = this;
		// The object and its audio survive scene loads, so the sound continues across scenes.
		DontDestroyOnLoad (gameObject);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
