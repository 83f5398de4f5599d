/*
 * Each late update fits this camera's viewport to the screen area between topLeft and bottomRight
 * as seen by sourceCamera, and sets the orthographic size to fullSize times that area's height
 * fraction.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	private Camera mCam;

		// Use this for initialization
	private void Start () {
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	// Update is called once per frame
	private void LateUpdate () {
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y rises upward, so the bottom edge comes from br.y. On a 1000×500 screen, tl
			// (100,400) and br (600,150) give rect (0.1, 0.3, 0.5, 0.5).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			float size = fullSize * rect.height;

			// Assigning only on change avoids rewriting the camera each frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
