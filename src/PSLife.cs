/*
 * Keeps a GameObject alive until its child particle systems finish, then runs a callback once and
 * destroys the object; Begin attaches or reuses the component and stores the callback.
 */
using System;
using UnityEngine;

public class PSLife : MonoBehaviour
{
    private Action cb;
    private ParticleSystem[] pslist;
    public float duration = 1f;

    private void Start()
    {
        // The child list is gathered only once, in Start, which runs before the first Update.
        if (pslist == null)
        {
            pslist = base.GetComponentsInChildren<ParticleSystem>();
        }
    }

    private void Update()
    {
        for (int i = 0; i < pslist.Length; i++)
        {
            // A looping system never blocks, and an object with no particle systems is destroyed
            // on its first Update.
            if (!pslist[i].isStopped && !pslist[i].main.loop)
            {
                return;
            }
        }
        StaticMn.TryCall(cb);
        // Cleared so the callback cannot run twice before Destroy takes effect at frame end.
        cb = null;
        Destroy(base.gameObject);
    }

    public static void Begin(GameObject go, Action cb)
    {
        PSLife life = go.GetComponent<PSLife>();
        if (life == null)
        {
            life = go.AddComponent<PSLife>();
        }
        // A second Begin replaces the earlier callback instead of adding to it.
        life.cb = cb;
    }
}
