using UnityEngine;

/// <summary>
/// Attaching this script to a camera lets you specify its top left and bottom right corners
/// using world coordinates, moving and adjusting camera's rectangle and orthographic size accordingly.
/// You can use this component to attach a camera to a specific point on the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Cached source camera
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left world coordinate of the camera's rectangle on-screen
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right world coordinate of the camera's rectangle on-screen
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Multiplier applied to the rectangle's height to get the camera's orthographic size.
	/// </summary>

	public float fullSize = 1.0f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport units run 0 to 1 with y growing upward, so the bottom-right point gives the
			// rect's y. Example: tl.x 100 and br.x 300 on a 1000-pixel screen give x 0.1 and width
			// 0.2.
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// The orthographic size follows the rect's height fraction. With fullSize 1 and height
			// 0.25, the size is 0.25.
			float ratio = fullSize * rect.height;

			// Each property is assigned only when its value differs from the current one.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != ratio) mCam.orthographicSize = ratio;
		}
	}
}
