// Stand-in for NGUI: UIRect, the base of widgets and panels. Holds only the alpha contract;
// NGUI's anchoring is not modelled.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}
