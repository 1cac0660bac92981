// Stand-in for NGUI (not served by any registry): the widgets, tweens and event delegates that src/
// and the start use, written from their callers.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
	public int depth;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
	public int width;
	public int height;
}

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// True while the pointer is over a widget.
	/// </summary>
	public static bool isOverUI;
}

public class EventDelegate
{
	public delegate void Callback();

	private Callback callback;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate item in list)
		{
			item.callback();
		}
	}
}

/// <summary>
/// After the delay, moves from where it stands toward to (forward) or from (reverse) over the
/// duration, and disables itself when it arrives. An enabled tween plays forward from its start.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float delay;
	public AnimationCurve animationCurve = new AnimationCurve();

	private Direction direction = Direction.Forward;
	private float factor;
	private float waited;

	public void PlayForward()
	{
		Play(Direction.Forward);
	}

	public void PlayReverse()
	{
		Play(Direction.Reverse);
	}

	private void Play(Direction value)
	{
		direction = value;
		waited = 0;
		enabled = true;
	}

	protected void Update()
	{
		waited += Time.deltaTime;
		if (waited < delay)
		{
			return;
		}
		factor = Mathf.Clamp01(factor + (int)direction * Time.deltaTime / duration);
		Sample(factor);
		if (factor == (direction == Direction.Forward ? 1 : 0))
		{
			enabled = false;
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from;
	public float to = 1;

	protected override void Sample(float factor)
	{
		GetComponent<UIPanel>().alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
