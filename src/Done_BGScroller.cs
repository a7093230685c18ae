using UnityEngine;

public class Done_BGScroller : MonoBehaviour
{
	public float tileSize;

	// Scrolls one tile down; a background already a tile down first goes back up, so it never runs out.
	public void NextWave ()
	{
		if (transform.localPosition.y <= -tileSize)
			transform.localPosition += Vector3.up * tileSize;
		LeanTween.moveLocal (gameObject, transform.localPosition + Vector3.up * -tileSize, 2);
	}
}
