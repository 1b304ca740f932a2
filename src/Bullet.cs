using UnityEngine;

/// <summary>
/// A bullet fired by a cannon of the battle scene, known to the server by its ID.
/// </summary>
public class Bullet
{
    public ushort ID;
    public GameObject mObj;

    public Bullet(ushort id, GameObject obj)
    {
        ID = id;
        mObj = obj;
    }

    /// <summary>
    /// Removes the bullet's object; with show_eff a hit effect is left where it was.
    /// </summary>
    public void Destroy(bool show_eff)
    {
        if (mObj == null)
        {
            return;
        }
        if (show_eff)
        {
            GameObject eff = ResManager.LoadAsset<GameObject>(GameEnum.Fish_3D, "Prefabs/Effects/Eff_bullet_hit");
            if (eff != null)
            {
                GameObject obj = Object.Instantiate(eff, mObj.transform.parent);
                obj.transform.position = mObj.transform.position;
                PSLife.Begin(obj, null);
            }
        }
        Object.Destroy(mObj);
        mObj = null;
    }
}
