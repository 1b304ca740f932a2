using UnityEngine;

/// <summary>
/// A fish of the battle scene: its config row and the model object that shows it.
/// </summary>
public class Fish
{
    public FishVo vo;
    public Transform Transform;
    public BoxCollider Collider;

    public Fish(FishVo vo, GameObject obj)
    {
        this.vo = vo;
        Transform = obj.transform;
        Collider = obj.GetComponentInChildren<BoxCollider>();
    }

    /// <summary>
    /// World position of the model.
    /// </summary>
    public Vector3 Position
    {
        get { return Transform.position; }
        set { Transform.position = value; }
    }
}
