/*
 * Visible activates the review panel's object, showing the prompt.
 */
using UnityEngine;

public class Reivew : MonoBehaviour
{
	public void Visible ()
	{
		gameObject.SetActive (true);
	}
}
