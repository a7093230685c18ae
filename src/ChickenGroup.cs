/*
 * Arranges pooled chickens into a grid under this object and sways the whole group from side to
 * side. Each Init overload spawns row × col chickens and tweens each one over two seconds to its
 * local slot. It then stores the grid span in w, picks a random start direction and adds the count
 * to TotalEnemy. Update moves the group at 0.5 units per second and reverses it near ±6.4.
 */
using UnityEngine;
using System.Collections;

public class ChickenGroup : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	public void AddWave (GameObject obj)
	{
		enabled = true;
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.up * 4;
		LeanTween.moveLocal (obj, Vector3.up * -3, 2);		
		velocity = 0.5f;
		// A fixed span of 10 is used as the group width in Update's edge checks.
		w = 10;
	}
	
	public Transform[] spawnPoint;
	public float width;
	public float height;
	int col;
	int row;
	float w;
	public void Init (int pCol, int pRow)
	{
		enabled = true;
		col = pCol;
		row = pRow;	
		for (int r = 0; r < row; r++) {
			for (int c = 0; c < col; c++) {
				Transform tran = PathologicalGames.PoolManager.Pools ["Enemy"].Spawn ("ChickNormal");
				// At wave 20 this passes 20 - 2 × 1.5 = 17 to Chicken.Init.
				tran.GetComponent<Chicken> ().Init (20 - WaveManager.instance.Wave / 10 * 1.5f);
				tran.GetComponent<Chicken> ().RandomColor ();
				tran.parent = transform;
				// Rows alternate between the first two spawn points, so more than one row needs
				// two entries.
				tran.position = spawnPoint [r % 2].position;
				Hashtable param = new Hashtable ();
				// With col 4 and width 1, the slot x values run -2, -1, 0, 1, and each row sits
				// one height lower.
				param.Add ("position", new Vector3 (-(width * col / 2) + c * width, -r * height, 0));
				param.Add ("islocal", true);
				param.Add ("time", 2);
				param.Add ("orienttopath", true);
				param.Add ("axis", "z");
				iTween.MoveTo (tran.gameObject, param);					
			}
		}
		w = width * col;
		// With int bounds, Random.Range returns 0 or 1, so both start directions are equally
		// likely.
		int dir = Random.Range (0, 2);
		if (dir == 0)
			velocity = -0.5f;
		else
			velocity = 0.5f;
		
		GameManager.instance.TotalEnemy += row * col;
	}
	
	public void Init (Vector3[] pathWay, int pCol, int pRow, float pTime)
	{
		enabled = true;
		col = pCol;
		row = pRow;	
		for (int r = 0; r < pRow; r++) {
			for (int c = 0; c < pCol; c++) {
				Transform tran = PathologicalGames.PoolManager.Pools ["Enemy"].Spawn ("ChickNormal");
				tran.GetComponent<Chicken> ().Init (20 - WaveManager.instance.Wave / 10 * 1.5f);
				tran.parent = transform;
				tran.localPosition = pathWay [0];
				// Each chicken gets its own copy of the path, whose last waypoint is its slot.
				// pathWay needs at least one element.
				pathWay [pathWay.Length - 1] = new Vector3 (-(width * col / 2) + c * width, -r * height, 0);
				Hashtable param = new Hashtable ();
				param.Add ("path", pathWay.Clone ());
				param.Add ("islocal", true);
				param.Add ("time", 2);
				param.Add ("orienttopath", true);
				param.Add ("axis", "z");
				iTween.MoveTo (tran.gameObject, param);					
			}
		}
		w = width * col;
		int dir = Random.Range (0, 2);
		if (dir == 0)
			velocity = -0.5f;
		else
			velocity = 0.5f;
		
		GameManager.instance.TotalEnemy += pRow * pCol;
	}
	
	float velocity;
	void Update ()
	{
		transform.position += Vector3.right * velocity * Time.deltaTime;
		
		// With w 4, width 1 and x 3.5, the sum 3.5 + 2 + 1 = 6.5 exceeds 6.4, so the group turns
		// left.
		if (transform.position.x + w / 2 + width > 6.4f)
			velocity = -0.5f;
		else if (transform.position.x - w / 2 - width < -6.4f)
			velocity = 0.5f;
	}
}
