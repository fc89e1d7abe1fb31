using UnityEngine;

public class MeterorScript : MonoBehaviour {

	private float width;
	private float height;
	// Use this for initialization
	void Start () {
		Camera camera = Camera.main;
		// orthographicSize is half the visible height, so this doubles it to get the full view
		// height.
		height = 2f * camera.orthographicSize;
		width = height * camera.aspect;
	}
	
	// Update is called once per frame
	void Update () {
		// The meteor is removed once it is 3/5 of the view height below the camera centre, which
		// is 1/10 of the height past the bottom edge. With height 10, that is 6 below centre and 1
		// below the edge.
		if(transform.position.y < Camera.main.transform.position.y - 3 * height / 5)
		{
			Destroy(gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		SpaceShipScript ship = collider.gameObject.GetComponent<SpaceShipScript>();
		if(ship != null){
			//let the spaceship handle the damaging
			ship.RecieveHit();
			//destroy the meteor after the ship is hit
			Destroy(gameObject);
		}
	}
}
