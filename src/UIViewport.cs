using UnityEngine;

/// <summary>
/// Attaching this script to a camera and specifying the top left and bottom right transforms will
/// result in your camera rendering into the specified screen area as set by the scene boundaries.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeft = sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 bottomRight = sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Example: 1000x500 screen, corners at (100,400) and (600,100) give rect (0.1, 0.2,
			// 0.5, 0.6).
			Rect rect = new Rect(topLeft.x / Screen.width, bottomRight.y / Screen.height,
				(bottomRight.x - topLeft.x) / Screen.width, (topLeft.y - bottomRight.y) / Screen.height);
			float size = fullSize * rect.height;

			// Assign only on change so an unchanged frame writes nothing.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
