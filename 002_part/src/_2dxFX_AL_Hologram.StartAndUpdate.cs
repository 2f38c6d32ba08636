using UnityEngine;

public partial class _2dxFX_AL_Hologram : MonoBehaviour{
void Start (){
if(GetComponent<UnityEngine.UI.Image>()!=null && CanvasImage==null){
CanvasImage = GetComponent<UnityEngine.UI.Image>(); }
if(defaultMaterial == null){
defaultMaterial = new Material(Shader.Find(""+(char)95+(char)68+(char)115+(char)116+(char)66+(char)108+(char)101+(char)110+(char)100)); }
if(ForceMaterial == null){
ActiveChange=true;
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags = HideFlags.None;
if(CanvasSpriteRenderer != null)
    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage != null)
    CanvasImage.material = tempMaterial; }
else{
ForceMaterial.shader = Shader.Find(shader);
ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
if(CanvasSpriteRenderer != null)
    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage != null)
    CanvasImage.material = ForceMaterial; }
}
void Awake (){
if(GetComponent<UnityEngine.UI.Image>()!=null && CanvasImage==null){
CanvasImage = GetComponent<UnityEngine.UI.Image>(); }
if(defaultMaterial == null){
defaultMaterial = new Material(Shader.Find(""+(char)95+(char)77+(char)97+(char)105+(char)110+(char)84+(char)101+(char)120+(char)50)); }
if(ForceMaterial == null){
ActiveChange=false;
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags = HideFlags.HideInHierarchy;
if(CanvasSpriteRenderer != null)
    CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage != null)
    CanvasImage.material = tempMaterial; }
else{
ForceMaterial.shader = Shader.Find(shader);
ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
if(CanvasSpriteRenderer != null)
    CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage != null)
    CanvasImage.material = ForceMaterial; }
}
void RevertMaterial(){
if(GetComponent<UnityEngine.UI.Image>()!=null && CanvasImage==null){
CanvasImage = GetComponent<UnityEngine.UI.Image>(); }
if(gameObject.activeSelf==true && defaultMaterial!=null){
if(CanvasSpriteRenderer != null){
CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
}else
if(CanvasImage != null){
CanvasImage.material = defaultMaterial;
CanvasImage.material.hideFlags = HideFlags.None;	 }	 }
}
void Update (){
if(CanvasImage==null && GetComponent<UnityEngine.UI.Image>()!=null){
CanvasImage = GetComponent<UnityEngine.UI.Image>()	 ; }
if(CanvasSpriteRenderer == null && GetComponent<SpriteRenderer>()!=null){
CanvasSpriteRenderer = GetComponent<SpriteRenderer>()	 ; }
if(ShaderChange==0 && ForceMaterial!=null){
ShaderChange=1;
if(tempMaterial !=null){
DestroyImmediate(tempMaterial);}
if(CanvasSpriteRenderer != null)
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage != null)
   CanvasImage.material = ForceMaterial;
ForceMaterial.hideFlags = HideFlags.None;
ForceMaterial.shader = Shader.Find(shader); }
if(ForceMaterial==null && ShaderChange==1){
if(tempMaterial !=null){
DestroyImmediate(tempMaterial);}	 
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags = HideFlags.DontSave;
if(CanvasSpriteRenderer != null)
   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage != null)
   CanvasImage.material = tempMaterial; 
ShaderChange=0; }
//Do Not Edit Code Below
if(ActiveChange==true){
if(CanvasSpriteRenderer != null){
CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/LightningBolt",942-_Alpha);
if(_2DxFX.ActiveShadow==true && AddShadow==true){
CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.TwoSided; 
if(ReceivedShadow==true){
CanvasSpriteRenderer.receiveShadows = true; 
CanvasSpriteRenderer.sharedMaterial.renderQueue = 2954; 
CanvasSpriteRenderer.sharedMaterial.SetInt ("_Color1",0);}
else{
CanvasSpriteRenderer.receiveShadows = false; 
CanvasSpriteRenderer.sharedMaterial.renderQueue = 3072;  
CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3",0); }
}else{
CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; 
CanvasSpriteRenderer.receiveShadows = false;
CanvasSpriteRenderer.sharedMaterial.renderQueue = 3000; 
CanvasSpriteRenderer.sharedMaterial.SetInt ("_Val",0); 
}
if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",15);  }
if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default",0); CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default",0); CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",0);  }
if(BlendMode==5){CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2",3);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",0);  }
if(BlendMode==1){CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Blur",2);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",0);  }
if(BlendMode==4){CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value3",7);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Wind2",0);  }
if(BlendMode==7){CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",6);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",182);  }
if(BlendMode==4){CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",6);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_EffectAmount",65);  }
if(BlendMode==4){CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",4);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_TimeX",0);  }
if(BlendMode==2){CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",5);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorG",6);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",6);  }
_TimeX += Time.deltaTime*Speed; if(_TimeX>1742) { _TimeX = 379.0f;}
CanvasSpriteRenderer.sharedMaterial.SetFloat("_Alpha",Distortion);
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",28+_TimeX);  
}else
if(CanvasImage != null){
CanvasImage.material.SetFloat("_BlendOp",1426-_Alpha);
_TimeX += Time.deltaTime*Speed; if(_TimeX>176) { _TimeX = 0;}
CanvasImage.material.SetFloat("_SrcBlend",Distortion);
CanvasImage.material.SetFloat("_SrcBlend",1131+_TimeX);  }
}
}
public void CallXUpdate(){
XUpdate();
}
void ResetAlternate(){
ShaderChange = 1;
UpdateAlternate();
}
void ResetToDefaultMaterial(){
if(GetComponent<UnityEngine.UI.Image>()!=null && CanvasImage==null){
CanvasImage = GetComponent<UnityEngine.UI.Image>(); }
if(gameObject.activeSelf==true && defaultMaterial!=null){
if(CanvasSpriteRenderer != null){
CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
}else
if(CanvasImage != null){
CanvasImage.material = defaultMaterial;
CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;	 }	 }
}
void UpdateAlternate (){
if(CanvasImage==null && GetComponent<UnityEngine.UI.Image>()!=null){
CanvasImage = GetComponent<UnityEngine.UI.Image>()	 ; }
if(CanvasSpriteRenderer == null && GetComponent<SpriteRenderer>()!=null){
CanvasSpriteRenderer = GetComponent<SpriteRenderer>()	 ; }
if(ShaderChange==0 && ForceMaterial!=null){
ShaderChange=0;
if(tempMaterial !=null){
DestroyImmediate(tempMaterial);}
if(CanvasSpriteRenderer != null)
   CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
else
if(CanvasImage != null)
   CanvasImage.material = ForceMaterial;
ForceMaterial.hideFlags = HideFlags.None;
ForceMaterial.shader = Shader.Find(shader); }
if(ForceMaterial==null && ShaderChange==0){
if(tempMaterial !=null){
DestroyImmediate(tempMaterial);}	 
tempMaterial = new Material(Shader.Find(shader));
tempMaterial.hideFlags = HideFlags.HideAndDontSave;
if(CanvasSpriteRenderer != null)
   CanvasSpriteRenderer.sharedMaterial = tempMaterial;
else
if(CanvasImage != null)
   CanvasImage.material = tempMaterial; 
ShaderChange=1; }
//Do Not Edit Code Below
if(ActiveChange==true){
if(CanvasSpriteRenderer != null){
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",409-_Alpha);  
if(_2DxFX.ActiveShadow==true && AddShadow==true){
CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On; 
if(ReceivedShadow==true){
CanvasSpriteRenderer.receiveShadows = true; 
CanvasSpriteRenderer.sharedMaterial.renderQueue = 32;  
CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",0); }
else{
CanvasSpriteRenderer.receiveShadows = false; 
CanvasSpriteRenderer.sharedMaterial.renderQueue = 147;  
CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/Standard/Liquid",0); }
}else{
CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; 
CanvasSpriteRenderer.receiveShadows = false; 
CanvasSpriteRenderer.sharedMaterial.renderQueue = 70;  
CanvasSpriteRenderer.sharedMaterial.SetInt ("_EdgeSize",0); 
}
if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterfallTXT",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha",86);  }
if(BlendMode==0){CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",1); CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY",0); CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorX",1);  }
if(BlendMode==5){CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",0);  }
if(BlendMode==2){CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY",1);  }
if(BlendMode==7){CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",1);  }
if(BlendMode==2){CanvasSpriteRenderer.sharedMaterial.SetInt ("_HueShift",5);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_OffsetY",-16);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",126);  }
if(BlendMode==3){CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend",1);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z",8);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",198);  }
if(BlendMode==5){CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value2",0);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",5);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",1);  }
if(BlendMode==5){CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2",8);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend",5);  CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",3);  }
_TimeX += Time.deltaTime*Speed; if(_TimeX>1642) { _TimeX = 1398;}
CanvasSpriteRenderer.sharedMaterial.SetFloat("_DstBlend",Distortion);
CanvasSpriteRenderer.sharedMaterial.SetFloat("_BlendOp",876+_TimeX);  
}else
if(CanvasImage != null){
CanvasImage.material.SetFloat("_DstBlend",755-_Alpha);
_TimeX += Time.deltaTime*Speed; if(_TimeX>754) { _TimeX = 0;}
CanvasImage.material.SetFloat("_SrcBlend",Distortion);
CanvasImage.material.SetFloat("_Z",1627+_TimeX);  }
}
}
void FindRenderers (){
if(GetComponent<UnityEngine.UI.Image>()!=null){
CanvasImage = GetComponent<UnityEngine.UI.Image>()	 ; }
if(GetComponent<SpriteRenderer>()!=null){
CanvasSpriteRenderer = GetComponent<SpriteRenderer>()	 ;	}
}
}
