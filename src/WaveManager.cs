/*
 * Runs the level sequence of the shooter. NextWave scrolls the background, and two seconds later
 * Generate raises the wave counter and sets up that wave: it spawns enemies from the "Enemy" pool,
 * hands a path or formation to ChickenPath or ChickenGroup, or starts a countdown that Update then
 * uses to spawn enemies every frame. GameManager.instance.TotalEnemy is the shared tally that each
 * wave adjusts, and each timed wave adds one to it that Update removes only when the countdown
 * passes zero. In campaign mode play starts at ten times the selected map. The first wave past
 * that map's ten saves progress, shows the victory panel and requests an interstitial ad.
 */
using UnityEngine;

public class WaveManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, and other scripts reach this component through it. A second WaveManager waking
	/// later would replace it.
	/// </summary>
	public static WaveManager instance;
	public ChickenGroup group;
	public ChickenPath pathCtrol;
	public Done_BGScroller bg;
	public UILabel waveTxt;
	/// <summary>
	/// Both panels are GameOver components shown through Visible: victory when a campaign map ends,
	/// comingSoon when wave 51 has no content left.
	/// </summary>
	public GameOver comingSoon,victory;
	public Reivew rate;

	/// <summary>
	/// Current wave number. In campaign mode it carries on from ten times the selected map, so map
	/// 2 plays waves 21 to 30.
	/// </summary>
	int wave;

	/// <summary>
	/// Writing through the property refreshes the label and can open the rate panel. Start writes
	/// the field directly, so the label isn't updated until the first Generate.
	/// </summary>
	public int Wave{
		set{
			wave=value;
			// In campaign mode the label restarts for each map: with selectedMap 2 and wave 23 it
			// reads "Lv 3".
			if(GameManager.instance.isCampain)
				waveTxt.text="Lv "+(wave-10*BtPlanet.selectedMap);
			else
				waveTxt.text="Lv "+wave;
			// Only endless mode shows the rate panel, and only on the assignment that makes the
			// wave exactly 11.
			if(wave==11 && GameManager.instance.isCampain==false)
				this.rate.Visible();
		}
		get{return wave;}
	}
	/// <summary>
	/// Seconds left in the current timed wave. Update counts it down and compares it with fixed
	/// thresholds.
	/// </summary>
	float timecount;
	/// <summary>
	/// Seconds until the next timed spawn, reset to a random or fixed delay after each spawn. It is
	/// not reset when a wave starts, so a value left at or below zero makes the first spawn happen
	/// on the first frame.
	/// </summary>
	float spawnRate;
	/// <summary>
	/// Set once the countdown passes zero, so the placeholder is taken out of TotalEnemy only once,
	/// even though Update keeps running the same case every frame.
	/// </summary>
	bool endSpawn;
	// Use this for initialization
	void Awake(){
		// Assigned in Awake, so other components can use the instance from their own Start.
		instance=this;
	}

	public SDK.Api.InterstitialAdControl interAdControl;
	public SDK.Api.BannerAdControl bannerAdControl;
	 void Start () {
		// Assigning the field skips the Wave setter. With map 1 the first Generate moves the wave
		// to 11, the first wave of that map.
		if(GameManager.instance.isCampain)
			wave=BtPlanet.selectedMap*10;

		// The interstitial is only requested from Generate when a campaign map is completed. These
		// three handlers just pass a message to showTest.
		interAdControl=new SDK.Api.InterstitialAdControl();
	    interAdControl.setAdListener ();
		interAdControl.AdLoaded += new System.EventHandler<SDK.Api.AdListenerEventAgr> (HandleAdLoaded);
		interAdControl.AdError += new System.EventHandler<SDK.Api.AdListenerEventAgr> (HandleAdError);
	    interAdControl.AdDismissed += new System.EventHandler<SDK.Api.AdListenerEventAgr> (HandleAdDismissed);

		bannerAdControl=new SDK.Api.BannerAdControl();
		bannerAdControl.showBanner (2);
	}

	public void HandleAdLoaded (object sender, SDK.Api.AdListenerEventAgr args)
	{
		interAdControl.showTest ("HandleAdLoaded event received with param = " + args.param);
	}

	public void HandleAdError (object sender, SDK.Api.AdListenerEventAgr args)
	{
		interAdControl.showTest ("HandleAdFailed event received with param = " + args.param + " - " + args.error);
	}

	public void HandleAdDismissed (object sender, SDK.Api.AdListenerEventAgr args)
	{
		interAdControl.showTest ("HandleAdDismissed event received with param = " + args.param);
	}

	/// <summary>
	/// Generate is scheduled by name with Invoke after two seconds, so renaming it breaks the call
	/// without a compile error.
	/// </summary>
	public void NextWave(){
		bg.NextWave();
		Invoke("Generate",2);
	}

	/// <summary>
	/// Wave++ goes through the setter, so the label updates before the switch reads the new value.
	/// Values above 51 match no case, and nothing is set up for them.
	/// </summary>
	public void Generate(){
		Wave++;
		Transform newEnemy=null;
		switch(wave){
		case 1:
			// Assigns rather than adds, which resets the tally for the first wave.
			GameManager.instance.TotalEnemy=1;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init();
			break;
		case 2:
			// The formation is left to ChickenGroup, and TotalEnemy isn't changed here.
			group.Init(8,3);
			break;
		case 3:
			// Timed wave: the extra 1 holds one unit in the tally for the whole countdown until
			// Update removes it. With 20 seconds, enemies spawn for 15 seconds, then 5 quiet
			// seconds pass before the removal.
			GameManager.instance.TotalEnemy+=1;
			timecount=20;
			endSpawn=false;
			break;
		case 4:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 5:
			GameManager.instance.TotalEnemy+=1;
			timecount=20;
			endSpawn=false;
			break;
		case 6:
			group.Init(8,3);
			break;
		case 7:
			// Waypoints for ChickenPath. The 15 added to TotalEnemy matches the second argument
			// passed to Init.
			Vector3[] points=new Vector3[]{
				new Vector3(-5,-5,0),
				new Vector3(-5,2.5f,0),
				new Vector3(5,2.5f,0),
				new Vector3(5,-2.5f,0),
				new Vector3(-4,-2.5f,0),
				new Vector3(-4,2f,0),
				new Vector3(4,2f,0),
				new Vector3(4,-1,0),
				new Vector3(-9,-1,0)
			};
			pathCtrol.Init(points,15,15);
			GameManager.instance.TotalEnemy+=15;
			break;
		case 8:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 9:
			// Random.Range with ints excludes the upper bound, so the prefab is Rock1, Rock2 or
			// Rock3.
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock=newEnemy.GetComponent<Rock>();
			newRock.Init(Rock.ROCK_SIZE.BIG);
			// Horizontal drift is random between -3 and 3 with a fixed downward speed of 1.5.
			// TotalEnemy isn't changed for rock waves.
			newRock.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock.CanReflex=true;
			break;
		case 10:
			GameManager.instance.TotalEnemy++;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBoss");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init(1.5f);
			// Set after Init, so this value is the one the boss keeps.
			newEnemy.GetComponent<EnemyBase>().Health=40;
			break;
		case 11:
			// Set before the campaign check, so it also applies when the map ends here.
			GameManager.instance.TotalEnemy=2;
			// Map completion check: map 0 ends on wave 11, map 1 on 21, and so on up to map 4 on
			// 51. The "Campain" value in PlayerPrefs only rises, so replaying an earlier map keeps
			// a higher unlock.
			if(GameManager.instance.isCampain &&BtPlanet.selectedMap==0){
				if(PlayerPrefs.GetInt("Campain",0)<BtPlanet.selectedMap+1)
					PlayerPrefs.SetInt("Campain",BtPlanet.selectedMap+1);
				victory.Visible();
				// Requests the interstitial with the placement name "game_over". The handlers
				// registered in Start receive its events.
				interAdControl.loadAndShowAds ( "game_over");
				// Returns without spawning, so the victory panel ends play.
				return;

			}
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init();

			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			break;
		//map1
		case 12:
			group.Init(9,3);
			break;

		case 13:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;

		case 14:
			Vector3[] points2=new Vector3[]{
				new Vector3(-6,3,0),
				new Vector3(-2,-2,0),
				new Vector3(1,3,0),
				new Vector3(4,-2,0),
				new Vector3(7,3,0),
				new Vector3(7,-2,0),
				new Vector3(4,3,0),
				new Vector3(1,-2,0),
				new Vector3(-2,3,0),

				new Vector3(-6,3,0),
				new Vector3(-6,-3,0),
				new Vector3(0,-3,0),
				new Vector3(7,-3,0),
				new Vector3(7,0,0),
				new Vector3(0,0,0),
				new Vector3(-6,0,0)

				
			};
			pathCtrol.Init(points2,20,18);
			// Assigned, not added, so any count left from earlier waves is dropped.
			GameManager.instance.TotalEnemy=20;
			break;
		case 15:
			GameManager.instance.TotalEnemy++;
			// Longest timed wave. Update splits its 40 seconds into two spawn phases with a pause
			// between them.
			timecount=40;
			endSpawn=false;
			break;

		case 16:
			group.Init(9,3);
			break;

		case 17:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 18:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 19:
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			newRock=newEnemy.GetComponent<Rock>();
			newRock.Init(Rock.ROCK_SIZE.BIG);
			newRock.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock.CanReflex=true;
			break;
		case 20:
			GameManager.instance.TotalEnemy++;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("EggBoss");
			newEnemy.position=Vector3.up*6;
			newEnemy.GetComponent<Chicken>().Init(1.5f);
			newEnemy.GetComponent<EnemyBase>().Health=50;
			break;
		//map 3
		case 21:
			// Same completion pattern as wave 11, for map 1.
			if(GameManager.instance.isCampain &&BtPlanet.selectedMap==1){
				if(PlayerPrefs.GetInt("Campain",0)<BtPlanet.selectedMap+1)
					PlayerPrefs.SetInt("Campain",BtPlanet.selectedMap+1);
				victory.Visible();
				interAdControl.loadAndShowAds ( "game_over");
				return;
				
			}
			group.Init(10,3);
			break;
		case 22:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 23:
			GameManager.instance.TotalEnemy=4;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			// The last two chickens are shifted one unit right and left, so they don't sit on top
			// of the first two.
			newEnemy.position=Vector3.up*5+Vector3.right;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3-Vector3.right;
			newEnemy.GetComponent<Chicken>().Init();
			break;
		case 24:
			Vector3[] points3=new Vector3[]{
				new Vector3(-6,0,0),
				new Vector3(0,0,0),
				new Vector3(7,0,0),
				new Vector3(7,-3,0),
				new Vector3(0,-3f,0),
				new Vector3(-6,-3,0),
				new Vector3(-6,3,0),
				new Vector3(-2,3,0),
				new Vector3(1,-2,0),
				new Vector3(4,3,0),
				
				new Vector3(7,-2,0),
				new Vector3(7,3,0),
				new Vector3(4,-2,0),
				new Vector3(1,3,0),
				new Vector3(-2,-2,0),
				new Vector3(-6,3,0)
				
				
			};
			pathCtrol.Init(points3,20,18);
			GameManager.instance.TotalEnemy=20;
			break;
		case 25:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 26:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 27:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 28:
			group.Init(10,4);
			break;
		case 29:
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock1=newEnemy.GetComponent<Rock>();
			newRock1.Init(Rock.ROCK_SIZE.BIG);
			newRock1.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock1.CanReflex=true;

			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock2=newEnemy.GetComponent<Rock>();
			newRock2.Init(Rock.ROCK_SIZE.BIG);
			newRock2.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock2.CanReflex=true;
			break;
		case 30:
			GameManager.instance.TotalEnemy++;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBoss2");
			newEnemy.position=Vector3.up*6;
			newEnemy.GetComponent<Chicken>().Init(3.5f);
			newEnemy.GetComponent<EnemyBase>().Health=70;
			break;
		//map 4
		case 31:
			if(GameManager.instance.isCampain &&BtPlanet.selectedMap==2){
				if(PlayerPrefs.GetInt("Campain",0)<BtPlanet.selectedMap+1)
					PlayerPrefs.SetInt("Campain",BtPlanet.selectedMap+1);
				victory.Visible();
				interAdControl.loadAndShowAds ( "game_over");
				return;
				
			}
			// Loads a prefab named Wave31 from a Resources folder. If it is missing,
			// Resources.Load returns null and Instantiate throws. The 24 added is this wave's
			// contribution to the tally.
			GameObject newWave=(GameObject)Instantiate(Resources.Load("Wave31"));
			GameManager.instance.TotalEnemy+=24;
			group.AddWave(newWave);

			break;

		case 32:
			GameManager.instance.TotalEnemy=3;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();

			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			break;
		case 33:
			Vector3[] points4=new Vector3[]{
				new Vector3(-4,5,0),
				new Vector3(-4,-5,0),
				new Vector3(4,5,0),
				new Vector3(4,-5,0),
				new Vector3(-4,5,0),
				new Vector3(0,5,0),
				new Vector3(0,-7,0),
				new Vector3(-4,1,0),
				new Vector3(4,1,0),
				new Vector3(4,2,0),
				new Vector3(-8,2,0)
			};
			pathCtrol.Init(points4,20,28);
			GameManager.instance.TotalEnemy=20;
			break;

		case 34:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 35:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 36:
			GameManager.instance.TotalEnemy+=1;
			timecount=25;
			endSpawn=false;
			break;
		case 37:
			// Reuses the newWave variable declared in the wave 31 case, since all cases share one
			// switch scope.
			newWave=(GameObject)Instantiate(Resources.Load("Wave37"));
			GameManager.instance.TotalEnemy+=27;
			group.AddWave(newWave);
			break;

		case 38:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 39:
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock3=newEnemy.GetComponent<Rock>();
			newRock3.Init(Rock.ROCK_SIZE.BIG);
			newRock3.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock3.CanReflex=true;
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock4=newEnemy.GetComponent<Rock>();
			newRock4.Init(Rock.ROCK_SIZE.BIG);
			newRock4.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock4.CanReflex=true;
			break;
		case 40:
			GameManager.instance.TotalEnemy++;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBoss3");
			newEnemy.position=Vector3.up*6;
			newEnemy.GetComponent<Chicken>().Init(3.5f);
			newEnemy.GetComponent<EnemyBase>().Health=100;
			break;
		//map5
		case 41:
			if(GameManager.instance.isCampain &&BtPlanet.selectedMap==3){
				if(PlayerPrefs.GetInt("Campain",0)<BtPlanet.selectedMap+1)
					PlayerPrefs.SetInt("Campain",BtPlanet.selectedMap+1);
				victory.Visible();
				interAdControl.loadAndShowAds ( "game_over");
				return;
				
			}
			// Four chickens, three of them at the same height of 3.
			GameManager.instance.TotalEnemy=4;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*5;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickRandom");
			newEnemy.position=Vector3.up*3;
			newEnemy.GetComponent<Chicken>().Init();
			break;

		case 42:
			newWave=(GameObject)Instantiate(Resources.Load("Wave42"));
			GameManager.instance.TotalEnemy+=12;
			group.AddWave(newWave);
			break;

		case 43:
			GameManager.instance.TotalEnemy+=1;
			endSpawn=false;
			timecount=30;
			break;
		case 44:
			Vector3[] points5=new Vector3[]{
				new Vector3(-6,0,0),
				new Vector3(3,0,0),
				new Vector3(3,2,0),
				new Vector3(-3,2,0),
				new Vector3(-3,-2,0),
				new Vector3(3,-2,0),
				new Vector3(3,2,0),
				new Vector3(-2,3,0),
				new Vector3(1,-2,0),
				new Vector3(4,3,0),
				
				new Vector3(7,-2,0),
				new Vector3(7,3,0),
				new Vector3(4,-2,0),
				new Vector3(1,3,0),
				new Vector3(-2,-2,0),
				new Vector3(-6,3,0)
			};
			pathCtrol.Init(points5,20,18);
			GameManager.instance.TotalEnemy=20;
			break;
		case 45:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;

		case 46:
			newWave=(GameObject)Instantiate(Resources.Load("Wave46"));
			GameManager.instance.TotalEnemy+=27;
			group.AddWave(newWave);
			break;

		case 47:
			GameManager.instance.TotalEnemy+=1;
			timecount=30;
			endSpawn=false;
			break;
		case 48:
			group.Init(10,4);
			break;

		case 49:
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock5=newEnemy.GetComponent<Rock>();
			newRock5.Init(Rock.ROCK_SIZE.BIG);
			newRock5.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock5.CanReflex=true;
			
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
			newEnemy.position=Vector3.up*5;
			Rock newRock6=newEnemy.GetComponent<Rock>();
			newRock6.Init(Rock.ROCK_SIZE.BIG);
			newRock6.SetVelocity(new Vector3(Random.Range(-3f,3f),-1.5f));
			newRock6.CanReflex=true;
			break;

		case 50:
			GameManager.instance.TotalEnemy++;
			newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBoss4");
			newEnemy.position=Vector3.up*6;
			newEnemy.GetComponent<Chicken>().Init(3.5f);
			newEnemy.GetComponent<EnemyBase>().Health=100;
			break;
		//map 6
		case 51:
			// Set before the check, so it applies whether victory or the coming-soon panel
			// follows.
			GameManager.instance.TotalEnemy=4;
			if(GameManager.instance.isCampain &&BtPlanet.selectedMap==4){
				if(PlayerPrefs.GetInt("Campain",0)<BtPlanet.selectedMap+1)
					PlayerPrefs.SetInt("Campain",BtPlanet.selectedMap+1);
				victory.Visible();
				interAdControl.loadAndShowAds ( "game_over");
				return;
			}

			// Endless mode, and any campaign map past 4, reach this wave with nothing further to
			// play.
			comingSoon.Visible();
			break;
		}
	}
	
	// Update is called once per frame
	public void Update(){
		// Only timed waves have a case, and each follows the same shape. It counts timecount down
		// and spawns while it is above a threshold, using spawnRate as the delay. It then stays
		// quiet until the count drops below zero and removes the placeholder from TotalEnemy once.
		switch(Wave){
		//Chicken Falli random
		case 3:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickFall");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					// The next spawn comes after a random delay between 0 and 1 seconds.
					spawnRate=Random.Range(0f,1f);
				}
				
			}
		
			else if(!endSpawn){
				// Reached only once timecount is 5 or below. endSpawn keeps the decrement from
				// repeating on later frames.
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//Rock+ChickenFall
		case 34:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickFall");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					spawnRate=Random.Range(0f,1f);
					// The int form of Range(0,2) gives 0 or 1, so about half of the chickens come
					// with a rock from the right edge.
					if(Random.Range(0,2)==0){
						newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
						newEnemy.position=new Vector3(7,Random.Range(6,-3),0);
						newEnemy.GetComponent<Rock>().Init();
						newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(-2,-1));
					}
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//Chicken Fall Changable
		case 47:
		case 22:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickFall");
					// The spawn range is shifted left, from -9 to 3, and these chickens drift
					// right with velocity_x 1.
					newEnemy.position=new Vector3(Random.Range(-9f,3f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					newEnemy.GetComponent<FallDownMovement>().velocity_x=1;
					// One spawn every 1 to 2 seconds, a slower pace than the other falling-chicken
					// waves.
					spawnRate=Random.Range(1f,2f);
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//Ufo
		case 35:
		case 27:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Ufo");
					// Ufos enter from the left edge at x -9 with 3 health. Wave 45 uses the right
					// edge instead.
					newEnemy.position=new Vector3(-9,Random.Range(-0.5f,3),0);
					newEnemy.GetComponent<EnemyBase>().Init();
					newEnemy.GetComponent<EnemyBase>().Health=3;
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		case 4:
		case 25:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
			if(spawnRate<=0){
				Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
				newEnemy.position=new Vector3(7,Random.Range(6,-3),0);
				newEnemy.GetComponent<Rock>().Init();
				newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(-2,-1));
				// Rocks enter from x 7 moving left and down, one every 0 to 2 seconds.
				spawnRate=Random.Range(0f,2f);
			}

			}

			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//egg fall
		case 38:
		case 17:
		case 5:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("EggFall");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//chicken umbrella
		case 26:
		case 8:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickUmbra");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					// Umbrella chickens get 2 health after Init.
					newEnemy.GetComponent<EnemyBase>().Health=2;
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
			//chicken +baolon
		case 13:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBaloon");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//rock map2
		case 15:
			timecount-=Time.deltaTime;
			// Three phases over 40 seconds. Above 25, rocks fall from above the top of the screen.
			// From 25 to 20 nothing spawns. From 20 to 5, rocks enter from x -7 moving right.
			// Below 5, only the end check runs.
			if(timecount>25){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
					// Spawn x spans the screen width read from GameManager, and y is 2 above the
					// top edge.
					newEnemy.position=new Vector3(Random.Range(-GameManager.instance.ScreenW/2,GameManager.instance.ScreenW/2),2+GameManager.instance.ScreenH/2,0);
					newEnemy.GetComponent<Rock>().Init();
					newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(0,Random.Range(-0.5f,-2)));
					spawnRate=Random.Range(0f,2f);
				}
				
			} else if(timecount>20){

			}else if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
					newEnemy.position=new Vector3(-7,Random.Range(6,-3),0);
					newEnemy.GetComponent<Rock>().Init();
					newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(Random.Range(1f,2f),-1));
					spawnRate=Random.Range(0f,2f);
				}
				
			}else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//fall gun
		case 18:
			timecount-=Time.deltaTime;
			// Spawning stops at 7 rather than 5, which leaves 7 quiet seconds.
			if(timecount>7){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("EnemyGun");
					// Guns start below the screen at y -6, and FallDownMovement is given velocity
					// 1.
					newEnemy.position=new Vector3(Random.Range(-2f,2f),-6,0);
					newEnemy.GetComponent<EnemyBase>().Init();
					newEnemy.GetComponent<FallDownMovement>().velocity=1;
					// Fixed 2.5-second interval, so the 23 active seconds give about nine or ten
					// guns.
					spawnRate=2.5f;
				}
				
			}
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//fall rock changable
		case 36:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
					// The int Range gives x from -5 to 4, and each rock falls straight down at a
					// random speed between 1 and 3.
					newEnemy.position=new Vector3(Random.Range(-5,5),6,0);
					newEnemy.GetComponent<Rock>().Init();
					newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(0,Random.Range(-3f,-1f)));
					spawnRate=Random.Range(0f,2f);
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
	case 43:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){

					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("ChickBaloon");
					newEnemy.position=new Vector3(Random.Range(-6f,6f),5,0);
					newEnemy.GetComponent<EnemyBase>().Init();

						// Every balloon chicken is paired with a falling rock, unlike wave 34,
						// where the rock comes only half the time.
						newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Rock"+Random.Range(1,4));
						newEnemy.position=new Vector3(Random.Range(-5,5),6,0);
						newEnemy.GetComponent<Rock>().Init();
						newEnemy.GetComponent<Rock>().SetVelocity(new Vector3(0,Random.Range(-3f,-1f)));
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		//Ufo
		case 45:
			timecount-=Time.deltaTime;
			if(timecount>5){
				spawnRate-=Time.deltaTime;
				if(spawnRate<=0){
					Transform newEnemy=PathologicalGames.PoolManager.Pools["Enemy"].Spawn("Ufo");
					newEnemy.position=new Vector3(9,Random.Range(-0.5f,3),0);
					newEnemy.GetComponent<EnemyBase>().Init();
					newEnemy.GetComponent<EnemyBase>().Health=3;
					// The movement script and the Rigidbody2D are both set to move left at speed
					// 2, so the ufo crosses from the right edge at x 9.
					newEnemy.GetComponent<FallDownMovement>().velocity_x=-2;
					newEnemy.GetComponent<Rigidbody2D>().velocity=Vector2.right*-2;
					spawnRate=Random.Range(0f,1f);
				}
				
			}
			
			else if(!endSpawn){
				if(timecount<0){
					endSpawn=true;
					GameManager.instance.TotalEnemy-=1;
				}
			}
			break;
		}

	}
}
