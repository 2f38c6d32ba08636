/*
 * Applies a per-frame material effect to the SpriteRenderer or UI Image on this GameObject. Update
 * and LateUpdate each run the same three steps. First they cache the renderer components. Next
 * they use ShaderChange as a two-state latch to swap between the assigned ForceMaterial and a
 * generated tempMaterial. Last, while ActiveChange is set, they write _Alpha, _Colors, _Offset and
 * a growing _TimeX into the material. Both methods advance _TimeX, so it moves twice per frame,
 * and LateUpdate's writes land last.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0219

public partial class _2dxFX_AL_PlasmaRainbow : MonoBehaviour {

	
	
	
/// <summary>
/// Runs after every Update in the frame, so any property that both methods write ends the frame
/// with this method's value.
/// </summary>
void LateUpdate ()
	{







// The lookup repeats each frame until a component is found, and then the cached reference is kept.
if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
				CanvasImage = gameObject.GetComponent<Image>();
		}

		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}


		// ShaderChange 0 with a ForceMaterial assigned means the forced material has not been
		// applied yet. Setting the latch to 1 makes this block run once per assignment.
		if (ShaderChange == 0)
		{

			if (ForceMaterial != null)
			{
				ShaderChange = 1;

				// The generated material is destroyed before it is replaced, so each swap leaves
				// at most one generated material alive.
				if (tempMaterial != null)
					DestroyImmediate(tempMaterial);

				// Only one target receives the material, and a SpriteRenderer wins when both
				// components are present.
				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}
				else 
					if (CanvasImage != null)
				{
					CanvasImage.material = ForceMaterial;
				}

				ForceMaterial.hideFlags = HideFlags.DontSave;
				// The forced material's shader is overwritten with the one named in shader.
				ForceMaterial.shader = Shader.Find(shader);
				ActiveChange = true;
			}

		}




		// This is the reverse transition. If ForceMaterial is cleared while the latch is still 1,
		// a fresh material is built from the named shader and the latch drops to 0, so the rebuild
		// also happens only once.
		if (ForceMaterial == null)
		{
			if (ShaderChange == 1)
			{
				if (tempMaterial != null)
					DestroyImmediate(tempMaterial);



				tempMaterial = new Material(Shader.Find(shader));
				// HideAndDontSave keeps the generated material out of the hierarchy and out of
				// saved scenes, so only the explicit DestroyImmediate calls above remove it.
				tempMaterial.hideFlags = HideFlags.HideAndDontSave;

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


		

		//if values are changing, update the material
		if (ActiveChange == true)
		{

			if (CanvasSpriteRenderer != null)
			{	
				// Worked value: _Alpha = 100 gives 0.3824 × 100 − 16 ≈ 22.24, and 225 / 22.24 ≈
				// 10.12. The denominator is zero near _Alpha ≈ 41.85, where float division yields
				// infinity rather than throwing.
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha",(225) / (0.382352941176471F * (_Alpha) - 16f));

				//Additional shadow settings
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					// Shadow casting needs both the global _2DxFX.ActiveShadow flag and this
					// component's AddShadow. If either is off, the else branch turns casting and
					// receiving off.
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;



					if (ReceivedShadow == true)
					{	
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2077;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",10);

					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = -2063;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_Tolerance",3);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = -26;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",6);
				}






				// The BlendMode checks are independent ifs, so every block that matches runs in
				// order and a later write to the same name replaces an earlier one. With BlendMode
				// 1, three blocks run and _DstBlend is written 3 then 1. Values 2, 4 and 5 match
				// no block.
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -33);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Speed", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/Pixel8bitsC64", 1);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 1);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Fade", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_WaterTXT", 5);
				}
				if (BlendMode == 6) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value1", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_WaveTimeY", 9);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", -27);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 51);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_ColorG", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 4);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 4);
				}
				if (BlendMode == 0) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
				}

				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_DstBlend", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Z", _Offset);



				// At Speed 1 and 60 frames per second, _TimeX gains about 0.0167 here, and Update
				// adds the same again.
				_TimeX +=  Time.deltaTime * Speed;
				// The sprite timer restarts at 0 once past 1357. This method runs after Update, so
				// _TimeX normally restarts here before reaching Update's sprite threshold of 1934.
				if (_TimeX>1357f)
					_TimeX = 0;
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_SrcBlend", _TimeX);

				// Because of this return, a GameObject with both a SpriteRenderer and an Image
				// never has its Image material updated.
				return;

			}


			if (CanvasImage != null)
			{	
				// With _Alpha = 100, the value written is 286 + 34.39 ≈ 320.39.
				CanvasImage.material.SetFloat ("_SrcBlend",(286 + (0.343915343915344F * (_Alpha)) ));
				CanvasImage.material.SetFloat ("_2dxFX_WaterTXT", _Colors);
				CanvasImage.material.SetFloat ("Sprites/Default", _Offset);



				_TimeX +=  Time.deltaTime * Speed;
				// On overflow past 1168 the timer restarts at 492, so after the first wrap _TimeX
				// cycles between 492 and 1168.
				if (_TimeX>1168f)
					_TimeX = 492;
				CanvasImage.material.SetFloat ("_DstBlend", _TimeX);

			}


		}




}



	/// <summary>
	/// Repeats LateUpdate's latch and parameter steps with different constants.
	/// </summary>
	void Update () 
	{


		if (CanvasImage == null)
		{
			if (gameObject.GetComponent<Image>() != null)
				CanvasImage = gameObject.GetComponent<Image>();
		}


		if (CanvasSpriteRenderer == null)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
				CanvasSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		}
		

		

		if (ShaderChange == 0)
		{

			if (ForceMaterial != null)
			{
				ShaderChange = 1;

				if (tempMaterial != null)
					DestroyImmediate(tempMaterial);

				if (CanvasSpriteRenderer != null)
				{
					CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				}
				else 
					if (CanvasImage != null)
				{
					CanvasImage.material = ForceMaterial;
				}

				ForceMaterial.hideFlags = HideFlags.DontSave;
				ForceMaterial.shader = Shader.Find(shader);
				ActiveChange = true;
			}

		}

		

		
		if (ForceMaterial == null)
		{
			if (ShaderChange == 1)
			{
				if (tempMaterial != null)
					DestroyImmediate(tempMaterial);



				tempMaterial = new Material(Shader.Find(shader));
				tempMaterial.hideFlags = HideFlags.HideAndDontSave;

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
		

		//if values are changing, update the material
		if (ActiveChange == true)
		{

		if (CanvasSpriteRenderer != null)
			{	
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Alpha", 614f - _Alpha);

				//Additional shadow settings
				if (_2DxFX.ActiveShadow == true && AddShadow == true)
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.TwoSided;



					if (ReceivedShadow == true)
					{	
						CanvasSpriteRenderer.receiveShadows = true;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 2057;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",8);

					}
					else
					{
						CanvasSpriteRenderer.receiveShadows = false;
						CanvasSpriteRenderer.sharedMaterial.renderQueue = 4083;
						CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp",9);
					}
				}
				else
				{
					CanvasSpriteRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
					CanvasSpriteRenderer.receiveShadows = false;
					CanvasSpriteRenderer.sharedMaterial.renderQueue = 23;
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 1);
				}





				
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 1);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_2dxFX_FireTXT", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 4);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Value5", 0);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_MainTex2", 3);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("2DxFX/AL/SandFX", 1);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 0);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset2", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Offset2", 9);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 5);
				}
				if (BlendMode == 1) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("Sprites/Default", 2);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 7);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 19);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 5);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Alpha", 15);
				}
				if (BlendMode == 3) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Z", 6);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_SrcBlend", 1);
				}
				if (BlendMode == 7) {
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_DstBlend", 8);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_Distortion", 4);
					CanvasSpriteRenderer.sharedMaterial.SetInt ("_BlendOp", 5);
				}


				
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _Colors);
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_Wind", _Offset);

				_TimeX +=  Time.deltaTime * Speed;
				if (_TimeX>1934)
					_TimeX = 1539;
				CanvasSpriteRenderer.sharedMaterial.SetFloat ("_BlendOp", _TimeX);

		   		return;
		
			}


			if (CanvasImage != null)
			{	
				// Worked value: _Alpha = 100 gives 0.3704 × 100 − 33 ≈ 4.04, then 1159 / 4.04 ≈
				// 286.9, plus 16 ≈ 302.9. The denominator is zero near _Alpha ≈ 89.1.
				CanvasImage.material.SetFloat ("_DstBlend",(1159 / (0.370370370370370F * (_Alpha) - 33f) + 16f));
				CanvasImage.material.SetFloat ("_ClipUp", _Colors);
				CanvasImage.material.SetFloat ("_Speed", _Offset);



				_TimeX +=  Time.deltaTime * Speed;
				if (_TimeX>1672f)
					_TimeX = 1281;
				CanvasImage.material.SetFloat ("2DxFX/Standard/DestroyedFX", _TimeX);

			}
		
		}


	}



	/// <summary>
	/// Sets the latch to 1 before calling UpdateSettings. In that state, with no ForceMaterial
	/// assigned, the second latch block in Update and LateUpdate builds tempMaterial.
	/// </summary>
	void Start ()
	{
		ShaderChange = 1;
		UpdateSettings();
	}



	

	
	
}
