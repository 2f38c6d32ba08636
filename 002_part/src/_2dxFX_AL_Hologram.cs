/*
 * Drives the material of a SpriteRenderer or UI Image on the same GameObject, and prefers the
 * SpriteRenderer whenever both references are set. Awake or Setup builds a fallback material from
 * "Sprites/Default", then installs either a private material made from the shader name or the
 * assigned ForceMaterial. Refresh and Redraw swap between those two as ForceMaterial appears or
 * disappears, tracked by ShaderChange. While ActiveChange is true, they also write shadow
 * settings, blend-mode properties and an advancing _TimeX into the material. The teardown and
 * disable methods put the fallback material back under the conditions each one checks, and
 * CanvasImage, CanvasSpriteRenderer, tempMaterial, defaultMaterial, ShaderChange and _TimeX are
 * the state these methods share.
 */
using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.Rendering;

/// <summary>
/// Add this component to enable hologram effect on any gameobject that contains a Sprite or UI.Image component
/// </summary>
public partial class _2dxFX_AL_Hologram : MonoBehaviour
{
 
 /// <summary>
 /// Bridge, XBridge and Bridge2 each just forward to OnReiceivedShadow2DxFX, so any of them can
 /// serve as a public entry point for it.
 /// </summary>
 public void Bridge()
 {
  OnReiceivedShadow2DxFX();
 }
 
 public void XBridge()
 {
  OnReiceivedShadow2DxFX();
 }
 
 /// <summary>
 /// Only outside play mode in the editor does this discard the private material and put
 /// defaultMaterial back; in play mode it only caches the Image. The restore is also skipped when
 /// the GameObject itself is inactive.
 /// </summary>
 void _2dxFX_AL_Hologram_OnDestroy()
 {
  // The Image is cached only if one exists and the cache is still empty, so a reference set
  // beforehand is kept.
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  if (CanvasImage == null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
  if (!Application.isPlaying)
   {
    if (Application.isEditor)
   {
    if (tempMaterial != null)
    {
    // DestroyImmediate is used here because the deferred Destroy may not be called in edit mode.
    DestroyImmediate(tempMaterial);
    }
    
    if (gameObject.activeSelf == true && defaultMaterial != null)
    {
  
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
   // The hide flag goes on the material just assigned, which is defaultMaterial, so it stays out
   // of the Inspector.
   CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
   }
   
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = defaultMaterial;
   CanvasImage.material.hideFlags = HideFlags.HideInInspector;
   }
  
   }
    }
  return;
   }
 }
 
 /// <summary>
 /// Performs the same edit-mode restore as _2dxFX_AL_Hologram_OnDestroy; in play mode nothing
 /// beyond caching the Image happens.
 /// </summary>
 void _2dxFX_AL_Hologram_Destroy()
 {
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  if (CanvasImage == null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
  if (!Application.isPlaying)
   {
    if (Application.isEditor)
   {
    if (tempMaterial != null)
    {
    DestroyImmediate(tempMaterial);
    }
    
    if (gameObject.activeSelf == true && defaultMaterial != null)
    {
  
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
   CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
   }
   
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = defaultMaterial;
   CanvasImage.material.hideFlags = HideFlags.HideInInspector;
   }
  
   }
    }
   }
 }
 
 /// <summary>
 /// Same edit-mode restore, except that an Image gets its material's hide flags cleared so
 /// defaultMaterial shows in the Inspector, while a SpriteRenderer still gets HideInInspector.
 /// </summary>
 void _2dxFX_AL_Hologram_DestroyShowImage()
 {
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  if (CanvasImage == null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
  if (!Application.isPlaying)
   {
    if (Application.isEditor)
   {
    if (tempMaterial != null)
    {
    DestroyImmediate(tempMaterial);
    }
    
    if (gameObject.activeSelf == true && defaultMaterial != null)
    {
  
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
   CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
   }
   
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = defaultMaterial;
   CanvasImage.material.hideFlags = HideFlags.None;
   }
  
   }
    }
   }
 }
 
 /// <summary>
 /// Mirror of the previous method: a SpriteRenderer's restored material is made visible, while an
 /// Image's stays HideInInspector.
 /// </summary>
 void _2dxFX_AL_Hologram_DestroyShowSprite()
 {
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  if (CanvasImage == null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
  if (!Application.isPlaying)
   {
    if (Application.isEditor)
   {
    if (tempMaterial != null)
    {
    DestroyImmediate(tempMaterial);
    }
    
    if (gameObject.activeSelf == true && defaultMaterial != null)
    {
  
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
   CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
   }
   
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = defaultMaterial;
   CanvasImage.material.hideFlags = HideFlags.HideInInspector;
   }
  
   }
    }
   }
 }
 
   public void Bridge2()
  {
   OnReiceivedShadow2DxFX();
  }
  
  /// <summary>
  /// ActiveUpdate gates both this method and the next one; with it false, neither XUpdate nor
  /// OnReiceivedShadow2DxFX is called.
  /// </summary>
  void _2dxFX_AL_Hologram_ActiveUpdate()
  {
   if (ActiveUpdate)
   {
    XUpdate();
   }
  }
  
  void _2dxFX_AL_Hologram_CheckUpdate()
  {
   if (ActiveUpdate)
   {
    OnReiceivedShadow2DxFX();
   }
  }

  /// <summary>
  /// This method looks up only the Image, so a sprite target is installed only if
  /// CanvasSpriteRenderer is already referenced; with neither reference set, no material is
  /// assigned at all.
  /// </summary>
  void _2dxFX_AL_Hologram_Awake()
  {
   if (GetComponent<UnityEngine.UI.Image>() != null)
   {
    if (CanvasImage == null)
   {
    CanvasImage = GetComponent<UnityEngine.UI.Image>();
   }
   }

   
   
   // defaultMaterial is built only once, and it is the material every restore path falls back to.
   if (defaultMaterial == null)
   {
   defaultMaterial = new Material(Shader.Find("Sprites/Default"));
   }
   
   // Without ForceMaterial, a new private material is made from the shader name and ActiveChange
   // is cleared, so Refresh and Redraw write no properties until it is set true again. With
   // ForceMaterial, that shared material's shader is replaced instead, which every other user of
   // that material also sees.
   if (ForceMaterial == null)
   {
   ActiveChange = false;
   tempMaterial = new Material(Shader.Find(shader));
   tempMaterial.hideFlags = HideFlags.HideInInspector;
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
   }
   else
   if (CanvasImage != null)
   {
  CanvasImage.material = tempMaterial;
   }
   }
   else
   {
   ForceMaterial.shader = Shader.Find(shader);
   ForceMaterial.hideFlags = HideFlags.HideInInspector;
      if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
   }
   else
   if (CanvasImage != null)
   {
  CanvasImage.material = ForceMaterial;
   }
   }
  }
  
  /// <summary>
  /// Same flow as Awake.
  /// </summary>
  void _2dxFX_AL_Hologram_Setup()
  {
   if (GetComponent<UnityEngine.UI.Image>() != null)
   {
    if (CanvasImage == null)
   {
    CanvasImage = GetComponent<UnityEngine.UI.Image>();
   }
   }
   
   if (defaultMaterial == null)
   {
   defaultMaterial = new Material(Shader.Find("Sprites/Default"));
   }
   
   if (ForceMaterial == null)
   {
   ActiveChange = false;
   // Each call creates a new tempMaterial and points the field at it before assigning it to the
   // target.
   tempMaterial = new Material(Shader.Find(shader));
   tempMaterial.hideFlags = HideFlags.HideInInspector;
   if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
   }
   else
   if (CanvasImage != null)
   {
  CanvasImage.material = tempMaterial;
   }
   }
   else
   {
   ForceMaterial.shader = Shader.Find(shader);
   ForceMaterial.hideFlags = HideFlags.HideInInspector;
      if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
   }
   else
   if (CanvasImage != null)
   {
  CanvasImage.material = ForceMaterial;
   }
   }
  }
  
  /// <summary>
  /// There is no play-mode check here, so the restore runs in both modes. It still requires
  /// gameObject.activeSelf, so a GameObject that has been set inactive keeps its effect material.
  /// </summary>
  void _2dxFX_AL_Hologram_OnDisable()
 {
 if (GetComponent<UnityEngine.UI.Image>() != null)
 {
  if (CanvasImage == null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
 }
 
  if (gameObject.activeSelf == true && defaultMaterial != null)
  {
  
  if (CanvasSpriteRenderer != null)
  {
  CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
  CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
  }
  
  else
  if (CanvasImage != null)
  {
  CanvasImage.material = defaultMaterial;
  CanvasImage.material.hideFlags = HideFlags.HideInInspector;
  }
  
  }
 }
 
  /// <summary>
  /// Resetting ShaderChange to 0 lets the next Refresh or Redraw re-install ForceMaterial, if one
  /// is set, and reassign its shader.
  /// </summary>
  void _2dxFX_AL_Hologram_Change()
 {
  ShaderChange = 0;
  OnReiceivedShadow2DxFX();
 }
 
/// <summary>
/// Each call first fills in missing target references, then runs the ShaderChange swap, then, only
/// when ActiveChange is true, writes properties and advances _TimeX by Time.deltaTime times Speed.
/// </summary>
void _2dxFX_AL_Hologram_Refresh()
 {
  if (CanvasImage == null)
  {
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
 
 // Unlike the setup methods, this also looks up the SpriteRenderer, so a sprite target becomes
 // known here.
 if (CanvasSpriteRenderer == null)
 {
  if (GetComponent<SpriteRenderer>() != null)
  {
 CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
 }
 }

 // ShaderChange acts as a two-state latch. At 0 with ForceMaterial set, the private material is
 // destroyed, ForceMaterial is installed and the flag becomes 1, so later calls skip this block.
 // If ForceMaterial is later cleared while the flag is 1, the block below builds a new private
 // material and sets the flag back to 0.
 if (ShaderChange == 0)
  {
  if (ForceMaterial != null)
  {
  ShaderChange = 1;
  if (tempMaterial != null)
  {
  DestroyImmediate(tempMaterial);
  }
    if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
   }
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = ForceMaterial;
   }

  // The forced material stays visible and is saved like any other asset.
  ForceMaterial.hideFlags = HideFlags.None;
  ForceMaterial.shader = Shader.Find(shader);
  }

 }


  if (ForceMaterial == null)
  {
  if (ShaderChange == 1)
  {
  if (tempMaterial != null)
  {
  DestroyImmediate(tempMaterial);
  }
  // ShaderChange goes back to 0 below, so each shader change rebuilds the private material
  // once.
  tempMaterial = new Material(Shader.Find(shader));
  // DontSave keeps this material out of the saved scene and out of unused-asset unloading, unlike
  // the HideInInspector used by Awake and Redraw.
  tempMaterial.hideFlags = HideFlags.DontSave;
  
  
    if (CanvasSpriteRenderer != null)
   {
  CanvasSpriteRenderer.sharedMaterial = tempMaterial;
   }
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = tempMaterial;
   }
    ShaderChange = 0;
  }
 
  }
  
 
// Only the SpriteRenderer path handles shadows and BlendMode; an Image target gets just alpha,
// distortion and time values. Writing sharedMaterial affects every renderer that uses the same
// material.
if (ActiveChange == true)
{
 if (CanvasSpriteRenderer != null)
 {
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 9f - _Alpha);
 
  // Shadows need both _2DxFX.ActiveShadow and AddShadow; otherwise casting and receiving are
  // switched off and the render queue is set to 0.
  if (_2DxFX.ActiveShadow == true && AddShadow == true)
 {
 CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
 if (ReceivedShadow == true)
 {
 CanvasSpriteRenderer.receiveShadows = true;
 CanvasSpriteRenderer.sharedMaterial.renderQueue = 1;
 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
 }
 else
 {
 CanvasSpriteRenderer.receiveShadows = false;
 CanvasSpriteRenderer.sharedMaterial.renderQueue = 1;
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1); 
 } 
 }
 else
 {
 CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
 CanvasSpriteRenderer.receiveShadows = false;
 CanvasSpriteRenderer.sharedMaterial.renderQueue = 0;
 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1);
 }
 
 // The BlendMode checks are separate ifs, not a chain, so several blocks can run for one mode and
 // the last write to a property wins. For example, BlendMode 0 sets _BlendOp to 60, then 14, then
 // 1, leaving 1, while BlendMode 6 matches none of these blocks.
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 60);
}
 
 if (BlendMode == 1)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
}
 
  if (BlendMode == 2)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 241);
}
 
  if (BlendMode == 4)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
}
 
  if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0);
}
 
  if (BlendMode == 1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 60);
}

 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 60);
}
 
  if (BlendMode == 7)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
}
 
  if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 14);
}
 
  if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
}
 
  if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("__Color", 15);
}
 
  if (BlendMode == 7)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
}
 
  if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 23);
}
 
  if (BlendMode == 3)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 72);
}
 
  if (BlendMode == 7)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2);
}
 
  if (BlendMode == 5)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Light", 34);
}

 // For example, Speed 2 and a deltaTime of 0.02 add 0.04 per call; once _TimeX passes 2058 it
 // drops back to 0.
 _TimeX = _TimeX + Time.deltaTime * Speed;
  if (_TimeX > 2058)
  _TimeX = 0;


 // Both calls write _DstBlend, so the value left is 1196 plus _TimeX, such as 1196.5 at _TimeX
 // 0.5; this also replaces the value written at the top of the block.
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", Distortion);
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 1196f + _TimeX);
 }
 else
 if (CanvasImage != null)
 {
  CanvasImage.material.SetFloat("_BlendOp", 562f - _Alpha);
  
   _TimeX = _TimeX + Time.deltaTime * Speed;
  // Once past 136, _TimeX restarts at 0.
  if (_TimeX > 136)
  _TimeX = 0;
  
  
   CanvasImage.material.SetFloat("_Alpha", Distortion);
 // For example, at _TimeX 0.25 this writes 959.25. Because _TimeX wraps at 136 here but at 2058 on
 // the sprite path, the same field cycles differently depending on which target is set.
 CanvasImage.material.SetFloat("_SrcBlend", 959f + _TimeX);
 }
 }
  }
  
/// <summary>
/// Same structure as Refresh, but the private material gets HideInInspector instead of DontSave,
/// ForceMaterial is hidden rather than shown, and different constants are written.
/// </summary>
void _2dxFX_AL_Hologram_Redraw()
 {
  if (CanvasImage == null)
  {
  if (GetComponent<UnityEngine.UI.Image>() != null)
  {
  CanvasImage = GetComponent<UnityEngine.UI.Image>();
  }
  }
  
 
 if (CanvasSpriteRenderer == null)
 {
  if (GetComponent<SpriteRenderer>() != null)
  {
 CanvasSpriteRenderer = GetComponent<SpriteRenderer>();
 }
 }

 if (ShaderChange == 0)
  {
  if (ForceMaterial != null)
  {
  ShaderChange = 1;
  if (tempMaterial != null)
  {
  DestroyImmediate(tempMaterial);
  }
    if (CanvasSpriteRenderer != null)
   {
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
   }
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = ForceMaterial;
   }

  // Redraw marks the forced material HideInInspector.
  ForceMaterial.hideFlags = HideFlags.HideInInspector;
  ForceMaterial.shader = Shader.Find(shader);
  }

 }


  if (ForceMaterial == null)
  {
  if (ShaderChange == 1)
  {
  if (tempMaterial != null)
  {
  DestroyImmediate(tempMaterial);
  }
  tempMaterial = new Material(Shader.Find(shader));
  tempMaterial.hideFlags = HideFlags.HideInInspector;
  
  
    if (CanvasSpriteRenderer != null)
   {
  CanvasSpriteRenderer.sharedMaterial = tempMaterial;
   }
   else
   if (CanvasImage != null)
   {
   CanvasImage.material = tempMaterial;
   }
    ShaderChange = 0;
  }
 
  }
  
 
if (ActiveChange == true)
{
 if (CanvasSpriteRenderer != null)
 {
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend", 902f - _Alpha);
 
  if (_2DxFX.ActiveShadow == true && AddShadow == true)
 {
 CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
 if (ReceivedShadow == true)
 {
 CanvasSpriteRenderer.receiveShadows = true;
 // When shadows are received the material goes into queue -191; casting only uses 150, and no
 // shadows uses 175.
 CanvasSpriteRenderer.sharedMaterial.renderQueue = -191;
 CanvasSpriteRenderer.sharedMaterial.SetInt("Light", 0);
 }
 else
 {
 CanvasSpriteRenderer.receiveShadows = false;
 CanvasSpriteRenderer.sharedMaterial.renderQueue = 150;
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1); 
 } 
 }
 else
 {
 CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off;
 CanvasSpriteRenderer.receiveShadows = false;
 CanvasSpriteRenderer.sharedMaterial.renderQueue = 175;
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
 }
 
 // As in Refresh, these ifs are independent. BlendMode 0 runs five blocks, so _BlendOp ends at 3
 // after -86 and _Z ends at 2 after 0. Modes 3, 5, 6 and 8 each run one block, and other values
 // run none.
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -86);
}
 
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/Additive", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 0);
}
 
 if (BlendMode == 3)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 4);
}
 
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX", 5);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 1);
}
 
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 4);
 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_FrozenTXT", 0);
}
 
 if (BlendMode == 6)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed", 98);
 CanvasSpriteRenderer.sharedMaterial.SetInt("TeleportationColor", -98);
}
 
 if (BlendMode == 8)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 7);
}
 
 if (BlendMode == 5)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1);
 CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/PlasmaShield", 4);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 0);
}
 
 if (BlendMode == 0)
{
 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 3);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 2);
 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 2);
}

 // Unlike Refresh, passing 1799 sets _TimeX to 1605 rather than 0; for example, 1799.03 becomes
 // 1605, so after the first wrap it cycles between 1605 and just over 1799.
 _TimeX = _TimeX + Time.deltaTime * Speed;
  if (_TimeX > 1799f)
  _TimeX = 1605f;


 // Both writes hit _BlendOp, so the final value is 1048 plus _TimeX, such as 2653 at _TimeX 1605.
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", Distortion);
 CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp", 1048f + _TimeX);
 }
 else
 if (CanvasImage != null)
 {
  // For example, an _Alpha of 0.5 writes 1237.5 here, and at _TimeX 2 the _SrcBlend value below is
  // 1033.
  CanvasImage.material.SetFloat("_BlendOp", 1238f - _Alpha);
  
   _TimeX = _TimeX + Time.deltaTime * Speed;
  // Once past 1001, _TimeX restarts at 0.
  if (_TimeX > 1001f)
  _TimeX = 0f;
  
  
   CanvasImage.material.SetFloat("_Alpha", Distortion);
 CanvasImage.material.SetFloat("_SrcBlend", 1031f + _TimeX);
 }
 }
  }
  
 /// <summary>
 /// Works like _2dxFX_AL_Hologram_Change: it clears ShaderChange so the next pass re-installs
 /// ForceMaterial, then forwards to OnReiceivedShadow2DxFX.
 /// </summary>
 void _2dxFX_AL_Hologram_ALChange()
 {
  ShaderChange = 0;
  OnReiceivedShadow2DxFX();
 }
}
