/*
 * Homing bullet: Init locks onto the nearest enemy. For up to one second, Update turns the bullet
 * toward that target while the target stays active. The bullet always moves forward along its up
 * axis.
 */
using UnityEngine;

public class IceBullet : BulletBase
{
	private float timeCount = 1f;
	Transform target;
	public override void Init ()
	{
		base.Init ();
		rigid.velocity = Vector3.zero;
		target = null;
		if (GameManager.instance != null)
			target = GameManager.instance.FindNearestEnemies (transform.position);
		// Reset here so each Init gets a fresh one-second steering window.
		timeCount = 1f;
		transform.eulerAngles = Vector3.zero;
		
		damage = 0.5f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (target != null && timeCount > 0 && target.gameObject.activeInHierarchy) {
			timeCount -= Time.deltaTime;
			float newAngle = -GameManager.GetDegree (target.position, transform.position);
			transform.eulerAngles = new Vector3 (0, 0, newAngle);	
		}
		
		transform.position += transform.up * Time.deltaTime * velocity;
	}
}
