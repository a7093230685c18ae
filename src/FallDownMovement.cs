/*
 * Each time it is enabled, it sets Rigidbody2D velocity from both fields.
 */
using UnityEngine;

public class FallDownMovement : MonoBehaviour
{
	private void OnEnable ()
	{
		GetComponent<Rigidbody2D> ().velocity = Vector3.up * velocity + Vector3.right * velocity_x;
	}
	public float velocity;
	public float velocity_x;
}
