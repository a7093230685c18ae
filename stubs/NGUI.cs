// Plain stand-in for NGUI: the label text, sprite fill and alpha tween the game calls, drawing nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount;
}

public class TweenAlpha : MonoBehaviour
{
	public float from, to, duration;
	public float value;
	float factor;
	bool playing;

	public void ResetToBeginning ()
	{
		factor = 0;
		value = from;
	}

	public void PlayForward ()
	{
		playing = true;
	}

	void Update ()
	{
		if (playing) {
			factor = System.Math.Min (1, factor + Time.deltaTime / duration);
			value = from + (to - from) * factor;
		}
	}
}
