/*
 * Fill-sprite bar: Binding sets the fill fraction, and Active refills the bar and restarts its
 * alpha tween.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
	public UISprite progress;

	public void Binding (float value)
	{
		progress.fillAmount = value;
	}

	public void Active ()
	{
		gameObject.SetActive(true);
		progress.fillAmount = 1f;
		
		GetComponent<TweenAlpha> ().ResetToBeginning();
		GetComponent<TweenAlpha> ().PlayForward();
	}
 
	public void Deactive ()
	{
		gameObject.SetActive(false); 
	}
}
