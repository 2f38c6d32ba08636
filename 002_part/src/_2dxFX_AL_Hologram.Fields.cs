using UnityEngine;
using UnityEngine.UI;

// The core and parameter fields of _2dxFX_AL_Hologram that its pieces use and no piece in the build declares,
// written from their callers; the defaults are those that the effects' parameter pieces show.
public partial class _2dxFX_AL_Hologram : MonoBehaviour
{
    [HideInInspector] public Material ForceMaterial;
    [HideInInspector] public bool ReceivedShadow;
    [HideInInspector] public int BlendMode;
    [HideInInspector] public int ShaderChange;
    Material tempMaterial;
    Material defaultMaterial;
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;
    float _TimeX = 0f;
}
