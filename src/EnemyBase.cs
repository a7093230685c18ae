/*
 * Base for pooled enemies. Init sets health from the wave. Every hit adds points, lowers health
 * through the clamping setter, and then calls either Damaged or OnDeath. OnDeath stops tweens,
 * despawns the enemy, unregisters it and awards the kill score. Becoming visible registers the
 * enemy with GameManager, and becoming invisible or leaving the bounds unregisters it.
 */
using UnityEngine;
public class EnemyBase : MonoBehaviour
{
	float health = 0; 
	protected float fireRate = 0;
	protected Transform thisTransform;    
	float timeCount;
	protected float score = 0;
	Transform burnEff;
	
	void Start ()
	{
		thisTransform = transform;  
	}

	void Update ()
	{
		DoUpdate ();
	}
	
	public virtual void Init ()
	{
		// Health is 1, plus one for each ten waves.
		health = 1 + WaveManager.instance.Wave / 10;
		score = 0;
	}

	public virtual float Health {
		get {
			return health;
		}
		set {
			health = value;
			if (health < 0) {
				health = 0;
			}
			// The kill score is fixed on the first assignment after Init, or by a hit from the health
			// before it. For example, starting health 2 gives 200, and later hits do not change it.
			if (score == 0)
				score = health * 100;
		}
	}           
	
	#region override      
	
	public void DoUpdate ()
	{
		// Only the bottom and right limits are checked.
		if (transform.position.y < -15 || transform.position.x > 20) 
			Deactive ();
	} 
	
	public virtual void Attack ()
	{
		 
	}
	
	public virtual void GetHit (int damage)
	{
		// Points for the damage dealt are added on every hit, whether or not the enemy dies.
		GameManager.instance.Score += damage * 50;
		if (score == 0)
			score = health * 100;
		Health -= damage;
		if (health <= 0) {
			OnDeath ();
		} else {
			Damaged ();
		}
	}

	public virtual void GetHit (float damage)
	{
		GameManager.instance.Score += damage * 50;
		if (score == 0)
			score = health * 100;
		Health -= damage;
		if (health <= 0) {
			OnDeath ();
		} else {
			Damaged ();
		}
	}
	
	public virtual void GetHitBurn (float damage)
	{
		GameManager.instance.Score += 50 * damage;
		if (score == 0)
			score = health * 100;
		Health -= damage;
		if (health <= 0) {
			OnDeath ();
		} else {
			Damaged ();
			// A fire effect is spawned only when none is attached and active, so repeated burns do
			// not stack effects.
			if (burnEff == null || burnEff.parent != transform || !burnEff.gameObject.activeInHierarchy) {
				burnEff = PathologicalGames.PoolManager.Pools ["Game"].Spawn ("FireEff", transform);
				burnEff.localPosition = Vector3.zero + Vector3.up * -0.3f;
				burnEff.GetComponent<ParticleSystem> ().Play ();
			}
		}
	}
	
	public virtual void Damaged ()
	{
	}
	
	public virtual void Deactive ()
	{       
		// This guard keeps an enemy that is already inactive from being despawned twice; unlike
		// OnDeath, it adds no kill score.
		if (gameObject.activeInHierarchy) {
			PathologicalGames.PoolManager.Pools ["Enemy"].Despawn (transform);     
			GameManager.instance.RemoveEnemy (transform);
		}
	}
	
	public virtual void OnDeath ()
	{
		// Stops any running iTween move, such as the group formation tween, before the object
		// returns to the pool.
		iTween.Stop(this.gameObject);
		
		PathologicalGames.PoolManager.Pools ["Enemy"].Despawn (transform);     
		GameManager.instance.RemoveEnemy (transform);            
		GameManager.instance.Score += score;
	}  
	
	void OnBecameVisible ()
	{
		GameManager.instance.AddEnemy (transform);
	}
	
	protected virtual void OnBecameInvisible ()
	{
		GameManager.instance.RemoveEnemy (transform);
	}	
	#endregion
	
	public void CreateItem ()
	{
		// Random.Range gives 0 to 999, so about 80% of drops are ItemNormal and 20% are ItemAll.
		int rand = Random.Range (0, 1000);
		if (rand < 800) {
			Transform item = PathologicalGames.PoolManager.Pools ["Game"].Spawn ("ItemNormal", transform.position, Quaternion.identity);
			item.GetComponent<ItemUpgrade> ().Init ();
		} else {
			PathologicalGames.PoolManager.Pools ["Game"].Spawn ("ItemAll", transform.position, Quaternion.identity);
		}
	}
	
	#region  trigger-with-spaceship
	void OnTriggerEnter2D (Collider2D coll)
	{
		// Touching the player damages the player only; this enemy takes no damage here.
		if (coll.gameObject.tag == "Player") {
			PlayerController.instance.GetHit ();
		}
	}
	#endregion
	 
}
