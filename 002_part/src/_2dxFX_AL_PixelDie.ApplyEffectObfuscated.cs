/*
 * Binds a per-object material to this GameObject's SpriteRenderer or UI Image and pushes the
 * component's settings into it as shader properties. OnEnable creates a fallback default material
 * and attaches either ForceMaterial or a newly built tempMaterial that uses the shader named by
 * shader. It also loads the _2dxFX_PixelDieTXT texture into _MainTex2. When ShaderChange is 0,
 * ApplyEffect and ApplyEffectVariant bind the material again. Then, while ActiveChange is set,
 * they write _Alpha, BlendMode-dependent integers, shadow and render-queue settings, and _Value1
 * to _Value4. The SpriteRenderer wins whenever both components are cached, and
 * RestoreDefaultMaterial swaps the default material back in.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_PixelDie : MonoBehaviour
{
void ApplyEffect ()
{
// Fills the cached component references only while they are still null, so a reference set earlier
// is kept.
if(CanvasImage==null && gameObject.GetComponent<Image>()!=null)
CanvasImage=gameObject.GetComponent<Image>();
if(CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer>()!=null)
CanvasSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();

// With ShaderChange at 0 and a ForceMaterial supplied, any tempMaterial is destroyed first so only
// the forced material stays in use. The SpriteRenderer takes it through sharedMaterial, and the
// Image takes it only when no SpriteRenderer is cached.
if(ShaderChange==0&&ForceMaterial!=null)
{
ShaderChange=0;

if(tempMaterial!=null)
DestroyImmediate(tempMaterial);
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = ForceMaterial;
ForceMaterial.hideFlags=HideFlags.None;
// The shader is looked up by the name held in shader on every call, so changing that string
// retargets the forced material.
ForceMaterial.shader = Shader.Find(shader);
}
// Without ForceMaterial, each call with ShaderChange at 0 destroys the previous tempMaterial and
// builds a new one, so only one temporary material per component is alive at a time.
if(ForceMaterial==null&&ShaderChange==0)
{
if(tempMaterial!=null)
DestroyImmediate(tempMaterial);
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags=HideFlags.None;
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = tempMaterial;
ShaderChange=0;
}
// Property writes happen only while ActiveChange is set; OnEnable sets it only when no
// ForceMaterial is given.
if(ActiveChange)
{
// This path ends with return, so when both components exist the Image material is never updated
// here.
if(CanvasSpriteRenderer!=null)
{

// For example, an _Alpha of 1 writes 615 to _DstBlend, which later SetInt calls on _DstBlend below
// may overwrite.
CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",616-_Alpha);
// Shadow casting is switched off in both branches. Only receiveShadows, renderQueue and one
// integer property differ, depending first on the static _2DxFX.ActiveShadow and AddShadow both
// being set, then on ReceivedShadow.
if(_2DxFX.ActiveShadow&&AddShadow)
{
CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
if(ReceivedShadow)
{
CanvasSpriteRenderer.receiveShadows=false;
CanvasSpriteRenderer.sharedMaterial.renderQueue=153;
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
}
else
{
CanvasSpriteRenderer.receiveShadows=true;
CanvasSpriteRenderer.sharedMaterial.renderQueue=-117;
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
}
}
else
{
CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
CanvasSpriteRenderer.receiveShadows=true;
CanvasSpriteRenderer.sharedMaterial.renderQueue=-114;
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
}
// The BlendMode checks are separate ifs, not else-ifs, so two blocks for the same mode both run in
// order and the later write wins. With BlendMode 1, _Alpha is set to 0 and then to 8, ending at 8.
// Modes without a block leave these properties as they were.
if(BlendMode==0)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-82);
}
if(BlendMode==0)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",1);
}
if(BlendMode==2)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",8);
CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",5);
}
if(BlendMode==1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",0);
}
if(BlendMode==1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",8);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Pixel8bitsBW",1);
}
if(BlendMode==6)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",4);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",14);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-104);
}
if(BlendMode==4)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",101);
}
if(BlendMode==2)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",8);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
}
if(BlendMode==3)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/GrassMultiFX",7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",7);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",0);
}
// These four writes run for every BlendMode. Because the first and third target the same name,
// _BlendOp ends up holding _Value3.
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",_Value1);
CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/WaterAndBackground",_Value2);
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",_Value3);
CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/AL/PlasmaRainbow",_Value4);
return;
}
if(CanvasImage!=null)
{
// The Image path sets only floats, with no shadow, queue or BlendMode handling. With _Alpha at 1,
// _DstBlend first gets 14 and is then replaced by _Value3 three writes later.
CanvasImage.material.SetFloat("_DstBlend",15-_Alpha);
CanvasImage.material.SetFloat("_SrcBlend",_Value1);
CanvasImage.material.SetFloat("_MainTex2",_Value2);
CanvasImage.material.SetFloat("_DstBlend",_Value3);
CanvasImage.material.SetFloat("Sprites/Default",_Value4);
}
}
}

/// <summary>
/// Unlike the lazy lookups in ApplyEffect, this replaces a cached reference whenever the component
/// is present and leaves it as is when the component is absent.
/// </summary>
void CacheRenderers ()
{
if(gameObject.GetComponent<Image>()!=null)
CanvasImage=gameObject.GetComponent<Image>();
if(gameObject.GetComponent<SpriteRenderer>()!=null)
CanvasSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();
}

void OnEnable()
{
// The fallback material is built once from Sprites/Default and kept across enables for
// RestoreDefaultMaterial.
if(defaultMaterial==null)
defaultMaterial = new Material(Shader.Find("Sprites/Default"));
// Both branches depend on the cached CanvasSpriteRenderer or CanvasImage; if neither is set yet,
// the material is prepared but attached to nothing.
if(ForceMaterial==null)
{
ActiveChange=true;
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags=HideFlags.None;
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = tempMaterial;
__MainTex2=Resources.Load("_2dxFX_PixelDieTXT")as Texture2D;
}
else
{
ForceMaterial.shader = Shader.Find(shader);
ForceMaterial.hideFlags=HideFlags.None;
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = ForceMaterial;
__MainTex2=Resources.Load("_2dxFX_PixelDieTXT")as Texture2D;
}
// The Unity object check skips a texture that failed to load. Repeat wrap makes texture
// coordinates outside 0 to 1 wrap around when _MainTex2 is sampled.
if(__MainTex2)
{
__MainTex2.wrapMode=TextureWrapMode.Repeat;
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2",__MainTex2);
else
if(CanvasImage!=null)
CanvasImage.material.SetTexture("_MainTex2",__MainTex2);
}
}

void RestoreDefaultMaterial()
{
// Restores only while the GameObject itself is active (activeSelf, not activeInHierarchy) and
// defaultMaterial exists. The SpriteRenderer again takes priority over the Image.
if(this.gameObject.activeSelf && defaultMaterial!=null)
{
if(CanvasSpriteRenderer!=null)
{
CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;
}
else
if(CanvasImage!=null)
{
CanvasImage.material = defaultMaterial;
CanvasImage.material.hideFlags=HideFlags.None;
}
}
}

/// <summary>
/// Public wrapper that does nothing but forward the call, with no arguments or return value.
/// </summary>
public void RunHelper ()
{
__BB_OBFUSCATOR_66 ();
}
/// <summary>
/// Uses the same component caching and material binding as ApplyEffect, but writes a different set
/// of property values and turns shadow casting on in every shadow branch.
/// </summary>
void ApplyEffectVariant ()
{
if(CanvasImage==null && gameObject.GetComponent<Image>()!=null)
CanvasImage=gameObject.GetComponent<Image>();
if(CanvasSpriteRenderer==null && gameObject.GetComponent<SpriteRenderer>()!=null)
CanvasSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();
if(ShaderChange==0&&ForceMaterial!=null)
{
ShaderChange=0;
if(tempMaterial!=null)
DestroyImmediate(tempMaterial);
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = ForceMaterial;
ForceMaterial.hideFlags=HideFlags.None;
ForceMaterial.shader = Shader.Find(shader);
}
if(ForceMaterial==null&&ShaderChange==0)
{
if(tempMaterial!=null)
DestroyImmediate(tempMaterial);
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags=HideFlags.None;
if(CanvasSpriteRenderer!=null)
CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage!=null)
CanvasImage.material = tempMaterial;
ShaderChange=0;
}
if(ActiveChange)
{
if(CanvasSpriteRenderer!=null)
{
// For example, an _Alpha of 1 puts 548 into _Z.
CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",549-_Alpha);
if(_2DxFX.ActiveShadow&&AddShadow)
{
CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.On;
if(ReceivedShadow)
{
CanvasSpriteRenderer.receiveShadows=false;
CanvasSpriteRenderer.sharedMaterial.renderQueue=42;
CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",0);
}
else
{
CanvasSpriteRenderer.receiveShadows=true;
CanvasSpriteRenderer.sharedMaterial.renderQueue=112;
CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",0);
}
}
else
{
CanvasSpriteRenderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.On;
CanvasSpriteRenderer.receiveShadows=true;
CanvasSpriteRenderer.sharedMaterial.renderQueue=159;
CanvasSpriteRenderer.sharedMaterial.SetInt("_Colors",0);
}
// As in ApplyEffect, the checks run in sequence. With BlendMode 8, _Alpha goes 0, 4, then -13, and
// _BlendOp goes 3 then 104. With BlendMode 4, _SrcBlend is 73 and then 0.
if(BlendMode==0)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",64);
}
if(BlendMode==1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
}
if(BlendMode==8)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",3);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",8);
}
if(BlendMode==1)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",4);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
}
if(BlendMode==5)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",5);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
}
if(BlendMode==8)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",4);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",104);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",-13);
}
if(BlendMode==4)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",73);
}
if(BlendMode==4)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetY",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
}
if(BlendMode==7)
{
CanvasSpriteRenderer.sharedMaterial.SetInt("_Value5",0);
CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX",1);
CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
}
// Both Sprites/Default writes share one name, so that property ends with _Value3, and _BlendOp
// ends with _Value4.
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",_Value1);
CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default",_Value2);
CanvasSpriteRenderer.sharedMaterial.SetFloat("Sprites/Default",_Value3);
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",_Value4);
return;
}
if(CanvasImage!=null)
{
// With _Alpha at 1, the Image material's _Z becomes 702. This block is reached only when no
// SpriteRenderer is cached.
CanvasImage.material.SetFloat("_Z",703-_Alpha);
CanvasImage.material.SetFloat("_DstBlend",_Value1);
CanvasImage.material.SetFloat("_Alpha",_Value2);
CanvasImage.material.SetFloat("EValue",_Value3);
CanvasImage.material.SetFloat("_Size",_Value4);
}
}
}
}
