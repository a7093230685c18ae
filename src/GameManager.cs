/*
 * Holds shared game state behind a static instance set in Awake: screen size in world units, the
 * wave's enemy count and a list of enemy transforms for nearest-enemy lookups. Setting the count
 * to zero or below starts the next wave, as Start does for the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public bool isCampain;
	public float Score;
	public float ScreenW;
	public float ScreenH;
	int totalEnemy;
	List<Transform> enemies = new List<Transform> ();

	void Awake ()
	{
		instance = this;
		ScreenH = Camera.main.orthographicSize * 2;
		// Orthographic size 5 on a 1920x1080 screen gives height 10 and width about 17.8.
		ScreenW = ScreenH * Screen.width / Screen.height;
	}

	void Start ()
	{
		WaveManager.instance.NextWave ();
	}

	// The wave is clear once no counted enemy is left.
	public int TotalEnemy {
		get {
			return totalEnemy;
		}
		set {
			totalEnemy = value;
			if (totalEnemy <= 0)
				WaveManager.instance.NextWave ();
		}
	}

	public void AddEnemy (Transform enemy)
	{
		if (!enemies.Contains (enemy))
			enemies.Add (enemy);
	}

	public void RemoveEnemy (Transform enemy)
	{
		enemies.Remove (enemy);
	}

	public Transform FindNearestEnemies (Vector3 point)
	{
		Transform nearest = null;
		foreach (Transform enemy in enemies) {
			// Inactive enemies are skipped, so this returns null when no listed enemy is active.
			if (enemy.gameObject.activeInHierarchy && (nearest == null || Vector3.Distance (enemy.position, point) < Vector3.Distance (nearest.position, point)))
				nearest = enemy;
		}
		return nearest;
	}

	// The angle of the direction from b to a, in degrees from +y towards +x.
	public static float GetDegree (Vector3 a, Vector3 b)
	{
		return Mathf.Atan2 (a.x - b.x, a.y - b.y) * Mathf.Rad2Deg;
	}
}
