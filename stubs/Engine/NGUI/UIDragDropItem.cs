// Stand-in for NGUI: UIDragDropItem, an object the player drags. A drag reaches it as the
// "OnDrag" message with the pointer's movement, which goes to OnDragDropMove; by default that
// moves the object along. Doesn't: drop targets, cloning on drag, long-press start.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    protected virtual void OnDrag(Vector2 delta)
    {
        if (enabled)
        {
            OnDragDropMove(delta);
        }
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        transform.localPosition += (Vector3)delta;
    }
}
