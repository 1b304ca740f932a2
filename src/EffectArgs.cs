/*
 * Stores an effect duration value on an object, defaulting to 1.
 */
using UnityEngine;

public class EffectArgs : MonoBehaviour
{
    public float duration = 1;
}
