using UnityEngine;
using System.Collections;

/// <summary>
/// Sends chickens one after another around a path, each looping it until it is shot.
/// </summary>
public class ChickenPath : MonoBehaviour
{
	Vector3[] points;
	int count;
	float time;
	int spawned;

	public void Init (Vector3[] pPoints, int pCount, float pTime)
	{
		points = pPoints;
		count = pCount;
		time = pTime;
		spawned = 0;
		SpawnNext ();
	}

	void SpawnNext ()
	{
		Transform tran = PathologicalGames.PoolManager.Pools ["Enemy"].Spawn ("ChickOriend");
		tran.position = points [0];
		tran.GetComponent<ChickenOriend> ().Init ();
		Hashtable param = new Hashtable ();
		param.Add ("path", points);
		param.Add ("time", time);
		param.Add ("easetype", iTween.EaseType.linear);
		param.Add ("looptype", iTween.LoopType.loop);
		iTween.MoveTo (tran.gameObject, param);
		spawned++;
		if (spawned < count)
			Invoke ("SpawnNext", time / count);
	}
}
