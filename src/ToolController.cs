using UnityEngine;

/// <summary>
/// Drags a tool, fruit or medicine: NGUI's press and release reach its scripts as OnParentPressed
/// and OnParentRelease. Disabled, it neither drags nor passes them on.
/// </summary>
public class ToolController : MonoBehaviour
{
    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            BroadcastMessage(isPressed ? "OnParentPressed" : "OnParentRelease");
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled)
        {
            transform.localPosition += (Vector3)delta;
        }
    }
}
