/*
 * Turns the chicken each frame to face its direction of travel, using the change in position since
 * the last frame.
 */
using UnityEngine;

public class ChickenOriend : Chicken
{ 
	private Vector3 currentPos;
	private Vector3 lastPos;
	
	public override void Init (float rate)
	{
		base.Init (rate);
		// Resetting both positions stops the first frame after spawning from turning toward a
		// stale position.
		currentPos = lastPos = transform.position;
	}
	
	public override void Init ()
	{
		base.Init ();
		currentPos = lastPos = transform.position;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		currentPos = transform.position;
		if (currentPos != lastPos) {
			float newAngle = -GameManager.GetDegree (currentPos, lastPos) - 90;
			transform.eulerAngles = new Vector3 (0, 0, newAngle);
			
		}
		lastPos = currentPos;
	}
}
