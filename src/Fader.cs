/*
 * Full-screen NGUI texture that fades in through TweenAlpha on Show and out on Hide, and runs the
 * delegate from the latest non-null Show call when clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fader : MonoBehaviour
{
	public UITexture texture;

	private List<EventDelegate> callBack;

	public void Show(EventDelegate onClick)
	{
		texture.width = Screen.width + 8;
		texture.height = Screen.height + 8;
		// Cancels the parent's local offset so the texture sits at the grandparent's origin.
		transform.localPosition = new Vector3(-transform.parent.localPosition.x, -transform.parent.localPosition.y, 0);

		if (onClick != null)
		{
			callBack = new List<EventDelegate>();
			callBack.Add(onClick);
		}

		GetComponent<TweenAlpha>().PlayForward();
	}

	public void Hide()
	{
		GetComponent<TweenAlpha>().PlayReverse();
	}

	protected virtual void OnClick()
	{
		if (callBack != null)
		{
			EventDelegate.Execute(callBack);
		}
	}
}
