using UnityEngine;

public class UIWinMove : MonoBehaviour
{
	public GameObject winMove;
	
	void Awake()
	{
		// winMove must be assigned; a null reference throws here.
		TweenAlpha Temp1 = winMove.GetComponent<TweenAlpha>();
		// Only tweens enabled on the source are copied.
		if (Temp1 != null && Temp1.enabled)
		{
			TweenAlpha Copy1 = gameObject.AddComponent<TweenAlpha>() as TweenAlpha;
			// Copies start disabled so they play only when triggered later.
			Copy1.enabled = false;
			Copy1.from = Temp1.from;
			Copy1.to = Temp1.to;
			Copy1.animationCurve = Temp1.animationCurve;
			Copy1.duration = Temp1.duration;
		}
		TweenScale Temp2 = winMove.GetComponent<TweenScale>();
		if (Temp2 != null && Temp2.enabled)
		{
			TweenScale Copy2 = gameObject.AddComponent<TweenScale>() as TweenScale;
			Copy2.enabled = false;
			Copy2.from = Temp2.from;
			Copy2.to = Temp2.to;
			Copy2.animationCurve = Temp2.animationCurve;
			Copy2.duration = Temp2.duration;
		}
		TweenPosition Temp3 = winMove.GetComponent<TweenPosition>();
		if (Temp3 != null && Temp3.enabled)
		{
			TweenPosition Copy3 = gameObject.AddComponent<TweenPosition>() as TweenPosition;
			Copy3.enabled = false;
			Copy3.from = Temp3.from;
			Copy3.to = Temp3.to;
			Copy3.animationCurve = Temp3.animationCurve;
			Copy3.duration = Temp3.duration;
		}
		// Removes only this script; the copied tweens remain.
		Destroy(this);
	}
}
