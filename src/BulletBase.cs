/*
 * Init, called after each spawn, sends the bullet along its up at velocity; touching an EnemyBase
 * deals damage and despawns the bullet to "Game".
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{
	protected Rigidbody2D rigid;
	protected float damage;
	public float velocity;

	public virtual void Init ()
	{
		rigid = GetComponent<Rigidbody2D> ();
		rigid.velocity = transform.up * velocity;
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		EnemyBase enemy = coll.GetComponent<EnemyBase> ();
		if (enemy != null) {
			enemy.GetHit (damage);
			PathologicalGames.PoolManager.Pools ["Game"].Despawn (transform);
		}
	}
}
