/*
 * Holds a flag and an array of renderers assigned in the inspector, with no logic.
 */
using UnityEngine;

public class ModelMeshRenderRef : MonoBehaviour
{
    public bool isQuadMeshRender;
    public Renderer[] skilledrenders;
}
