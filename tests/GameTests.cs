/*
 * Builds the scene with Program.BuildScene, steps it with Engine.Tick and checks waves, scoring,
 * movement, panels and the start's output. Engine, the pools and PlayerPrefs are static, so each
 * test rebuilds the scene first, and the assembly attribute keeps tests from running at once.
 * Scene holds the first wave back, and StartAt then builds a chosen wave.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using PathologicalGames;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	const float Frame = 1 / 30f;

	/// <summary>
	/// One Engine.Tick for each 1/30 s of game time, with a part frame counting as a whole one.
	/// </summary>
	static void Run (float seconds)
	{
		for (int frame = 0; frame < seconds / Frame; frame++)
			Engine.Tick (Frame);
	}

	// The start's scene, with the first wave held back so that a test picks the wave itself.
	static void Scene (bool campaign = false, int map = 0)
	{
		Program.BuildScene (campaign, map);
		// Disabling it before any tick keeps its Start and Update from running; the tick then
		// gives each other behaviour its Start.
		GameManager.instance.enabled = false;
		Engine.Tick (Frame);
	}

	static WaveManager StartAt (int wave, bool campaign = false, int map = 0)
	{
		Scene (campaign, map);
		// Wave is set one below the wanted number; after StartAt(9), clearing that wave leads to
		// Lv 10.
		WaveManager.instance.Wave = wave - 1;
		WaveManager.instance.Generate ();
		return WaveManager.instance;
	}

	static GameObject[] Active (string name)
	{
		// FindObjectsOfType skips inactive objects, so prefabs and despawned instances are left
		// out, and clones keep their prefab's name.
		return Object.FindObjectsOfType<Transform> ().Select (t => t.gameObject).Where (o => o.name == name).ToArray ();
	}

	static EnemyBase Spawn (string name, float x, float y)
	{
		EnemyBase enemy = PoolManager.Pools ["Enemy"].Spawn (name, new Vector3 (x, y), Quaternion.identity).GetComponent<EnemyBase> ();
		enemy.Init ();
		return enemy;
	}

	static void Kill (EnemyBase enemy)
	{
		while (enemy.gameObject.activeSelf)
			enemy.GetHit (1);
	}

	static string Output (System.Action action)
	{
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter ();
		System.Console.SetOut (output);
		try {
			action ();
		} finally {
			// The finally puts the real console back even when the action throws.
			System.Console.SetOut (console);
		}
		return output.ToString ();
	}

	[Fact]
	public void StartPlaysACampaignMapToItsEnd ()
	{
		int code = -1;
		// The run must end on victory or game over within 400 s of game time, then print the final
		// score.
		string output = Output (() => code = Program.Main (new[] { "campaign", "0", "400" }));
		Assert.Equal (0, code);
		Assert.Contains ("Lv 1  enemies", output);
		Assert.Matches ("(Victory|Game over)\r?\nFinal score \\d+", output);
		Assert.Equal (1, Program.Main (new[] { "campaign", "9" }));
	}

	[Fact]
	public void WavesFollowEachOtherOnceTheirEnemiesAreKilled ()
	{
		Program.BuildScene (false, 0);
		Run (2.1f);
		Assert.Equal ("Lv 1", WaveManager.instance.waveTxt.text);
		GameObject chicken = Assert.Single (Active ("ChickRandom"));
		Assert.Equal (1, GameManager.instance.TotalEnemy);
		Kill (chicken.GetComponent<Chicken> ());
		Run (2.1f);
		Assert.Equal ("Lv 2", WaveManager.instance.waveTxt.text);
		// Wave 1 is one counted ChickRandom; killing it brings wave 2's 24 ChickNormal under the
		// group, all counted.
		Assert.Equal (24, Active ("ChickNormal").Count (c => c.transform.parent == WaveManager.instance.group.transform));
		Assert.Equal (24, GameManager.instance.TotalEnemy);
	}

	[Fact]
	public void TimedWaveStreamsUncountedEnemiesUntilItsTimerRunsOut ()
	{
		StartAt (3);
		Assert.Equal (1, GameManager.instance.TotalEnemy);
		Run (15.2f);
		GameObject[] falling = Active ("ChickFall");
		Assert.NotEmpty (falling);
		foreach (GameObject chicken in falling)
			Kill (chicken.GetComponent<EnemyBase> ());
		// The stream's chickens are not counted: killing them leaves the count at 1.
		Assert.Equal (1, GameManager.instance.TotalEnemy);
		// By 19.8 s after the wave starts the stream is gone but the count stays 1; by 20.2 s it
		// is 0, and wave 4 follows.
		Run (4.6f);
		Assert.Empty (Active ("ChickFall"));
		Assert.Equal (1, GameManager.instance.TotalEnemy);
		Run (0.4f);
		Assert.Equal (0, GameManager.instance.TotalEnemy);
		Run (2.1f);
		Assert.Equal ("Lv 4", WaveManager.instance.waveTxt.text);
	}

	[Fact]
	public void CampaignMapsEndInVictoryAndEndlessInReviewAndComingSoon ()
	{
		string output = Output (() => StartAt (11, true, 0));
		WaveManager waves = WaveManager.instance;
		// Wave 11 ends campaign map 0: a banner, the game_over interstitial, victory without
		// review, and 1 stored under Campain.
		Assert.Contains ("Banner shown at position 2", output);
		Assert.Contains ("HandleAdLoaded event received with param = game_over", output);
		Assert.Contains ("HandleAdDismissed event received with param = game_over", output);
		Assert.True (waves.victory.gameObject.activeSelf);
		Assert.False (waves.rate.gameObject.activeSelf);
		Assert.Empty (Active ("ChickRandom"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Campain", 0));
		// Winning map 0 again keeps the higher 3, so the stored progress does not drop here.
		PlayerPrefs.SetInt ("Campain", 3);
		waves.Wave = 10;
		Output (waves.Generate);
		Assert.Equal (3, PlayerPrefs.GetInt ("Campain", 0));

		// Map 1 ends at wave 21, and map 4 at 51 with 5 stored; map 2 starts at Lv 1 without
		// victory.
		Output (() => StartAt (21, true, 1));
		Assert.True (WaveManager.instance.victory.gameObject.activeSelf);
		Assert.Empty (Active ("ChickNormal"));

		Output (() => Program.BuildScene (true, 2));
		Output (() => Run (2.1f));
		Assert.Equal ("Lv 1", WaveManager.instance.waveTxt.text);
		Assert.False (WaveManager.instance.victory.gameObject.activeSelf);

		Output (() => StartAt (51, true, 4));
		Assert.True (WaveManager.instance.victory.gameObject.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("Campain", 0));

		Output (() => StartAt (11));
		Assert.True (WaveManager.instance.rate.gameObject.activeSelf);
		Output (() => StartAt (51));
		Assert.True (WaveManager.instance.comingSoon.gameObject.activeSelf);
	}

	[Fact]
	public void WaveRocksCountAndBounceWhileStreamRocksPassThrough ()
	{
		StartAt (9);
		Rock rock = Assert.Single (Object.FindObjectsOfType<Rock> ());
		Assert.Equal (1, GameManager.instance.TotalEnemy);
		// Moving right at 3 from x 6, the wave's rock turns back inside the view's 6.4 half width
		// within 1 s.
		rock.transform.position = new Vector3 (6, 0);
		rock.SetVelocity (new Vector3 (3, -1));
		Run (1);
		Assert.True (rock.GetComponent<Rigidbody2D> ().velocity.x < 0);
		Assert.True (rock.transform.position.x < 6.4f);
		Kill (rock);
		Run (2.1f);
		Assert.Equal ("Lv 10", WaveManager.instance.waveTxt.text);

		StartAt (4);
		Run (3);
		Rock stream = Object.FindObjectsOfType<Rock> ().First ();
		Run (6);
		// A streamed rock passes -6.4 without turning, and killing it leaves the count at 1.
		Assert.True (stream.transform.position.x < -6.4f);
		Kill (stream);
		Assert.Equal (1, GameManager.instance.TotalEnemy);
	}

	[Fact]
	public void PathChickensEnterOneByOneAndFaceTheirWay ()
	{
		StartAt (7);
		// All 15 path chickens count at once though they enter one by one: two are out by 1.5 s
		// and all 15 by 15.7 s.
		Assert.Equal (15, GameManager.instance.TotalEnemy);
		ChickenOriend first = Assert.Single (Object.FindObjectsOfType<ChickenOriend> ());
		Run (1.5f);
		Assert.Equal (2, Active ("ChickOriend").Length);
		// The first chicken's z angle follows its heading: -90 at 1.5 s, -180 at 2.7 s.
		Assert.Equal (-90, first.transform.eulerAngles.z, 3);
		Run (1.2f);
		Assert.Equal (-180, first.transform.eulerAngles.z, 3);
		Run (13);
		Assert.Equal (15, Active ("ChickOriend").Length);
	}

	[Fact]
	public void PrefabWaveJoinsTheGroupAndComesDown ()
	{
		StartAt (31);
		Assert.Equal (24, GameManager.instance.TotalEnemy);
		Chicken[] chickens = Object.FindObjectsOfType<Chicken> ();
		Assert.Equal (24, chickens.Length);
		Transform wave = chickens [0].transform.parent;
		Assert.Same (WaveManager.instance.group.transform, wave.parent);
		// The chickens sit under a wave object that is the group's child, and it moves from local
		// y 4 to -3 in 2.1 s.
		Assert.Equal (4, wave.localPosition.y, 3);
		Run (2.1f);
		Assert.Equal (-3, wave.localPosition.y, 3);
	}

	[Fact]
	public void BossPaysItsHitsAndItsKill ()
	{
		StartAt (10);
		EnemyBase boss = Assert.Single (Active ("ChickBoss")).GetComponent<EnemyBase> ();
		Assert.Equal (40, boss.Health);
		Kill (boss);
		// 50 for each of the 40 points of health, plus 4000 for the kill.
		Assert.Equal (40 * 50 + 4000, GameManager.instance.Score);
		Assert.Equal (0, GameManager.instance.TotalEnemy);
	}

	[Fact]
	public void GroupLinesChickensUpAndSwaysBetweenTheEdges ()
	{
		StartAt (2);
		Run (2.1f);
		Vector3[] places = Active ("ChickNormal").Select (c => c.transform.localPosition).ToArray ();
		Assert.Equal (24, places.Length);
		// 3 rows of 8, one apart from x -4 to 3, with each row 0.7 below the one before.
		for (int r = 0; r < 3; r++)
			for (int c = 0; c < 8; c++)
				Assert.Contains (places, p => Vector3.Distance (p, new Vector3 (-4 + c, -0.7f * r)) < 0.01f);
		float low = 0, high = 0;
		for (int frame = 0; frame < 600; frame++) {
			Engine.Tick (Frame);
			low = System.Math.Min (low, WaveManager.instance.group.transform.position.x);
			high = System.Math.Max (high, WaveManager.instance.group.transform.position.x);
		}
		Assert.InRange (high, 1.35f, 1.42f);
		Assert.InRange (low, -1.42f, -1.35f);

		Scene ();
		WaveManager.instance.group.Init (new[] { new Vector3 (0, 4), Vector3.zero }, 3, 1, 2);
		Run (2.1f);
		places = Active ("ChickNormal").Select (c => c.transform.localPosition).ToArray ();
		for (int c = 0; c < 3; c++)
			Assert.Contains (places, p => Vector3.Distance (p, new Vector3 (-1.5f + c, 0)) < 0.01f);
	}

	[Fact]
	public void EnemiesScoreBurnFallAwayDropItemsAndHurtTheShip ()
	{
		Scene ();
		EnemyBase enemy = Spawn ("ChickFall", 0, 0);
		enemy.Health = 3;
		enemy.GetHitBurn (1);
		enemy.GetHitBurn (1);
		Assert.Single (Active ("FireEff"));
		Assert.Equal (100, GameManager.instance.Score);
		enemy.GetHit (5);
		Assert.Equal (0, enemy.Health);
		Assert.False (enemy.gameObject.activeSelf);
		Assert.Equal (100 + 250 + 300, GameManager.instance.Score);
		Assert.Same (enemy, Spawn ("ChickFall", 0, 0));
		enemy.GetHit (1);
		Assert.Equal (650 + 50 + 100, GameManager.instance.Score);

		// At y -14.9, a falling chicken is gone within 0.5 s.
		EnemyBase falling = Spawn ("ChickFall", 0, -14.9f);
		Run (0.5f);
		Assert.False (falling.gameObject.activeSelf);

		Spawn ("ChickFall", 2, 1).CreateItem ();
		GameObject item = Assert.Single (Active ("ItemNormal").Concat (Active ("ItemAll")));
		Assert.Equal (new Vector3 (2, 1), item.transform.position);

		PlayerController ship = PlayerController.instance;
		// The ship's radius 0.5 and the chicken's 0.4 overlap, so each new touching pair costs a
		// life: 3 goes to 2, then two pairs in one tick end the ship.
		Spawn ("ChickFall", 0, -3);
		Engine.Tick (Frame);
		Assert.Equal (2, ship.life);
		Spawn ("ChickFall", 0, -3);
		Spawn ("ChickFall", 0, -3);
		Engine.Tick (Frame);
		Assert.False (ship.gameObject.activeSelf);
		Assert.True (ship.gameOver.gameObject.activeSelf);
	}

	[Fact]
	public void IceBulletHomesOnTheNearestEnemyInView ()
	{
		Scene ();
		Transform stray = PoolManager.Pools ["Game"].Spawn ("IceBullet", new Vector3 (0, -3), Quaternion.identity);
		stray.GetComponent<IceBullet> ().Init ();
		EnemyBase near = Spawn ("ChickFall", 3, 1), far = Spawn ("ChickFall", -5, 3);
		near.Health = 2;
		Engine.Tick (Frame);
		// A bullet initialised before the enemies spawn stays at x 0 after a tick.
		Assert.Equal (0, stray.position.x);
		Transform bullet = PoolManager.Pools ["Game"].Spawn ("IceBullet", new Vector3 (0, -3), Quaternion.identity);
		bullet.GetComponent<IceBullet> ().Init ();
		Run (1.5f);
		// The next bullet hits near, 5 away, not far, about 7.8 away, taking 0.5 health, and is
		// then despawned.
		Assert.Equal (1.5f, near.Health);
		Assert.Equal (1, far.Health);
		Assert.False (bullet.gameObject.activeSelf);
	}

	[Fact]
	public void MoversSetVelocityOnEnableRecycleAndWander ()
	{
		Scene ();
		EnemyBase fall = Spawn ("ChickFall", 0, 0);
		fall.GetComponent<FallDownMovement> ().velocity_x = 1;
		PoolManager.Pools ["Enemy"].Despawn (fall.transform);
		Assert.Same (fall, Spawn ("ChickFall", 0, 0));
		Assert.Equal (new Vector3 (1, -1), (Vector3) fall.GetComponent<Rigidbody2D> ().velocity);

		Transform effect = PoolManager.Pools ["Game"].Spawn ("FireEff", Vector3.zero, Quaternion.identity);
		Run (0.9f);
		Assert.True (effect.gameObject.activeSelf);
		Run (0.2f);
		// FireEff returns to the pool between 0.9 s and 1.1 s.
		Assert.False (effect.gameObject.activeSelf);

		Transform wanderer = PoolManager.Pools ["Enemy"].Spawn ("ChickRandom");
		wanderer.position = Vector3.zero;
		// For 35 s the wanderer stays inside these bounds at every tick, and it is still moving
		// after.
		for (int frame = 0; frame < 35 * 30; frame++) {
			Engine.Tick (Frame);
			Assert.InRange (wanderer.position.x, -6.11f, 6.1f);
			Assert.InRange (wanderer.position.y, -1.81f, 3.3f);
		}
		Vector3 end = wanderer.position;
		Run (1);
		Assert.NotEqual (end, wanderer.position);
	}

	[Fact]
	public void HealthBarFillsFadesInAndHides ()
	{
		Scene ();
		GameObject bar = new GameObject ("HealthBar");
		UISprite progress = bar.AddComponent<UISprite> ();
		TweenAlpha fade = bar.AddComponent<TweenAlpha> ();
		fade.to = 1;
		fade.duration = 1;
		HealthBar health = bar.AddComponent<HealthBar> ();
		health.progress = progress;
		health.Binding (0.3f);
		Assert.Equal (0.3f, progress.fillAmount);
		health.Deactive ();
		Assert.False (bar.activeSelf);
		// Active shows the bar full and starts the fade, which is halfway to 1 after 0.5 s of its
		// 1 s; Active again puts it back to 0.
		health.Active ();
		Assert.True (bar.activeSelf);
		Assert.Equal (1, progress.fillAmount);
		Run (0.5f);
		Assert.Equal (0.5f, fade.value, 1);
		health.Active ();
		Assert.Equal (0, fade.value);
	}
}
