/*
 * At startup, copies each alpha, scale and position tween that is present and enabled on winMove
 * onto this object, then removes itself. The copies take the source's from, to, curve and duration
 * but start disabled, so they do not run until something enables them.
 */
using UnityEngine;

public class UIWinMove : MonoBehaviour
{
	public GameObject winMove;
	
	void Awake()
	{
		TweenAlpha alphaSource = winMove.GetComponent<TweenAlpha>();
		if (alphaSource != null && alphaSource.enabled)
		{
			TweenAlpha alphaCopy = gameObject.AddComponent<TweenAlpha>();
			alphaCopy.enabled = false;
			alphaCopy.from = alphaSource.from;
			alphaCopy.to = alphaSource.to;
			alphaCopy.animationCurve = alphaSource.animationCurve;
			alphaCopy.duration = alphaSource.duration;
		}
		TweenScale scaleSource = winMove.GetComponent<TweenScale>();
		if (scaleSource != null && scaleSource.enabled)
		{
			TweenScale scaleCopy = gameObject.AddComponent<TweenScale>();
			scaleCopy.enabled = false;
			scaleCopy.from = scaleSource.from;
			scaleCopy.to = scaleSource.to;
			scaleCopy.animationCurve = scaleSource.animationCurve;
			scaleCopy.duration = scaleSource.duration;
		}
		TweenPosition positionSource = winMove.GetComponent<TweenPosition>();
		if (positionSource != null && positionSource.enabled)
		{
			TweenPosition positionCopy = gameObject.AddComponent<TweenPosition>();
			positionCopy.enabled = false;
			positionCopy.from = positionSource.from;
			positionCopy.to = positionSource.to;
			positionCopy.animationCurve = positionSource.animationCurve;
			positionCopy.duration = positionSource.duration;
		}
		// Destroys only this component; the tween copies added above stay on the game object.
		Destroy(this);
	}
}
