/*
 * Spins the object about local Y at AngleSped per second, or when AngleSped is zero or less, by
 * the RotateSpd Euler rate.
 */
using UnityEngine;
public class AutoRotate : MonoBehaviour
{
    public Vector3 RotateSpd;
    public float AngleSped = 3.6f;
    public void Update()
    {
        if (AngleSped > 0)
        {
            transform.localEulerAngles += new Vector3(0, AngleSped * Time.deltaTime);
        }
        else
        {
            transform.Rotate(RotateSpd * Time.deltaTime);
        }
    }
}
