using UnityEngine;
using UnityEngine.UI;

// The core and parameter fields of _2dxFX_AL_Hologram2 that its pieces use and no piece in the build declares,
// written from their callers; the defaults are those that the effects' parameter pieces show.
public partial class _2dxFX_AL_Hologram2 : MonoBehaviour
{
    [HideInInspector] public Material ForceMaterial;
    [HideInInspector] public bool ReceivedShadow;
    [HideInInspector] public int BlendMode;
    [HideInInspector] public int ShaderChange;
    Material tempMaterial;
    Material defaultMaterial;
    Image CanvasImage;
    SpriteRenderer CanvasSpriteRenderer;
    [HideInInspector] public bool ActiveChange = true;
    [HideInInspector] public bool AddShadow = true;
    [HideInInspector] public bool ActiveUpdate = true;
    string shader = "2DxFX/AL/Hologram2";
    [HideInInspector] [Range(0f, 1f)] public float _Alpha = 1f;
    [HideInInspector] public float Distortion = 1f;
    [HideInInspector] public float Speed = 1f;
    float _TimeX = 0f;
}
