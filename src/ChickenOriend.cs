using UnityEngine;

public class ChickenOriend : Chicken
{ 
	private Vector3 currentPos;
	private Vector3 lastPost;
	
	public override void Init (float rate)
	{
		base.Init (rate);
		// Both start at the spawn point, so no rotation is applied until the chicken moves.
		currentPos = lastPost = transform.position;
	}
	
	public override void Init ()
	{
		base.Init ();
		currentPos = lastPost = transform.position;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		currentPos = transform.position;
		if (currentPos != lastPost) {
			// Turns the chicken to face its direction of travel. The -90 offsets the angle
			// convention GetDegree returns.
			float newAngle = -GameManager.GetDegree (currentPos, lastPost) - 90;
			transform.eulerAngles = new Vector3 (0, 0, newAngle);
			
		}
		lastPost = currentPos;
	}
}
