/*
 * Each LateUpdate projects both corners through sourceCamera into screen pixels and turns them
 * into a normalized viewport rect. It then sizes the orthographic view to the rect's share of the
 * screen height, and it turns the camera off while topLeft is inactive.
 */
using UnityEngine;

/// <summary>
/// Fits this camera's viewport and orthographic size to the screen area between two corner transforms.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{

    public Camera sourceCamera;
    public Transform topLeft, bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = GetComponent<Camera>();
        // Camera.main is the fallback when no source camera is assigned.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate()
    {
        // If either corner is unset, the camera keeps its current rect and enabled state.
        if (topLeft != null && bottomRight != null)
        {
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Screen y grows upward, so bottomRight gives the rect's bottom edge: on a
                // 1000x500 screen, p0 (100,400) and p1 (600,100) give (0.1, 0.2, 0.5, 0.6).
                Rect rect = new Rect(p0.x / Screen.width, p1.y / Screen.height,
                    (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);

                // With a fullSize of 1 and a rect height of 0.6, the orthographic size is 0.6.
                float yMax = fullSize * rect.height;

                if (rect != mCam.rect) mCam.rect = rect;
                if (mCam.orthographicSize != yMax) mCam.orthographicSize = yMax;
                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
