/*
 * Binds a shader-built material to the object's SpriteRenderer or UI Image, feeds effect values
 * into it, and puts back a default sprite material on disable or editor quit. The SpriteRenderer
 * always wins when both components exist; the Image is used only when it is absent. The enable
 * handlers choose between an assigned ForceMaterial and a freshly created tempMaterial. Update1
 * swaps between them through the ShaderChange flag and, while ActiveChange is true, writes
 * parameters each call. The disable and quit handlers restore defaultMaterial only while the
 * GameObject itself is still active.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _2dxFX_AL_Heat : MonoBehaviour{



	/// <summary>
	/// The fallback defaultMaterial is created lazily once, so later enables reuse it. This variant
	/// sets ActiveChange true, so Update1 will push parameters to the new material.
	/// </summary>
	private void OnEnable0()
	{


		if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}


		if(ForceMaterial == null){


			ActiveChange = true;
			// With no ForceMaterial, a new material is built from the shader name and owned here;
			// the editor-only disable paths destroy it later.
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			// An assigned ForceMaterial is reused, and only its shader is swapped, so any other
			// settings on it survive.
			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}
	}

	/// <summary>
	/// Both components are cached when present; because later code checks CanvasSpriteRenderer
	/// first, an object carrying both is driven through the SpriteRenderer.
	/// </summary>
	void Start1 () 
	{if(gameObject.GetComponent<Image>() != null){ CanvasImage = gameObject.GetComponent<Image> ();}
		if(gameObject.GetComponent<SpriteRenderer>() != null){ CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();}}

	/// <summary>
	/// Same flow as OnEnable0, but ActiveChange is false, so Update1 skips all parameter writes
	/// until something sets it true.
	/// </summary>
	void OnEnable1()
	{


		if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}


		if(ForceMaterial == null){


			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}

	}

	/// <summary>
	/// Public entry points that forward to the Unity callbacks so other code can re-run enable or
	/// start logic on demand.
	/// </summary>
	public void XOnEnable() 
	{OnEnable();
	}
	public void XStart() 
	{Start();}

	/// <summary>
	/// Resetting ShaderChange to 0 lets the ForceMaterial branch in Update1 run again on its next
	/// pass.
	/// </summary>
	void Awake1 () 
	{ShaderChange = 0;
		Update();}

	/// <summary>
	/// Runs in play mode too; the activeSelf check means the default is restored only when the
	/// component is disabled while its GameObject stays active.
	/// </summary>
	void OnDisable0 () 
	{if(gameObject.activeSelf == true && defaultMaterial != null)
		{




			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
				CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
			}
			else
			{
				if(CanvasImage != null)
				{
					CanvasImage.material = defaultMaterial; 
					CanvasImage.material.hideFlags = HideFlags.None;
				}

			}



		}}

	/// <summary>
	/// Only in the editor outside play mode does this run; DestroyImmediate is the form usable
	/// there, since deferred destruction does not apply in edit mode.
	/// </summary>
	void OnApplicationQuit1()

	{if(!Application.isPlaying && Application.isEditor) 
		{if(tempMaterial != null){DestroyImmediate (tempMaterial);}

			if(gameObject.activeSelf == true && defaultMaterial != null)
			{




				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				{
					if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial; 
						CanvasImage.material.hideFlags = HideFlags.None;
					}

				}

			}}}
	/// <summary>
	/// Same cleanup as OnApplicationQuit1: the owned tempMaterial is destroyed before the renderer
	/// is pointed back at defaultMaterial, so the renderer never keeps a destroyed material.
	/// </summary>
	void OnDisable1()

	{if(!Application.isPlaying && Application.isEditor) 
		{if(tempMaterial != null){DestroyImmediate (tempMaterial);}

			if(gameObject.activeSelf == true && defaultMaterial != null)
			{




				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.HideInHierarchy;
				}
				else
				{
					if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial; 
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}

				}



			}





		}}
	/// <summary>
	/// Sets ActiveChange true like OnEnable0, differing only in the hideFlags given to
	/// ForceMaterial.
	/// </summary>
	void OnEnable2()
	{
		if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}


		if(ForceMaterial == null){


			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}
	}
	/// <summary>
	/// Leaves ActiveChange false, so Update1 applies no parameters after this enable.
	/// </summary>
	void OnEnable3()
	{
		if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}


		if(ForceMaterial == null){


			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}

	}
	void Start2 () 
	{

		if(gameObject.GetComponent<Image>() != null){ CanvasImage = gameObject.GetComponent<Image> ();}
		if(gameObject.GetComponent<SpriteRenderer>() != null){ CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();}

	}
	/// <summary>
	/// Editor-only restore, matching OnDisable1 apart from the hideFlags chosen for each component.
	/// </summary>
	void OnDisable3()

	{if(!Application.isPlaying && Application.isEditor) 
		{if(tempMaterial != null){DestroyImmediate (tempMaterial);}

			if(gameObject.activeSelf == true && defaultMaterial != null)
			{




				if(CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = defaultMaterial;
					CanvasSpriteRenderer.sharedMaterial.hideFlags = HideFlags.None;
				}
				else
				{
					if(CanvasImage != null)
					{
						CanvasImage.material = defaultMaterial; 
						CanvasImage.material.hideFlags = HideFlags.HideInHierarchy;
					}

				}



			}





		}}
	/// <summary>
	/// Sets ActiveChange false and hides the created tempMaterial from the hierarchy.
	/// </summary>
	void OnEnable4()
	{if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}

		if(ForceMaterial == null){


			ActiveChange = false;
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}
	}
	void Start4 () 
	{

		if(gameObject.GetComponent<Image>() != null){ CanvasImage = gameObject.GetComponent<Image> ();}
		if(gameObject.GetComponent<SpriteRenderer>() != null){ CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();}

	}

	public void XUpdate1()
	{
		SettingsApply() ;
	}
	/// <summary>
	/// ActiveUpdate gates all per-frame work; with it false, no material swaps or parameter writes
	/// happen.
	/// </summary>
	void Update0 () 
	{if(ActiveUpdate == true)
		{Update1();}}

	void Update1()
	{



		// Components are fetched lazily here, so Update1 works even if no Start variant cached
		// them first.
		if(CanvasImage == null){if(gameObject.GetComponent<Image>() != null){ CanvasImage = gameObject.GetComponent<Image> ();}}
		if(CanvasSpriteRenderer == null){if(gameObject.GetComponent<SpriteRenderer>() != null){ CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();}}
		 




		// The branch sets ShaderChange to 1, so it runs once while ForceMaterial is set (until
		// ShaderChange is reset), destroying any tempMaterial and attaching ForceMaterial.
		if(ShaderChange == 0 && ForceMaterial != null)
		{ShaderChange = 1;










			if(tempMaterial != null){DestroyImmediate (tempMaterial);}

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}
			ForceMaterial.hideFlags = HideFlags.None;
			ForceMaterial.shader = Shader.Find(shader); 





		}

		// Once ForceMaterial is cleared after use, any tempMaterial is destroyed and a fresh one
		// built and attached. ShaderChange stays 1, so this branch repeats on every call while
		// ForceMaterial remains null.
		if(ForceMaterial == null && ShaderChange == 1)
		{





			if(tempMaterial != null){DestroyImmediate (tempMaterial);}

			tempMaterial = new Material(Shader.Find(shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}
			ShaderChange = 1;

		}


		// All writes below use the currently attached material (sharedMaterial or Image.material),
		// so they reach whichever of ForceMaterial or tempMaterial the branches above chose.
		if(ActiveChange == true)
		{

			if(CanvasSpriteRenderer != null)
			{
				// The value is derived from _Alpha; for example, an _Alpha of 1 gives 1353 - 1 =
				// 1352.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_Value2", 1353-_Alpha) ;
				// Shadow casting needs both the global ActiveShadow flag on _2DxFX and this
				// instance's AddShadow; otherwise shadows are switched off.
				if (_2DxFX.ActiveShadow && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
					if (ReceivedShadow == true)
					{
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 21;
						CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1); 
					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -64;
						CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1); 
					}
				}
				else
				{ 
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 6;
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0); 
				}




			// The BlendMode blocks run in sequence, so later blocks overwrite earlier writes to
			// the same property. For BlendMode 0, _SrcBlend is set to 0, then 1, and ends at 0
			// from the block that sets _WaveTimeX. That last write also overrides the _SrcBlend
			// value chosen in the shadow branch.
			if(BlendMode == 0){CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 1) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", -109) ;}





			if(BlendMode == 0){CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_2dxFX_Lightning2TXT", 0) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 1) ;}

		// For BlendMode 8, _BlendOp is written twice and ends at 4.
		if(BlendMode == 8)
		{CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 2) ; 
			CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0) ; 
			CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 4) ; }

		if(BlendMode == 3){CanvasSpriteRenderer.sharedMaterial.SetInt("_MainTex2", 1) ; 
			CanvasSpriteRenderer.sharedMaterial.SetInt("_ColorX", 1) ; 
			CanvasSpriteRenderer.sharedMaterial.SetInt("_Alpha", 1) ; }

		if(BlendMode == 0){CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0) ; 
				CanvasSpriteRenderer.sharedMaterial.SetInt("_WaveTimeX", 1) ; 
				CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 0) ;}

				// BlendMode 5 has two blocks; the later one sets _DstBlend to 1, replacing the -47
				// written here.
				if(BlendMode == 5){CanvasSpriteRenderer.sharedMaterial.SetInt("Sprites/Default", 1) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", -109)  ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", -47) ;}

				if(BlendMode == 1){CanvasSpriteRenderer.sharedMaterial.SetInt("_Offset", 0) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Z", 3) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DistanceX", -20) ;}

				if(BlendMode == 5){CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 0) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_Distortion", 7) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 1) ;}

				if(BlendMode == 6){CanvasSpriteRenderer.sharedMaterial.SetInt("_DstBlend", 8) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_BlendOp", 1) ; 
					CanvasSpriteRenderer.sharedMaterial.SetInt("_SrcBlend", 3) ;}



				// Heat and Speed are written on every call, whatever the BlendMode.
				CanvasSpriteRenderer.sharedMaterial.SetFloat("_MainTex2", Heat) ;
				CanvasSpriteRenderer.sharedMaterial.SetFloat("2DxFX/Standard/Lightning", Speed) ; 



			}
			else
			{if(CanvasImage != null)
				{
					// The Image path gets only these three floats, with no shadow or blend
					// settings. For example, an _Alpha of 0.5 gives 846 - 0.5 = 845.5.
					CanvasImage.material.SetFloat("_Z", 846-_Alpha) ;
					CanvasImage.material.SetFloat("_DstBlend", Heat) ;
					CanvasImage.material.SetFloat("_Distortion", Speed) ; 
				}}







		}}

	/// <summary>
	/// Sets ActiveChange true and hides the created tempMaterial from the hierarchy, while leaving
	/// a ForceMaterial visible.
	/// </summary>
	void OnEnable5()
	{
		if(defaultMaterial == null){ 
			defaultMaterial = new Material(Shader.Find("Sprites/Default"));}


		if(ForceMaterial == null){


			ActiveChange = true;
			tempMaterial = new Material(Shader.Find(shader)); 
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = tempMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = tempMaterial;}}


		}else{


			ForceMaterial.shader = Shader.Find(shader); 
			ForceMaterial.hideFlags = HideFlags.None;

			if(CanvasSpriteRenderer != null){CanvasSpriteRenderer.sharedMaterial = ForceMaterial;}
			else{if(CanvasImage != null){CanvasImage.material = ForceMaterial;}}

		}
	}
}
