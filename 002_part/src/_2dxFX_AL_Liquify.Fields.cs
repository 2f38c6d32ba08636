using UnityEngine;
using UnityEngine.UI;

// The core and parameter fields of _2dxFX_AL_Liquify that its pieces use and no piece in the build declares,
// written from their callers; the defaults are those that the effects' parameter pieces show.
public partial class _2dxFX_AL_Liquify : MonoBehaviour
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
    string shader = "2DxFX/AL/Liquify";
    [HideInInspector] [Range(0f, 1f)] public float _Alpha = 1f;
    [HideInInspector] public Texture2D __MainTex2;
    [HideInInspector] [Range(0f, 1f)] public float TurnToLiquid = 0.052f;
    [HideInInspector] [Range(0f, 32f)] public float Heat = 4f;
    [HideInInspector] [Range(0f, 4f)] public float Speed = 1f;
    [HideInInspector] [Range(0f, 1f)] public float EValue = 1f;
    [HideInInspector] public float Light = 3f;
}
