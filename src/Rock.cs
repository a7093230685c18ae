using UnityEngine;

public class Rock : EnemyBase
{
	public enum ROCK_SIZE
	{
		BIG
	}

	public bool CanReflex;
	bool counted;

	public void SetVelocity (Vector3 velocity)
	{
		GetComponent<Rigidbody2D> ().velocity = velocity;
	}

	// A rock streamed in by a timed wave: the wave does not wait for it.
	public override void Init ()
	{
		base.Init ();
		CanReflex = false;
		counted = false;
	}

	// A wave's own rock, which the wave waits for.
	public void Init (ROCK_SIZE size)
	{
		Init ();
		counted = true;
		GameManager.instance.TotalEnemy++;
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		if (counted)
			GameManager.instance.TotalEnemy--;
	}

	void Update ()
	{
		if (CanReflex) {
			Rigidbody2D rigid = GetComponent<Rigidbody2D> ();
			Vector3 pos = transform.position;
			Vector2 velocity = rigid.velocity;
			if (pos.x > GameManager.instance.ScreenW / 2 && velocity.x > 0 || pos.x < -GameManager.instance.ScreenW / 2 && velocity.x < 0)
				velocity.x = -velocity.x;
			if (pos.y > GameManager.instance.ScreenH / 2 && velocity.y > 0 || pos.y < -GameManager.instance.ScreenH / 2 && velocity.y < 0)
				velocity.y = -velocity.y;
			rigid.velocity = velocity;
		}
		DoUpdate ();
	}
}
