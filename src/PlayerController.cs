/*
 * Each GetHit takes a life; at zero or below the ship hides and gameOver shows.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static PlayerController instance;
	public int life;
	public GameOver gameOver;

	void Awake ()
	{
		instance = this;
	}

	public void GetHit ()
	{
		life--;
		if (life <= 0) {
			gameObject.SetActive (false);
			gameOver.Visible ();
		}
	}
}
