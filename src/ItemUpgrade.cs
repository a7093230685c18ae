/*
 * Init sends the item straight down at velocity units per second.
 */
using UnityEngine;

public class ItemUpgrade : MonoBehaviour
{
	public float velocity;

	public void Init ()
	{
		GetComponent<Rigidbody2D> ().velocity = Vector3.up * -velocity;
	}
}
