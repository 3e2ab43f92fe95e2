using UnityEngine;



public class Click_Particle_Script : MonoBehaviour {
	Vector2 mouseposition;
	static Click_Particle_Script kept;



	void Start ()
	{
		// The copy in a scene loaded again gives way to the one already kept.
		if (kept != null && kept != this) {
			Destroy (gameObject);
			return;
		}
		kept = this;
		// Kept across scene loads so every scene shows the tap effect.
		DontDestroyOnLoad (gameObject);

		// Sort order 20 draws the effect above lower-ordered sprites.
		GameObject.Find ("Click_Particale").GetComponent<Renderer>().sortingOrder = 20;
	}
	


	void Update ()
	{
	if(Input.GetMouseButtonDown(0))
		{
			mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// z of -5 puts the effect in front of the scene's sprites.
			GameObject.Find ("Click_Particale").transform.localPosition = new Vector3(mouseposition.x, mouseposition.y, -5);
			GameObject.Find ("Click_Particale").GetComponent<ParticleSystem>().Play();
		}
	}
}
