using UnityEngine;

[System.Serializable]
[AddComponentMenu("Rendering/Fog Layer")]
[RequireComponent(typeof(Camera))]
public class CamaraFog : MonoBehaviour {

    // Hack to hide the fog on images where the fog obscures the effect. Warning: a bit ugly...
    bool revertFogState;

    public void OnPreRender()
    {
        // Save the global fog flag before disabling it, so OnPostRender can put back whatever this
        // camera found.
        revertFogState = RenderSettings.fog;
        RenderSettings.fog = false;
    }

    public void OnPostRender()
    {
        RenderSettings.fog = revertFogState;
    }
}
