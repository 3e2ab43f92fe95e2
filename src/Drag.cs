/*
 * Lets the player drag a named object with the mouse and, once the dragged point lands inside the
 * bowl's renderer bounds, runs a scripted sequence chosen by the object's name. OnMouseDown
 * records the offset between object and cursor, and OnMouseDrag moves the object by it every
 * frame. OnMouseDrag also checks the bowl and starts tweens, particles, sprite animations and
 * sound on scene objects it looks up by name. Each mouse handler then raises its matching event
 * for outside listeners. A sequence stops further drag handling by destroying this Drag component.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so this
/// attribute makes sure one is present.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	/// <summary>
	/// Nothing in this class assigns screenPoint, so the z passed to ScreenToWorldPoint is always
	/// 0.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Keeps the grabbed spot under the cursor instead of snapping the object's pivot to it.
	/// </summary>
	private Vector3 offset;
	private  Vector3 pos;

    /// <summary>
    /// These are raised after the class's own handling for each phase. The null checks let them
    /// fire with no subscribers.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private void OnMouseDown()
	{
		pos = transform.position ;
		// For example, an object at x = 1 pressed where the cursor maps to x = 0.5 gets offset x =
		// 0.5. Dragging the cursor to x = 2 then puts it at 2.5. With a fixed camera the mapped z
		// is the same each frame, so the object keeps its z.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null) ActionDownEvent();

    }

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position =   curPosition ;
        // Salt drop: pauses the tweens with ids "21" and "30" and destroys "rf" and "salf" on
        // every drag frame until the salt enters the bowl.
        if (gameObject.transform.name == "salt") {
			Destroy (GameObject.Find ("rf"));
			DOTween.Pause ("21");
			DOTween.Pause ("30");

			Destroy (GameObject.Find ("salf"));
			// These four tests pass only when the point lies strictly inside the bowl's
			// world-space bounding box in x and y; a point exactly on an edge fails, and z is
			// ignored. GameObject.Find returns null if no active "bowl" exists, which would throw
			// here.
			if (curPosition.x > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.y > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.y) {
					if (curPosition.x < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.x) {
						if (curPosition.y < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.y) {
							// Destroy takes effect at the end of the frame, so the rest of this
							// call still runs, but later drag frames no longer reach this
							// sequence.
							Destroy (GameObject.Find ("salt").GetComponent<Drag> ());
							GameObject.Find ("salt").transform.DOMove (new Vector3 (0.3650661F, 0.5213721F, 0), (0.2f));
							GameObject.Find ("salt").transform.DORotate (new Vector3 (0, 0, 120), 0).SetDelay (.5f);
							GameObject.Find ("s").GetComponent<ParticleSystem> ().Play ();
							// playEffects is queued twice, once when this scale tween ends (1 + 1.5 = 2.5
							// s) and once from the 3 s rotation reset. Particles and sound
							// therefore fire at both times.
							GameObject.Find ("sal").transform.DOScale(new Vector3 (1F,1F,1F) , 1.5f).SetDelay (1).OnComplete (playEffects);                     

							GameObject.Find ("salt").transform.DORotate (new Vector3 (0, 0, 0), 0).SetDelay (3).OnComplete (playEffects);

							DOTween.Play ("9");
						
						}
					}

				}
			}
		}
		// Paper follows the salt pattern. It plays tweens "24" and "38", which the spone and
		// ricesp branches pause once those objects are dragged.
		if (gameObject.transform.name == "paper") {
			DOTween.Pause ("22");
			DOTween.Pause ("31");
			if (curPosition.x > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.y > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.y) {
					if (curPosition.x < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.x) {
						if (curPosition.y < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.y) {

							Destroy (GameObject.Find ("paper").GetComponent<Drag> ());
							GameObject.Find ("paper").transform.DOMove (new Vector3 (0.3650661F, 0.5213721F, 0), (0.2f));
							GameObject.Find ("paper").transform.DORotate (new Vector3 (0, 0, 120), 0).SetDelay (.5f);
							GameObject.Find ("p").GetComponent<ParticleSystem> ().Play ();
							GameObject.Find ("papr").transform.DOScale(new Vector3 (1F,1F,1F) , 1.5f).SetDelay (1).OnComplete (playEffects);   
							GameObject.Find ("paper").transform.DORotate (new Vector3 (0, 0, 0), 0).SetDelay (3).OnComplete (playEffects);
						
							DOTween.Play ("11");
							DOTween.Play ("24");
							DOTween.Play ("38");

						}
					}

				}
			}
		}

		if (gameObject.transform.name == "spone") {
			DOTween.Pause ("32");
			DOTween.Pause ("24");

			// Equal min and max for y pin the spoon to one height, so it slides only horizontally.
			// The bowl's y test then gives the same result for the whole drag.
			curPosition.x = Mathf.Clamp (curPosition .x,-1.8950990F, 0.9839623f );
			curPosition .y = Mathf.Clamp (curPosition .y, -2.001599f, -2.001599f);
			transform.position = curPosition ;
			if (curPosition.x > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.y > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.y) {
					if (curPosition.x < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.x) {
						if (curPosition.y < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.y) {
							// Until mixing is done, Drag stays on the spoon, so this branch runs on
							// every drag frame spent inside the bowl and queues new tweens each time.
							GameObject.Find ("spone").transform.DORotate (new Vector3 (0, 0, 54), 0).SetDelay (.5f);
							// Finishing depends on the sprite currently shown. The spoon must
							// still be inside the bowl on a drag frame while "mix6" is displayed.
							if (GameObject.Find ("mixing").GetComponent<tk2dSprite>().CurrentSprite.name =="mix6")
							{
								Debug.Log ("animation complete");
								// Removing the animator freezes the mixing sprite on its final
								// frame; removing Drag makes the finish below run once.
								Destroy(GameObject.Find ("mixing").GetComponent<tk2dSpriteAnimator>()) ;
								Destroy (GameObject.Find ("spone").GetComponent<Drag> ());
								GameObject.Find ("spone").transform.DORotate (new Vector3 (0, 0, 0), 0).SetDelay (1).OnComplete (playEffects);
								GameObject.Find ("spone").transform.DOMoveX (6,2);
								DOTween.Play ("13");
							}
							else
							{
								// Runs on each qualifying frame before "mix6": it shows "mixing",
								// shrinks the ingredient objects to zero, and keeps the animator
								// playing.
								GameObject.Find ("mixing").transform.DOScale(new Vector3 (1,1,1) , 0.2f).SetDelay (1);
								GameObject.Find ("onl").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("mel").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("sal").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("papr").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("mixing").GetComponent<tk2dSpriteAnimator> ().Play ();
								GameObject.Find ("mixing").GetComponent<tk2dSpriteAnimator> ().Resume();

							}
						}
					}

				}
			}
			curPosition = transform.position ;

		}
		// Same flow as the spone branch, using "mixr", frame "mix5" and a different clamp range
		// and ingredient set.
		if (gameObject.transform.name == "ricesp") {
			DOTween.Pause ("38");

			curPosition.x = Mathf.Clamp (curPosition .x,-2.130F, 0.8646293f );
			curPosition .y = Mathf.Clamp (curPosition .y, -1.101037f, -1.101037f);
			transform.position = curPosition ;
			if (curPosition.x > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.y > GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.min.y) {
					if (curPosition.x < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.x) {
						if (curPosition.y < GameObject.Find ("bowl").transform.GetComponent<Renderer> ().bounds.max.y) {
							GameObject.Find ("ricesp").transform.DORotate (new Vector3 (0, 0, 54), 0).SetDelay (.5f);
							if (GameObject.Find ("mixr").GetComponent<tk2dSprite>().CurrentSprite.name =="mix5")
							{
								Debug.Log ("animation complete");
								Destroy(GameObject.Find ("mixr").GetComponent<tk2dSpriteAnimator>()) ;
								Destroy (GameObject.Find ("ricesp").GetComponent<Drag> ());
								GameObject.Find ("ricesp").transform.DORotate (new Vector3 (0, 0, 0), 0).SetDelay (1).OnComplete (playEffects);
								GameObject.Find ("ricesp").transform.DOMoveX (6,2);
								DOTween.Play ("13");
							}
							else
							{
								
								GameObject.Find ("mixr").transform.DOScale(new Vector3 (1,1,1) , 0.2f).SetDelay (1);
								GameObject.Find ("sal").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("papr").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("rl").transform.DOScale(new Vector3 (0,0,0) , 0.2f).SetDelay (1);
								GameObject.Find ("mixr").GetComponent<tk2dSpriteAnimator> ().Play ();
								GameObject.Find ("mixr").GetComponent<tk2dSpriteAnimator> ().Resume();

							}
						}
					}

				}
			}
			curPosition = transform.position ;

		}


        if (ActionMoveEvent != null) ActionMoveEvent();
    }


	void OnMouseUp()
	{
        if (gameObject.transform.name == "spone") 	
		{
		}
		if (gameObject.transform.name == "ricesp") 	
		{
		}
		// The cursor is shown again before listeners hear the release.
		Cursor.visible = true;
        if (ActionUpEvent != null) ActionUpEvent();
    }
	void playEffects()
	{
		// Looks up "sp" and "mg" by name on each call, so both must be active in the scene when a
		// queued tween completes.
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("mg").GetComponent<AudioSource> ().Play ();

	}

}
