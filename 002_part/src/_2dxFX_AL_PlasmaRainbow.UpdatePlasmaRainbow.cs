using UnityEngine;


using UnityEngine.UI;
using UnityEngine.Rendering;

#if UNITY_EDITOR
using UnityEditor;

#endif

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour { 
        
        void UpdatePlasmaRainbowWaterUI() {
          {
         
         
         
         if(CanvasImage == null)
            if(gameObject.GetComponent<UnityEngine.UI.Image>()!= null) CanvasImage =gameObject.GetComponent<UnityEngine.UI.Image>();

         
         if(CanvasSpriteRenderer == null)
            if(gameObject.GetComponent<SpriteRenderer >()!= null) CanvasSpriteRenderer =gameObject.GetComponent<SpriteRenderer>();


if(ShaderChange == 0 && ForceMaterial !=null)
               {
               ShaderChange =1;
               
                               
                           if(tempMaterial != null)  DestroyImmediate(tempMaterial);

                   if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
                   else if (CanvasImage !=null) CanvasImage.material = ForceMaterial;
               ForceMaterial.hideFlags = HideFlags.None;
               ForceMaterial.shader = Shader.Find (shader);
               ActiveChange=true;
               }  
              
              if(ForceMaterial == null && ShaderChange == 0)
                {
                if(tempMaterial != null)  DestroyImmediate(tempMaterial);
                    tempMaterial = new Material (Shader.Find (shader));

                    
                    
                    tempMaterial.hideFlags = HideFlags.None;

                   if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
                   else if (CanvasImage !=null) CanvasImage.material = tempMaterial;
                   
                    
               ShaderChange = 1;
                }
              

         
         
         
         if(ActiveChange)
          {
         if(CanvasSpriteRenderer !=null) {
             
             CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha",1562f- _Alpha);  
             
        if(_2DxFX.ActiveShadow && AddShadow)
            { 
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        
                if(ReceivedShadow)
                {

                           CanvasSpriteRenderer.receiveShadows =true;

                          CanvasSpriteRenderer.sharedMaterial.renderQueue=103;
                          CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX",0);                          

                }
                else
                {
                     CanvasSpriteRenderer.receiveShadows =false;
                     CanvasSpriteRenderer.sharedMaterial.renderQueue=-62;
                     CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/Posterize",1);
                }

            }
            else
            {
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off; 
            CanvasSpriteRenderer.receiveShadows =false;
            CanvasSpriteRenderer.sharedMaterial.renderQueue=-123;
             CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
            }
            
                       //BLEND     
                       
                       
           if(BlendMode == 0)
           {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_HueShift",0);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-63);
           }
           
            if(BlendMode == 0)
           {
                CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1); 
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset2",1);
              CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);   
                       


           }

             if(BlendMode == 0)
           {

                CanvasSpriteRenderer.sharedMaterial.SetInt("_Fade",8);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1);



           }

             if(BlendMode == 5)
           {



               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",1);




           }

 if(BlendMode == 7)
           {


              CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",1);
              CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
              CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);


           }

 if(BlendMode == 4)
           {


               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",2);
              CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",-70);
             
              CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",-16);

           }



           if(BlendMode == 4)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",5);


                 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-54);




           }



           if(BlendMode == 6)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",6);



                CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",1);





           }

           if(BlendMode == 1)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset",2);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",6);

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",4);




           }
             
           
           
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Value2", _Colors);
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Offset",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 6f)
        _TimeX =0f;

                    CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _TimeX);
                    return;


        }
        
        
        
        
        
        
        
        
        
               if(CanvasImage !=null) {

                    CanvasImage.material.SetFloat ("_Alpha",1005f- _Alpha);
                     CanvasImage.material.SetFloat ("_DstBlend", _Colors);
                  CanvasImage.material.SetFloat ("_BlendOp",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 1729f)
        _TimeX =1534f;

                    CanvasImage.material.SetFloat ("_ColorX", _TimeX); 


        }

        

         }
         }
         
         
         



    }

     void GetCanvas()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>()!= null) CanvasImage =gameObject.GetComponent<UnityEngine.UI.Image>();
        if(gameObject.GetComponent<SpriteRenderer >()!= null) CanvasSpriteRenderer =gameObject.GetComponent<SpriteRenderer>();
    }
    
     void MakeTransparent()
    {
     if(gameObject.activeSelf) if(defaultMaterial != null)
        {
        if(CanvasSpriteRenderer !=null)
            {
            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
            return;
            }
        
                   if (CanvasImage !=null )
                    {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                    }
        }
        
        
        
        
        
    }
        
     void UpdatePlasmaRainbow() {
      {
     
     
      
     if(CanvasImage == null)
        if(gameObject.GetComponent<UnityEngine.UI.Image>()!= null) CanvasImage =gameObject.GetComponent<UnityEngine.UI.Image>();

     
     if(CanvasSpriteRenderer == null)
        if(gameObject.GetComponent<SpriteRenderer >()!= null) CanvasSpriteRenderer =gameObject.GetComponent<SpriteRenderer>();


if(ShaderChange == 0 && ForceMaterial !=null)
           {
           ShaderChange =1;
           
          
           
                       if(tempMaterial != null)  DestroyImmediate(tempMaterial);

               if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
               else if (CanvasImage !=null) CanvasImage.material = ForceMaterial;
           ForceMaterial.hideFlags = HideFlags.None;
           ForceMaterial.shader = Shader.Find (shader);
           ActiveChange=true;
           }  
          
          if(ForceMaterial == null && ShaderChange == 0)
            {
            if(tempMaterial != null)  DestroyImmediate(tempMaterial);
                tempMaterial = new Material (Shader.Find (shader));

                
                
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;

               if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
               else if (CanvasImage !=null) CanvasImage.material = tempMaterial;
               
                
           ShaderChange = 1;
            }
          
     
     

     if(ActiveChange)
      {
     if(CanvasSpriteRenderer !=null ) {
     CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha",104f- _Alpha);  
   


          
        if(_2DxFX.ActiveShadow && AddShadow)
            { 
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        
                if(ReceivedShadow)
                {

                           CanvasSpriteRenderer.receiveShadows =true;

                          CanvasSpriteRenderer.sharedMaterial.renderQueue=128;
                        
  CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);

                }
                else
                {

                     CanvasSpriteRenderer.receiveShadows =false;
                     CanvasSpriteRenderer.sharedMaterial.renderQueue=88;
                       CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);

                }

            }
            else
            {
                     CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off; 
                CanvasSpriteRenderer.receiveShadows =false;
                CanvasSpriteRenderer.sharedMaterial.renderQueue=-72;
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceY",1);
            }
            
            
            
            
                   //BLEND     
                       

           if(BlendMode == 0)
           {
               CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind4",90);

               

           }
           
            if(BlendMode == 0)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1); 
                 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);


           }




 if(BlendMode == 7)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_Value2",4);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Speed",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",4);



           }

 if(BlendMode == 6)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_Value4",5);
               CanvasSpriteRenderer.sharedMaterial.SetInt("EValue",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);


              

           }


             if(BlendMode == 0)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Hole",3);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Value3",0);


                 CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",1);






           }





             if(BlendMode == 6)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",-40);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",36);


                       }


             if(BlendMode == 2)
           {
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",8);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",104);


                       }




          if(BlendMode == 4)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2",2);
                  CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT",0);





           }



            if(BlendMode == 0)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_Color3",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_Wind3",3);


            }
             
           
           
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Distortion", _Colors);
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/MetalFX",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 1700f)
        _TimeX =496f;

                    CanvasSpriteRenderer.sharedMaterial.SetFloat ("_2dxFX_SmokeTXT", _TimeX);
                    return;
        

        }
        
        
        
        
        
        
        
        
        
               if(CanvasImage !=null) {

                    CanvasImage.material.SetFloat ("EValue",191f- _Alpha);
                     CanvasImage.material.SetFloat ("_Alpha", _Colors);
                  CanvasImage.material.SetFloat ("Sprites/Default",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 792f)
        _TimeX =0f;

                    CanvasImage.material.SetFloat ("Light", _TimeX); 


        }

     

         }
         }
     
     
     
     
     

    }
    
 
 
 
     public void MakeTransparent2()
    {
        RestoreDefaultMaterial();
    }
        
     void UpdatePlasmaRainbowWater() {
      {
     
     
       
     if(CanvasImage == null)
        if(gameObject.GetComponent<UnityEngine.UI.Image>()!= null) CanvasImage =gameObject.GetComponent<UnityEngine.UI.Image>();

     
     if(CanvasSpriteRenderer == null)
        if(gameObject.GetComponent<SpriteRenderer >()!= null) CanvasSpriteRenderer =gameObject.GetComponent<SpriteRenderer>();


if(ShaderChange == 0 && ForceMaterial !=null)
           {
           ShaderChange =1;
           
        
           
                       if(tempMaterial != null)  DestroyImmediate(tempMaterial);

               if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
               else if (CanvasImage !=null) CanvasImage.material = ForceMaterial;
           ForceMaterial.hideFlags = HideFlags.HideInHierarchy;
           ForceMaterial.shader = Shader.Find (shader);
           ActiveChange=true;
           }  
          
          if(ForceMaterial == null && ShaderChange == 0)
            {
            if(tempMaterial != null)  DestroyImmediate(tempMaterial);
                tempMaterial = new Material (Shader.Find (shader));

                
                
                tempMaterial.hideFlags = HideFlags.HideInHierarchy;

               if(CanvasSpriteRenderer !=null) CanvasSpriteRenderer.sharedMaterial = tempMaterial;
               else if (CanvasImage !=null) CanvasImage.material = tempMaterial;
               
                
           ShaderChange = 1;
            }
          
     
     

     if(ActiveChange)
      {
     if(CanvasSpriteRenderer !=null) {

                CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Offset",79f- _Alpha);  




        if(_2DxFX.ActiveShadow && AddShadow)
            { 
            CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.On;
                        
                if(ReceivedShadow)
                {

                           CanvasSpriteRenderer.receiveShadows =true;

                          CanvasSpriteRenderer.sharedMaterial.renderQueue=10;
                            CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);


                }
                else
                {
                     CanvasSpriteRenderer.receiveShadows =false;

                     CanvasSpriteRenderer.sharedMaterial.renderQueue=-175;
                     CanvasSpriteRenderer.sharedMaterial.SetInt("_OffsetX",1);
                }

            }
            else
            {
                     CanvasSpriteRenderer.shadowCastingMode = ShadowCastingMode.Off; 
                CanvasSpriteRenderer.receiveShadows =false;
                CanvasSpriteRenderer.sharedMaterial.renderQueue=-121;
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",0);
            }
            
            
            
            
                   //BLEND     
                       

           if(BlendMode == 0)
           {
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",-58);


           }

           if(BlendMode == 0)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",0);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",0);
               

           }




 if(BlendMode == 7)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",8);
               CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/AL/StoneFX",1);
               CanvasSpriteRenderer.sharedMaterial.SetInt("2DxFX/Standard/BlurHQ",0);



           }

             if(BlendMode == 2)
           {
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Z",8);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",1);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_TimeX",0);


                       }




          if(BlendMode == 1)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha",1);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion",1);




          }



            if(BlendMode == 2)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_HDR_Intensity",3);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-116);
                CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",14);



           }

             if(BlendMode == 2)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",0);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8);

 CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend",-58);



           }



               if(BlendMode == 6)
           {

               CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",0);
              CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default",4);
               CanvasSpriteRenderer.sharedMaterial.SetInt("_OutLineSpread",0);
                 
                      


           }


          if(BlendMode == 0)
           {

                 CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_ShadowTXT",1);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp",8);
                 CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend",2);





           }
             
           
           
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("2DxFX/Standard/Distortion_Additive", _Colors);
                       CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Value3",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 1905f)
        _TimeX =1512f;

                    CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _TimeX);
                    return;
        

        }
        
        
        
        
        
        
        
        
        
               if(CanvasImage !=null) {
                    CanvasImage.material.SetFloat ("_SrcBlend",1022f- _Alpha);
                     CanvasImage.material.SetFloat ("_Distortion", _Colors);
                  CanvasImage.material.SetFloat ("_SrcBlend",_Offset);
        _TimeX += Time.deltaTime * Speed;
        
        if(_TimeX > 714f)
        _TimeX =0f;

                    CanvasImage.material.SetFloat ("Sprites/Default", _TimeX); 


        }

        

         }
         }
         
         
         



}

     void GetCanvas2()
    {
        if(gameObject.GetComponent<UnityEngine.UI.Image>()!= null) CanvasImage =gameObject.GetComponent<UnityEngine.UI.Image>();
        if(gameObject.GetComponent<SpriteRenderer >()!= null) CanvasSpriteRenderer =gameObject.GetComponent<SpriteRenderer>();
    }
    
     void MakeTransparent3()
    {
     if(gameObject.activeSelf) if(defaultMaterial != null)
        {
        if(CanvasSpriteRenderer !=null)
            {
            CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
            CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
            return;
            }
        
                   if (CanvasImage !=null )
                    {
                    CanvasImage.material = defaultMaterial;
                    CanvasImage.material.hideFlags = HideFlags.None;
                    }
        }
        
        
        
        
        
    }
    
}
