/*
 * Init(rate) runs the base Init before setting fireRate, and each death takes one off
 * GameManager.TotalEnemy.
 */
using UnityEngine;

public class Chicken : EnemyBase
{
	public virtual void Init (float rate)
	{
		Init ();
		fireRate = rate;
	}

	public void RandomColor ()
	{
		GetComponent<SpriteRenderer> ().color = new Color (Random.Range (0f, 1f), Random.Range (0f, 1f), Random.Range (0f, 1f));
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		GameManager.instance.TotalEnemy--;
	}
}
