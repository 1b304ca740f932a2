/*
 * Dragging horizontally spins mTfFish about its up axis by 0.3 degrees per unit.
 */
using UnityEngine;


public class DragRotate : UIDragDropItem
{
    public Transform mTfFish;
    protected override void OnDragDropMove(Vector2 delta)
    {
       mTfFish.Rotate(Vector3.up,-delta.x*0.3f);
    }
}
