/*
 * Visible activates the panel's object, the state Program.Play watches.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public void Visible ()
	{
		gameObject.SetActive (true);
	}
}
