/*
 * Copies hull and thruster values from StarShipManager at Start. Meteor hits remove hull at most
 * once per 3 seconds, and a hit with the hull at 0 crashes the ship.
 */
using UnityEngine;

public class SpaceShipScript : MonoBehaviour {

	public int hullHP;
	public int thrusters;

	public bool isCrashed;
	public float lastHit;

	// Use this for initialization
	void Start () {
		hullHP = StarShipManager.Instance.hullHP;
		thrusters = StarShipManager.Instance.thrusterCount;
		lastHit = Time.time;
	}

	public void RecieveHit()
	{
		if(isCrashed)
		{
			return;
		}
		if(hullHP > 0)
		{
			// lastHit starts at Start's time, so no damage lands in the first 3 seconds.
			if(Time.time - lastHit > 3f)
			{
				hullHP --;
				lastHit = Time.time;
			}
		}
		else
		{
			isCrashed = true;
			gameObject.rigidbody2D.isKinematic = false;
			gameObject.rigidbody2D.gravityScale =10f;
			gameObject.rigidbody2D.fixedAngle = false;
			gameObject.rigidbody2D.AddTorque(15);
			Destroy(gameObject,3);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
