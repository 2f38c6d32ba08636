using UnityEngine;
using UnityEngine.UI;

// The core and parameter fields of _2dxFX_AL_SandFX that its pieces use and no piece in the build declares,
// written from their callers; the defaults are those that the effects' parameter pieces show.
public partial class _2dxFX_AL_SandFX : MonoBehaviour
{
    [HideInInspector] public bool ActiveChange = true;
    [HideInInspector] public bool AddShadow = true;
    [HideInInspector] public bool ActiveUpdate = true;
    string shader = "2DxFX/AL/SandFX";
    [HideInInspector] [Range(0f, 1f)] public float _Alpha = 1f;
    [HideInInspector] [Range(0f, 4f)] public float Sand = 1f;
}
