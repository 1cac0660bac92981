/*
 * On each FlyText event, clones flyObj1 under this transform at the UI point over a world
 * position, then sets its text and, if a third argument is given, its color.
 */
using UnityEngine;

public class FlyText : MonoBehaviour
{
	public Camera gameCamera;
	public Camera uiCamera;
	public FlyObj flyObj1;

	void Awake()
	{
		GameDispatcher.Add(GameEventName.FlyText, CallFlyText);
	}

	void CallFlyText(params object[] args)
	{
		FlyObj obj = Lib.AddObject<FlyObj>(flyObj1.gameObject, transform, true);

		Vector3 pos = (Vector3)args[0];
		// Viewport coordinates link the two cameras: world to viewport through gameCamera, then
		// back to world through uiCamera.
		pos = gameCamera.WorldToViewportPoint(pos);
		obj.transform.position = uiCamera.ViewportToWorldPoint(pos);

		pos = obj.transform.localPosition;
		pos.x = Mathf.FloorToInt(pos.x);
		pos.y = Mathf.FloorToInt(pos.y);
		pos.z = 0;
		obj.transform.localPosition = pos;

		obj.label1.text = (string)args[1];

		if (args.Length > 2)
		{
			obj.label1.color = (Color)args[2];
		}
	}
}
