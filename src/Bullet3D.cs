using UnityEngine;

/// <summary>
/// A bullet of the 3D battle scene (hero and branch bullets), known to the server by its ID.
/// </summary>
public class Bullet3D
{
    public ushort ID;
    public GameObject mObj;

    public Bullet3D(ushort id, GameObject obj)
    {
        ID = id;
        mObj = obj;
    }

    public void Destroy()
    {
        if (mObj != null)
        {
            Object.Destroy(mObj);
            mObj = null;
        }
    }
}
