/*
 * Plain data only: a speed per object, and ParallaxItem records with a transform, follow target,
 * start position and speed.
 */
using UnityEngine;

[AddComponentMenu("Custom/MapObjParallax")]
public class MapObjParallax : MonoBehaviour
{
    public float speed = 1f;
}

public class ParallaxItem
{
    public Transform FollowTrans;
    public Vector3 InitedPos;
    public float Speed;
    public Transform Trans;
}
