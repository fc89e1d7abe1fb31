/*
 * Makes a sprite wander inside its parent's area: after a random 0.1 to 2.1 second delay it starts
 * animating and moves each frame, bouncing off the parent's edges.
 */
using UnityEngine;
using System.Collections;

public class AnimalScript : MonoBehaviour {
	private Animator animator; 
	private Vector3 parentSize;

	private Vector2 speed;
	private bool isMoving;

	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();
		StartCoroutine(startAnimating(Random.Range(0.1f, 2.1f)));
		speed = new Vector2(Random.Range(0.001f,0.002f), Random.Range(0.001f, 0.002f));
		// Full width and height of the parent's renderer bounds; Update keeps each local
		// coordinate within plus or minus half of these.
		parentSize = transform.parent.gameObject.renderer.bounds.max - transform.parent.gameObject.renderer.bounds.min;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isMoving) {
			return;
		}

		float newX = transform.localPosition.x + speed.x;
		float newY = transform.localPosition.y + speed.y;
		// When a step would cross an edge, that axis speed flips sign and the step is recomputed
		// from the old position, so the sprite turns back instead of passing the edge.
		if(newX > parentSize.x/2 || newX < -parentSize.x/2) {
			speed.x = speed.x * -1;
			newX = transform.localPosition.x + speed.x;
		}
		if(newY > parentSize.y/2 || newY < -parentSize.y/2) {
			speed.y = speed.y * -1;
			newY = transform.localPosition.y + speed.y;
		}

		transform.localPosition = new Vector3(newX, newY);

	}



	IEnumerator startAnimating(float secs) {

		yield return new WaitForSeconds(secs);
		animator.SetBool("isMoving", true);
		isMoving = true;
	}
}
