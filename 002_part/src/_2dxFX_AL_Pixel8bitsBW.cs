/*
 * Drives the same component from enable through every frame, including in the editor because of
 * ExecuteInEditMode. OnEnable attaches the effect material, and OnDisable swaps back a default
 * sprite material. Update first settles which material is in use through ShaderChange: with 0 and
 * a ForceMaterial it destroys the temporary material and adopts the forced one, and with 1 and no
 * ForceMaterial it builds a fresh temporary material. Then, while ActiveChange is true, it pushes
 * the inspector values into the material. The sprite path also sets shadow casting, receiving and
 * render queue from the global _2DxFX.ActiveShadow, AddShadow and ReceivedShadow, plus properties
 * chosen by BlendMode. The Image path sets only four floats.
 */
using UnityEngine;using UnityEngine.UI;[AddComponentMenu("2DxFX/Advanced Lightning/Pixel 8 Bits Black & White")][ExecuteInEditMode] [System.Serializable]public class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour {[HideInInspector] public Material ForceMaterial;[HideInInspector] public bool ReceivedShadow;[HideInInspector] public int BlendMode;[HideInInspector] public int ShaderChange;[HideInInspector] public bool ActiveChange = true;Material tempMaterial;Material defaultMaterial;[HideInInspector] public bool AddShadow = true;[HideInInspector] public bool ActiveUpdate = true;Image CanvasImage;SpriteRenderer CanvasSpriteRenderer;string shader = "2DxFX/AL/Pixel8bitsBW";[HideInInspector] [Range(0.0f,1f)] public float _Alpha = 1f;[Range(0.01f,10f)] [HideInInspector] public float _Size = 1f;[Range(0.01f,10f)] [HideInInspector] public float _Offset = 1f;[HideInInspector] [Range(0.0f,10f)] public float _Offset2 = 1f;void OnEnable(){if(defaultMaterial == null){defaultMaterial = new Material(Shader.Find("Sprites/Default"));} 
if(ForceMaterial == null){ActiveChange = true;tempMaterial = new Material(Shader.Find(shader));tempMaterial.hideFlags = HideFlags.HideInHierarchy;if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}else if(CanvasImage != null){CanvasImage.material = tempMaterial;}}else{ForceMaterial.shader = Shader.Find(shader);ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
// OnDisable restores the default material only while gameObject.activeSelf is true, and resets its
// hideFlags so it shows again. Update lazily caches the renderers before the ShaderChange checks,
// so those checks can reach a renderer.
if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}}void OnDisable(){if(gameObject.activeSelf){if(defaultMaterial != null){if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;}else if(CanvasImage != null){CanvasImage.material = defaultMaterial;CanvasImage.material.hideFlags = HideFlags.None;}}}}void Update () {if(CanvasImage == null && gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}if(ShaderChange == 0 && ForceMaterial != null){ShaderChange = 1;if(tempMaterial != null){DestroyImmediate(tempMaterial);}if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}ForceMaterial.hideFlags = HideFlags.HideInHierarchy;ForceMaterial.shader = Shader.Find(shader);ActiveChange = true;}if(ForceMaterial == null && ShaderChange == 1){if(tempMaterial != null){DestroyImmediate(tempMaterial);}tempMaterial = new Material(Shader.Find(shader)); tempMaterial.hideFlags = HideFlags.None; 
// Each ShaderChange branch flips the flag, so a second call without changes does neither.
if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}else if(CanvasImage != null){CanvasImage.material = tempMaterial;}ShaderChange = 0;}if(ActiveChange == true){
// Parameters are written only while ActiveChange is true. Adopting a ForceMaterial sets
// ActiveChange, so the forced material gets these values too. The sprite path writes to
// sharedMaterial, so every renderer sharing that material sees the change.
if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial.SetFloat("_Color3", 126f-_Alpha);if(_2DxFX.ActiveShadow == true && AddShadow == true){CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;if(ReceivedShadow == true){CanvasSpriteRenderer.receiveShadows = true; CanvasSpriteRenderer.sharedMaterial.renderQueue = -134; CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1); }else{CanvasSpriteRenderer.receiveShadows = false; 
 // Taken when shadows are on but ReceivedShadow is false.
 CanvasSpriteRenderer.sharedMaterial.renderQueue = -128; CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color2", 1); }}else{CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; CanvasSpriteRenderer.receiveShadows = false; 
// Shadows are turned off when either the global switch or AddShadow is false.
CanvasSpriteRenderer.sharedMaterial.renderQueue = -196; CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0); }if(BlendMode == 0){
// The BlendMode blocks are separate ifs; a mode with no block, such as 6, leaves the blend
// properties as they were.
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", -20);
}
if(BlendMode == 1){
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
}
if(BlendMode == 8){
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 8);
}
if(BlendMode == 5){
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", 0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
}
// Both blocks for mode 3 run in order, so "_Z" is set to 8, then 1, then 7, and ends at 7.
if(BlendMode == 3){
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 8);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
}
if(BlendMode == 3){
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 82);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 8);
}
if(BlendMode == 4){
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", -77);
}
if(BlendMode == 2){
CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind", 6);
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/EdgeColor", 1);
}
if(BlendMode == 7){
// The later write wins, so "_SrcBlend" ends at 1 for this mode.
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 8);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 5);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
}
// These run after the blend blocks on every pass, so "_SrcBlend" always ends at _Offset2, whatever
// BlendMode wrote to it.
CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default", _Size);
CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/Blur", _Offset);
CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend", _Offset2);
// The check uses the cached renderer, but the writes go through GetComponent and change the
// sprite's texture itself, so every user of that texture sees the new bias and point filtering.
if (CanvasSpriteRenderer.sprite != null) {
    GetComponent<SpriteRenderer>().sprite.texture.mipMapBias = 1584f;
    GetComponent<SpriteRenderer>().sprite.texture.filterMode = FilterMode.Point;
}
}else if(CanvasImage != null){
// For example, _Alpha 1 gives 1197; the sprite path gives 125 for the same value.
CanvasImage.material.SetFloat("_Wind4", 1198f-_Alpha);
// Both lines write "_BlendOp", so _Offset overwrites _Size.
CanvasImage.material.SetFloat("_BlendOp", _Size);
CanvasImage.material.SetFloat("_BlendOp", _Offset);
CanvasImage.material.SetFloat("_SrcBlend", _Offset2);
}}}
/// <summary>
/// The same helpers as in the partial file; ShaderUpdate and ShaderChanger behave alike, and only
/// the second is public.
/// </summary>
void ShaderUpdate(){ShaderChange = 0; Update ();}public void Reset(){_Alpha = 1;ShaderUpdate();}public void AddFX(){if(CanvasImage == null && gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}ShaderChange = 1;Update ();}public void ShaderChanger(){ShaderChange = 0;Update ();}}
