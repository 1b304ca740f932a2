/*
 * Moves the object's local position from the origin out to mTarget and back again in an endless
 * loop, taking mCD seconds for each leg.
 */
using UnityEngine;

public class AnimScale : MonoBehaviour
{
    private float _time;
    public Vector3 mTarget = new Vector3(0, 20, 0);
    public float mCD = 1.8f;

    void Update()
    {
        _time += Time.deltaTime;

        // t runs from 0 to 2 per cycle; for example, with mCD 1.8 at 2.7 s, t is 1.5, so the
        // return leg is halfway back.
        float t = _time / mCD;
        while (t > 2)
        {
            t -= 2;
        }

        if (t > 1)
        {
            transform.localPosition = Vector3.Lerp(mTarget, Vector3.zero, t - 1);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(Vector3.zero, mTarget, t);
        }
    }
}
