/*
 * Turns scene fog to enableFog only while this camera renders, saving the global setting before
 * and restoring it after.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
public class CameraFog : MonoBehaviour
{
    bool previousFogState = false;
    [SerializeField]
    bool enableFog = true;

    void OnPreRender()
    {
        previousFogState = RenderSettings.fog;
        RenderSettings.fog = enableFog;
    }
    
    void OnPostRender()
    {
        RenderSettings.fog = previousFogState;
    }
}
