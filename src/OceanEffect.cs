/*
 * Puts the camera at depth -1 and turns on exponential, fully transparent white fog at density
 * 0.001 through the global RenderSettings, then switches fog on and off as the component is
 * enabled, disabled or destroyed.
 */
using UnityEngine;

public class OceanEffect : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Camera>().depth = -1f;
        // RenderSettings is scene-wide, so disabling or destroying this component turns fog off
        // for every camera.
        RenderSettings.fog = true;
        RenderSettings.fogColor = new Color(1f, 1f, 1f, 0f);
        RenderSettings.fogDensity = 0.001f;
        RenderSettings.fogMode = FogMode.Exponential;
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
        RenderSettings.fog = false;
    }

    private void OnEnable()
    {
        RenderSettings.fog = true;
    }

    private void OnDisable()
    {
        RenderSettings.fog = false;
    }
}
