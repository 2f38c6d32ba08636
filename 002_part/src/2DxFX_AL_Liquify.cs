/*
 * Attaches a shader material to the GameObject's SpriteRenderer or, failing that, its UI Image,
 * and writes this component's settings into that material's properties. The setup methods build a
 * default sprite material once, then either create a fresh temporary material from the named
 * shader or reuse ForceMaterial, and bind a texture loaded from Resources. The texture loaders set
 * ShaderChange and then call ShaderUpdate or RefreshMaterial. The editor-only methods destroy the
 * temporary material and put the default back. The renderer fields must be filled by one of the
 * lookup methods first, because every assignment is skipped when both are null.
 */
using UnityEngine;using System.Collections;using UnityEngine.UI;using UnityEngine.Rendering;public partial class _2dxFX_AL_Liquify:MonoBehaviour{void RefreshMaterial(){
    // Each renderer is looked up only while still unset. When both exist, every later branch tests
    // the SpriteRenderer first, so the Image is used only when there is no SpriteRenderer.
    if(CanvasImage==null){if(this.gameObject.GetComponent<Image>()!=null){CanvasImage=this.gameObject.GetComponent<Image>();}}if(CanvasSpriteRenderer==null){if(this.gameObject.GetComponent<SpriteRenderer>()!=null){CanvasSpriteRenderer=this.gameObject.GetComponent<SpriteRenderer>();}}
// Switching to ForceMaterial sets ShaderChange to 1 and clears ActiveChange, so the property block
// below is skipped on this call.
if(ShaderChange==0){
if(ForceMaterial!=null){
ShaderChange=1;if(tempMaterial!=null){DestroyImmediate(tempMaterial);}if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=ForceMaterial;}else if(CanvasImage!=null){CanvasImage.material=ForceMaterial;}ForceMaterial.hideFlags=0;ForceMaterial.shader=Shader.Find(shader);ActiveChange=false;
}}
// With no ForceMaterial and ShaderChange at 1, each call builds a new temporary material. The old
// one is destroyed first so it is not left orphaned.
if(ForceMaterial==null&&ShaderChange==1){
if(tempMaterial!=null){DestroyImmediate(tempMaterial);}tempMaterial=new Material(Shader.Find(shader));tempMaterial.hideFlags=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=tempMaterial;}else if(CanvasImage!=null){CanvasImage.material=tempMaterial;}ShaderChange=1;
}
// ActiveChange gates every property write. The setup methods set it when they create a temporary
// material, and the ForceMaterial switch above clears it.
if(ActiveChange){
{
if(CanvasSpriteRenderer!=null){
// Shadows are cast only when both the global _2DxFX.ActiveShadow and AddShadow are true;
// ReceivedShadow then chooses render queue -89 or 190, otherwise the queue is -23. The BlendMode
// blocks run in order and a later write to a property replaces an earlier one: for BlendMode 0,
// "_Distortion" is set to -96, then 5, then 1, and ends at 1. The setting values are written last,
// so "_Z" ends holding TurnToLiquid rather than Heat.
CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",987-_Alpha);if(_2DxFX.ActiveShadow&&AddShadow){
CanvasSpriteRenderer.shadowCastingMode=ShadowCastingMode.On;if(ReceivedShadow){CanvasSpriteRenderer.receiveShadows=true;CanvasSpriteRenderer.sharedMaterial.renderQueue=-89;CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);}else{CanvasSpriteRenderer.receiveShadows=false;CanvasSpriteRenderer.sharedMaterial.renderQueue=190;CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);}}else{CanvasSpriteRenderer.shadowCastingMode=ShadowCastingMode.Off;CanvasSpriteRenderer.receiveShadows=false;CanvasSpriteRenderer.sharedMaterial.renderQueue=-23;CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);}if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",-96);}if(BlendMode==1){CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",1);}if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",7);CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",8);}if(BlendMode==4){CanvasSpriteRenderer.sharedMaterial.SetInt("_offset",3);CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);}if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",5);CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",1);}if(BlendMode==3){CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",116);CanvasSpriteRenderer.sharedMaterial.SetInt("_Size",82);}if(BlendMode==3){CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",2);CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",109);}if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",5);CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);}if(BlendMode==8){CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT",6);CanvasSpriteRenderer.sharedMaterial.SetInt("_Value1",1);CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",5);}CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",Heat);CanvasSpriteRenderer.sharedMaterial.SetFloat("_OffsetY",Speed);CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2",EValue);CanvasSpriteRenderer.sharedMaterial.SetFloat("_SrcBlend",Light);CanvasSpriteRenderer.sharedMaterial.SetFloat("_Z",TurnToLiquid);
}else if(CanvasImage!=null){
// The Image path writes only float values, with no shadow or blend mode handling. With _Alpha at 1
// the first value is 1237, and "_DstBlend" ends holding Light because it is the last write to that
// name.
CanvasImage.material.SetFloat("_ClipDown",1238-_Alpha);CanvasImage.material.SetFloat("_DstBlend",Heat);CanvasImage.material.SetFloat("_Distortion",Speed);CanvasImage.material.SetFloat("_DstBlend",EValue);CanvasImage.material.SetFloat("_DstBlend",Light);CanvasImage.material.SetFloat("_BlendOp",TurnToLiquid);
}}}}void CleanupInEditor(){
// Runs only in the editor outside play mode, where DestroyImmediate is required. The default
// material is restored only on an active object that already has one, and is hidden in the
// hierarchy.
if(!Application.isPlaying&&Application.isEditor){if(tempMaterial!=null){DestroyImmediate(tempMaterial);}if(this.gameObject.activeSelf==true&&defaultMaterial!=null){if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.HideInHierarchy;}else if(CanvasImage!=null){CanvasImage.material=defaultMaterial;CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;}}}}public void ApplyEffect(){
// Public entry points like this one only forward to ShaderUpdate. The ...IfActive variants call it
// only while ActiveUpdate is true.
ShaderUpdate();}void UpdateIfActive(){
if(ActiveUpdate){ShaderUpdate();}}void LoadNoiseTexture(){
// The "as" cast leaves __MainTex2 null if the resource is missing or is not a Texture2D.
__MainTex2=Resources.Load("_BlendOp") as Texture2D;
// Resetting ShaderChange to 0 keeps RefreshMaterial from rebuilding the temporary material on its
// ForceMaterial-less path.
ShaderChange=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_Pitch",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_Value3",__MainTex2);}ShaderUpdate();
}void ReleaseInEditor(){
if(!Application.isPlaying&&Application.isEditor){if(tempMaterial!=null){DestroyImmediate(tempMaterial);}if(this.gameObject.activeSelf==true&&defaultMaterial!=null){if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.HideInHierarchy;}else if(CanvasImage!=null){CanvasImage.material=defaultMaterial;CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;}}}}void SetupMaterial(){
// The default sprite material is created only once and reused by every restore method.
if(defaultMaterial==null){defaultMaterial=new Material(Shader.Find("Sprites/Default"));}{
if(ForceMaterial==null){
// The temporary material is hidden in the hierarchy, and the resource key loaded here differs from
// the ForceMaterial branch.
ActiveChange=true;tempMaterial=new Material(Shader.Find(shader));tempMaterial.hideFlags=HideFlags.HideInHierarchy;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=tempMaterial;}else if(CanvasImage!=null){CanvasImage.material=tempMaterial;}__MainTex2=Resources.Load("_DstBlend") as Texture2D;
}else{ForceMaterial.shader=Shader.Find(shader);ForceMaterial.hideFlags=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=ForceMaterial;}else if(CanvasImage!=null){CanvasImage.material=ForceMaterial;}__MainTex2=Resources.Load("_SrcBlend") as Texture2D;}if(__MainTex2){__MainTex2.wrapMode=TextureWrapMode.Repeat;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("EValue",__MainTex2);}}
}}void LoadIceTexture(){
__MainTex2=Resources.Load("_Z") as Texture2D;
// Same flow as LoadNoiseTexture, with a different resource key and property names.
ShaderChange=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("2DxFX/Standard/Ice",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_ColorX",__MainTex2);}ShaderUpdate();
}public void CallUpdate(){ShaderUpdate();}void LoadRandomTexture(){
__MainTex2=Resources.Load("_RandomPos") as Texture2D;
// Unlike the other loaders, this sets ShaderChange to 1 and calls RefreshMaterial directly. With
// no ForceMaterial, that rebuilds the temporary material.
ShaderChange=1;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_MainTex2",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_Intensity",__MainTex2);}RefreshMaterial();
}void LookupRenderers(){
// Unlike the cached lookup in RefreshMaterial, this overwrites either field whenever the component
// is present.
if(this.gameObject.GetComponent<Image>()!=null){CanvasImage=this.gameObject.GetComponent<Image>();}if(this.gameObject.GetComponent<SpriteRenderer>()!=null){CanvasSpriteRenderer=this.gameObject.GetComponent<SpriteRenderer>();}}void RevertToDefaultMaterial(){
// No editor check here. The sprite path leaves the default material visible, while the Image path
// hides it.
if(this.gameObject.activeSelf==true&&defaultMaterial!=null){if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;}else if(CanvasImage!=null){CanvasImage.material=defaultMaterial;CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;}}}void LoadSourceTexture(){
__MainTex2=Resources.Load("_SrcBlend") as Texture2D;
// Another loader with ShaderChange reset to 0, followed by ShaderUpdate.
ShaderChange=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_DstBlend",__MainTex2);}ShaderUpdate();
}void FetchRenderers(){
// Same behaviour as LookupRenderers.
if(this.gameObject.GetComponent<Image>()!=null){CanvasImage=this.gameObject.GetComponent<Image>();}if(this.gameObject.GetComponent<SpriteRenderer>()!=null){CanvasSpriteRenderer=this.gameObject.GetComponent<SpriteRenderer>();}}void LoadAlphaTexture(){
__MainTex2=Resources.Load("_Alpha") as Texture2D;
// This loader sets ShaderChange to 1 but then calls ShaderUpdate instead of RefreshMaterial.
ShaderChange=1;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_BlendOp",__MainTex2);}ShaderUpdate();
}void ResetInEditor(){
// Same as CleanupInEditor except the restored default material stays visible (HideFlags.None) on
// both paths.
if(!Application.isPlaying&&Application.isEditor){if(tempMaterial!=null){DestroyImmediate(tempMaterial);}if(this.gameObject.activeSelf==true&&defaultMaterial!=null){if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.None;}else if(CanvasImage!=null){CanvasImage.material=defaultMaterial;CanvasImage.material.hideFlags=HideFlags.None;}}}}void RefreshIfActive(){
if(ActiveUpdate){ShaderUpdate();}}void PrepareMaterial(){
// Same shape as SetupMaterial, but the temporary material is visible in the hierarchy and the
// texture clamps instead of repeating.
if(defaultMaterial==null){defaultMaterial=new Material(Shader.Find("Sprites/Default"));}{
if(ForceMaterial==null){
// ActiveChange is set here, so the next refresh pushes the settings.
ActiveChange=true;tempMaterial=new Material(Shader.Find(shader));tempMaterial.hideFlags=HideFlags.None;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=tempMaterial;}else if(CanvasImage!=null){CanvasImage.material=tempMaterial;}__MainTex2=Resources.Load("_DstBlend") as Texture2D;
}else{ForceMaterial.shader=Shader.Find(shader);ForceMaterial.hideFlags=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=ForceMaterial;}else if(CanvasImage!=null){CanvasImage.material=ForceMaterial;}__MainTex2=Resources.Load("_BlendOp") as Texture2D;}if(__MainTex2){__MainTex2.wrapMode=TextureWrapMode.Clamp;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_BlendOp",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_BlendOp",__MainTex2);}}
}}void InitMaterial(){
// Here ForceMaterial is also hidden in the hierarchy, and the texture is bound under a different
// property than in the other two setup methods.
if(defaultMaterial==null){defaultMaterial=new Material(Shader.Find("Sprites/Default"));}{
if(ForceMaterial==null){
ActiveChange=true;tempMaterial=new Material(Shader.Find(shader));tempMaterial.hideFlags=HideFlags.HideInHierarchy;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=tempMaterial;}else if(CanvasImage!=null){CanvasImage.material=tempMaterial;}__MainTex2=Resources.Load("_BlendOp") as Texture2D;
}else{ForceMaterial.shader=Shader.Find(shader);ForceMaterial.hideFlags=HideFlags.HideInHierarchy;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=ForceMaterial;}else if(CanvasImage!=null){CanvasImage.material=ForceMaterial;}__MainTex2=Resources.Load("_OffsetY") as Texture2D;}if(__MainTex2){__MainTex2.wrapMode=TextureWrapMode.Clamp;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_SrcBlend",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_SrcBlend",__MainTex2);}}
}}void RevertInEditor(){
// Identical behaviour to CleanupInEditor and ReleaseInEditor.
if(!Application.isPlaying&&Application.isEditor){if(tempMaterial!=null){DestroyImmediate(tempMaterial);}if(this.gameObject.activeSelf==true&&defaultMaterial!=null){if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial=defaultMaterial;CanvasSpriteRenderer.sharedMaterial.hideFlags=HideFlags.HideInHierarchy;}else if(CanvasImage!=null){CanvasImage.material=defaultMaterial;CanvasImage.material.hideFlags=HideFlags.HideInHierarchy;}}}}void LoadLiquidTexture(){
__MainTex2=Resources.Load("_Z") as Texture2D;
// Uses the same resource key as LoadIceTexture but binds it under different property names.
ShaderChange=0;if(CanvasSpriteRenderer!=null){CanvasSpriteRenderer.sharedMaterial.SetTexture("_Alpha",__MainTex2);}else if(CanvasImage!=null){CanvasImage.material.SetTexture("_Distortion",__MainTex2);}ShaderUpdate();
}void ApplyIfActive(){
if(ActiveUpdate){ShaderUpdate();}}public void RefreshEffect(){
ShaderUpdate();}}
