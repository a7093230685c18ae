// The start: does the engine's part, building the scene and its pools from the game's classes and
// running frames on the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Main checks the arguments, then BuildScene and Play run one game. BuildScene resets the engine
/// and makes every object the game classes look up: the managers, the ship, the inactive prefabs of
/// the "Enemy" and "Game" pools, and the wave prefabs in Resources. Play ticks fixed frames and
/// fires a bullet from the ship about every 0.1 s. It prints each new wave label and each panel
/// once, until the ship is gone, victory or coming soon shows, or time runs out.
/// </summary>
public static class Program
{
	const float Frame = 1 / 30f;

	public static int Main (string[] args)
	{
		bool campaign = args.Length > 0 && args [0] == "campaign";
		// next is where SECONDS would sit: 0 with no mode, 1 after endless and 2 after campaign
		// MAP, so "campaign 3 60" plays map 3 for 60 s.
		int map = 0, next = campaign ? 2 : args.Length > 0 && args [0] == "endless" ? 1 : 0;
		float seconds = 120;
		// Rejects a campaign with no map or one outside 0 to 4, any argument past SECONDS, and a
		// SECONDS that is not a number, so an unknown mode word fails as SECONDS.
		if (campaign && (args.Length < 2 || !int.TryParse (args [1], out map) || map < 0 || map > 4)
			|| args.Length > next + 1 || args.Length == next + 1 && !float.TryParse (args [next], out seconds)) {
			Console.WriteLine ("usage: dotnet run --project example -- [endless | campaign MAP] [SECONDS]  (MAP 0 to 4, SECONDS 120 by default)");
			return 1;
		}
		BuildScene (campaign, map);
		Play (seconds);
		return 0;
	}

	public static void BuildScene (bool campaign, int map)
	{
		// Engine.Reset empties objects, timers, PlayerPrefs and Resources so a second build starts
		// fresh; the two pools are replaced below rather than cleared.
		Engine.Reset ();
		// With the 1280 by 720 screen, size 3.6 shows x from -6.4 to 6.4 and y from -3.6 to 3.6.
		new GameObject ("Camera").AddComponent<Camera> ().orthographicSize = 3.6f;
		// AddComponent on an active object sends Awake and OnEnable at once, so fields set after
		// it are in place only by Start, which the first Engine.Tick sends.
		GameManager game = new GameObject ("GameManager").AddComponent<GameManager> ();
		game.isCampain = campaign;
		BtPlanet.selectedMap = map;

		WaveManager waves = new GameObject ("WaveManager").AddComponent<WaveManager> ();
		waves.group = Place (new GameObject ("ChickenGroup"), 0, 3).AddComponent<ChickenGroup> ();
		waves.group.spawnPoint = new Transform[] { Place (new GameObject ("SpawnLeft"), -4, 5).transform, Place (new GameObject ("SpawnRight"), 4, 5).transform };
		waves.group.width = 1;
		waves.group.height = 0.7f;
		waves.pathCtrol = new GameObject ("ChickenPath").AddComponent<ChickenPath> ();
		waves.bg = new GameObject ("Background").AddComponent<Done_BGScroller> ();
		waves.bg.tileSize = 7.2f;
		waves.waveTxt = new GameObject ("WaveLabel").AddComponent<UILabel> ();
		waves.victory = Panel<GameOver> ("Victory");
		waves.comingSoon = Panel<GameOver> ("ComingSoon");
		waves.rate = Panel<Reivew> ("Review");

		GameObject ship = Place (new GameObject ("Ship"), 0, -3);
		ship.tag = "Player";
		ship.AddComponent<Collider2D> ().radius = 0.5f;
		PlayerController player = ship.AddComponent<PlayerController> ();
		player.life = 3;
		player.gameOver = Panel<GameOver> ("GameOverPanel");

		SpawnPool enemies = PoolManager.Pools ["Enemy"] = new SpawnPool ();
		foreach (string name in new[] { "ChickNormal", "ChickBoss", "EggBoss", "ChickBoss2", "ChickBoss3", "ChickBoss4", "ChickRandom", "ChickOriend" }) {
			// Names containing Boss get radius 1 and the others 0.4; only ChickOriend gets
			// ChickenOriend instead of Chicken.
			GameObject chicken = ChickenBody (Prefab (enemies, name), name.Contains ("Boss") ? 1 : 0.4f, name == "ChickOriend");
			if (name == "ChickRandom")
				chicken.AddComponent<RandomMovement> ();
		}
		foreach (string name in new[] { "ChickFall", "EggFall", "ChickUmbra", "ChickBaloon", "Ufo", "EnemyGun" }) {
			GameObject enemy = Body (Prefab (enemies, name), 0.4f);
			enemy.AddComponent<EnemyBase> ();
			FallDownMovement fall = enemy.AddComponent<FallDownMovement> ();
			// Ufo drifts sideways at 2 without falling, EnemyGun gets y speed 1 and the rest -1; a
			// ChickFall given velocity_x 1 respawns with velocity (1, -1) in the tests.
			fall.velocity = name == "Ufo" ? 0 : name == "EnemyGun" ? 1 : -1;
			fall.velocity_x = name == "Ufo" ? 2 : 0;
		}
		for (int i = 1; i <= 3; i++)
			Body (Prefab (enemies, "Rock" + i), 0.5f).AddComponent<Rock> ();

		SpawnPool items = PoolManager.Pools ["Game"] = new SpawnPool ();
		// The second argument is the recycle time in seconds: 6 for both items, 1 for FireEff, 2
		// for IceBullet.
		Recycle (Body (Prefab (items, "ItemNormal"), 0.3f), 6).AddComponent<ItemUpgrade> ().velocity = 1;
		Recycle (Body (Prefab (items, "ItemAll"), 0.3f), 6).AddComponent<FallDownMovement> ().velocity = -1;
		Recycle (Prefab (items, "FireEff"), 1).AddComponent<ParticleSystem> ();
		Recycle (Body (Prefab (items, "IceBullet"), 0.2f), 2).AddComponent<IceBullet> ().velocity = 8;

		foreach (var (name, count) in new[] { ("Wave31", 24), ("Wave37", 27), ("Wave42", 12), ("Wave46", 27) }) {
			GameObject wave = new GameObject (name);
			// The wave root stays inactive, so its chickens never wake or tick; only active copies
			// of it play.
			wave.SetActive (false);
			for (int i = 0; i < count; i++) {
				GameObject chicken = new GameObject ("Chick");
				chicken.transform.parent = wave.transform;
				// count / 3 chickens per row, centred on 0 and one apart, with rows 0.7 apart:
				// Wave31's 24 give x from -4 to 3 on rows 0, 0.7 and 1.4.
				chicken.transform.localPosition = new Vector3 (i % (count / 3) - count / 6f, i / (count / 3) * 0.7f);
				ChickenBody (chicken, 0.4f, false);
			}
			Resources.Add (name, wave);
		}
	}

	static GameObject Place (GameObject obj, float x, float y)
	{
		obj.transform.position = new Vector3 (x, y);
		return obj;
	}

	static T Panel<T> (string name) where T : MonoBehaviour, new ()
	{
		GameObject panel = new GameObject (name);
		panel.SetActive (false);
		return panel.AddComponent<T> ();
	}

	static GameObject Prefab (SpawnPool pool, string name)
	{
		GameObject prefab = new GameObject (name);
		prefab.SetActive (false);
		pool.prefabs [name] = prefab.transform;
		return prefab;
	}

	static GameObject Body (GameObject obj, float radius)
	{
		obj.AddComponent<Rigidbody2D> ();
		obj.AddComponent<Collider2D> ().radius = radius;
		return obj;
	}

	static GameObject ChickenBody (GameObject obj, float radius, bool onPath)
	{
		Body (obj, radius).AddComponent<SpriteRenderer> ();
		if (onPath)
			obj.AddComponent<ChickenOriend> ();
		else
			obj.AddComponent<Chicken> ();
		return obj;
	}

	static GameObject Recycle (GameObject obj, float seconds)
	{
		RecycleObj recycle = obj.AddComponent<RecycleObj> ();
		recycle.poolName = "Game";
		recycle.timeExist = seconds;
		return obj;
	}

	// Runs frames for the given game time, firing the ship's bullets as the player's input would.
	static void Play (float seconds)
	{
		WaveManager waves = WaveManager.instance;
		GameObject ship = PlayerController.instance.gameObject;
		var panels = new[] { (waves.victory.gameObject, "Victory"), (waves.comingSoon.gameObject, "Coming soon"),
			(waves.rate.gameObject, "Review prompt"), (PlayerController.instance.gameOver.gameObject, "Game over") };
		var shown = new HashSet<GameObject> ();
		string label = null;
		float reload = 0;
		for (int frame = 0; frame < seconds / Frame; frame++) {
			Engine.Tick (Frame);
			reload -= Frame;
			if (ship.activeSelf && reload <= 0) {
				reload = 0.1f;
				PoolManager.Pools ["Game"].Spawn ("IceBullet", ship.transform.position, Quaternion.identity).GetComponent<IceBullet> ().Init ();
			}
			if (waves.waveTxt.text != label) {
				label = waves.waveTxt.text;
				Console.WriteLine ($"{label}  enemies {GameManager.instance.TotalEnemy}  score {GameManager.instance.Score:0}");
			}
			foreach (var (panel, line) in panels)
				if (panel.activeSelf && shown.Add (panel))
					Console.WriteLine (line);
			// The review panel does not end the run; game over, victory and coming soon do.
			if (!ship.activeSelf || waves.victory.gameObject.activeSelf || waves.comingSoon.gameObject.activeSelf)
				break;
		}
		Console.WriteLine ($"Final score {GameManager.instance.Score:0}");
	}
}
