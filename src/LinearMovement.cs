using UnityEngine;

/// <summary>
/// Holds a 2D velocity value, and this class's own Update does nothing with it.
/// </summary>
public class LinearMovement : MonoBehaviour
{   // Use this for initialization        
	void Start ()
	{
	}
	
	public Vector2 velocity;
    
	// Update is called once per frame
	void Update ()
	{
	}
} 
