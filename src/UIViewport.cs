/*
 * Each frame, fits this camera's viewport to the screen region between two world points as seen by
 * a source camera, and scales its orthographic size to match.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(Camera)), AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {

	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;


	void Start () {
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate () {
		if (topLeft != null && bottomRight != null) {
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Normalized rect; for a 1000x1000 screen with tl at (100,500) and br at (300,200),
			// this gives x 0.1, y 0.2, width 0.2 and height 0.3.
			Rect scr = new Rect(tl.x/Screen.width, br.y/Screen.height, (br.x-tl.x)/Screen.width, (tl.y-br.y)/Screen.height);
			// With fullSize 1 and a height of 0.3, the orthographic size becomes 0.3.
			float param = fullSize * scr.height;
			if (scr != mCam.rect) mCam.rect = scr;
			if (mCam.orthographicSize != param) mCam.orthographicSize = param;
		}
	}
}
