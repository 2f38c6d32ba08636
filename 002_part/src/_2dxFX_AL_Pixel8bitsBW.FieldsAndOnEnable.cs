/*
 * Gives the SpriteRenderer or UI Image on this GameObject a material that uses the
 * "2DxFX/AL/Pixel8bitsBW" shader when the component is enabled. That material is either a new
 * hidden temporary one or the assigned ForceMaterial with its shader swapped. A "Sprites/Default"
 * material is created once and kept for later restoring. ShaderChange works as a mode flag read by
 * Update: 0 makes Update adopt ForceMaterial, and 1 makes it rebuild the temporary material. The
 * remaining helpers cache the renderer components or call UpdateInEditor.
 */
using UnityEngine;using UnityEngine.UI;[AddComponentMenu("2DxFX/Advanced Lightning/Pixel 8 Bits Black & White")][ExecuteInEditMode] [System.Serializable]public partial class _2dxFX_AL_Pixel8bitsBW : MonoBehaviour {[HideInInspector] public Material ForceMaterial;[HideInInspector] public bool ReceivedShadow;[HideInInspector] public int BlendMode;[HideInInspector] public int ShaderChange;[HideInInspector] public bool ActiveChange = true;Material tempMaterial;Material defaultMaterial;[HideInInspector] public bool AddShadow = true;[HideInInspector] public bool ActiveUpdate = true;Image CanvasImage;SpriteRenderer CanvasSpriteRenderer;string shader = "2DxFX/AL/Pixel8bitsBW";[HideInInspector] [Range(0.0f,1f)] public float _Alpha = 1f;[Range(0.01f,10f)] [HideInInspector] public float _Size = 1f;[Range(0.01f,10f)] [HideInInspector] public float _Offset = 1f;[HideInInspector] [Range(0.0f,10f)] public float _Offset2 = 1f;void OnEnable(){if(defaultMaterial == null){defaultMaterial = new Material(Shader.Find("Sprites/Default"));} 
// The renderer references are private and unserialized, so right after loading they are null and
// no material is assigned here until Update or AddFX fills them; when both exist, the
// SpriteRenderer wins.
if(ForceMaterial == null){ActiveChange = true;tempMaterial = new Material(Shader.Find(shader));tempMaterial.hideFlags = HideFlags.HideInHierarchy;if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}else if(CanvasImage != null){CanvasImage.material = tempMaterial;}}else{ForceMaterial.shader = Shader.Find(shader);ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
// AddFX fills only references that are still null, then sets ShaderChange to 1. When no
// ForceMaterial is set, the following Update rebuilds the temporary material.
if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}else if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}}void ShaderUpdate(){ShaderChange = 0; Update ();}public void Reset(){_Alpha = 1;ShaderUpdate();}public void AddFX(){if(CanvasImage == null && gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(CanvasSpriteRenderer == null && gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}ShaderChange = 1;Update ();}public void ShaderChanger(){ShaderChange = 0;Update ();}
/// <summary>
/// All four variants are identical and do nothing while ActiveUpdate is false.
/// </summary>
void CheckUpdateA(){if(ActiveUpdate == true){UpdateInEditor();}}void CheckUpdateB(){if(ActiveUpdate == true){UpdateInEditor();}}void CheckUpdateC(){if(ActiveUpdate == true){UpdateInEditor();}}void CheckUpdateD(){if(ActiveUpdate == true){UpdateInEditor();}}
/// <summary>
/// Unlike AddFX, these overwrite the cached reference whenever a component is found, and keep the
/// old reference when none is.
/// </summary>
void FindRenderersA(){if(gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}}
void FindRenderersB(){if(gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}}
void FindRenderersC(){if(gameObject.GetComponent<Image>() != null){CanvasImage = gameObject.GetComponent<Image>();}if(gameObject.GetComponent<SpriteRenderer>() != null){CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();}}
/// <summary>
/// RunFX and RefreshFX call UpdateInEditor without checking ActiveUpdate.
/// </summary>
void ClearShaderChangeA(){ShaderChange = 0;UpdateInEditor();}void ClearShaderChangeB(){ShaderChange = 0;UpdateInEditor();}public void RunFX(){UpdateInEditor();}public void RefreshFX(){UpdateInEditor();}}
