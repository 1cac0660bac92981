/*
 * Shows or hides an NGUI panel by playing whichever of its TweenAlpha, TweenScale and
 * TweenPosition components exist: forward for Show, in reverse for Hide, all with the same start
 * delay. A panel with none of them is left as it is.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour
{
	public static void Show(UIPanel panel, float delay = 0)
	{
		if (panel.GetComponent<TweenAlpha>() != null)
		{
			// The delay is written onto the tween, so it stays set for later plays of that tween.
			panel.GetComponent<TweenAlpha>().delay = delay;
			panel.GetComponent<TweenAlpha>().PlayForward();
		}
		if (panel.GetComponent<TweenScale>() != null)
		{
			panel.GetComponent<TweenScale>().delay = delay;
			panel.GetComponent<TweenScale>().PlayForward();
		}
		if (panel.GetComponent<TweenPosition>() != null)
		{
			panel.GetComponent<TweenPosition>().delay = delay;
			panel.GetComponent<TweenPosition>().PlayForward();
		}
	}
	
	public static void Hide(UIPanel panel, float delay = 0)
	{
		if (panel.GetComponent<TweenAlpha>() != null)
		{
			panel.GetComponent<TweenAlpha>().delay = delay;
			panel.GetComponent<TweenAlpha>().PlayReverse();
		}
		if (panel.GetComponent<TweenScale>() != null)
		{
			panel.GetComponent<TweenScale>().delay = delay;
			panel.GetComponent<TweenScale>().PlayReverse();
		}
		if (panel.GetComponent<TweenPosition>() != null)
		{
			panel.GetComponent<TweenPosition>().delay = delay;
			panel.GetComponent<TweenPosition>().PlayReverse();
		}
	}
}
