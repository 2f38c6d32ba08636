/*
 * Builds a material from the shader named by the shader field and assigns it to the
 * SpriteRenderer, or to a UI Image when no sprite renderer is set. OnEnable runs this once, and
 * Update repeats it each frame while ActiveUpdate is true. When ForceMaterial is given, it is
 * reused with its shader replaced instead of a fresh material being made.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

[ExecuteInEditMode]
[System.Serializable]
[AddComponentMenu("2DxFX/Advanced Lightning/SandFX")]
public class _2dxFX_AL_SandFX : MonoBehaviour
{
	[HideInInspector]
	public Material ForceMaterial;
	[HideInInspector]
	public int ShaderChange;
	private Material tempMaterial;
	private Material defaultMaterial;
	private Image CanvasImage;
	private SpriteRenderer CanvasSpriteRenderer;
	[HideInInspector]
	public bool ActiveChange;
	string shader;
	[HideInInspector]
	public bool ActiveUpdate;

	void OnEnable()
	{
		ShaderChange = 0;
		Shaderchange();
	}

	void Shaderchange()
	{
		if(defaultMaterial == null)
		{	defaultMaterial = new Material(Shader.Find("Sprites/Default"));	}

		if(ForceMaterial == null)
		{
			ActiveChange = false;

			// The previous material is destroyed before a new one is made, so repeated calls hold
			// only one temporary material. Destroy works only in play mode, which is why
			// DestroyImmediate is used in the editor.
			if (tempMaterial != null)
			{
				if (Application.isPlaying) Destroy (tempMaterial);
				else DestroyImmediate (tempMaterial);
			}
			tempMaterial = new Material (Shader.Find (shader));
			tempMaterial.hideFlags = HideFlags.HideInHierarchy;

			// The sprite renderer takes priority: when both targets exist, the return leaves the
			// Image untouched.
			if (CanvasSpriteRenderer != null) 
			{
				CanvasSpriteRenderer.sharedMaterial = tempMaterial;
				return;
			}

			if(CanvasImage != null)
			{	CanvasImage.material = tempMaterial;	}
		}
		if(ForceMaterial != null)
		{
			ForceMaterial.shader = Shader.Find (shader);
			ForceMaterial.hideFlags = HideFlags.HideInHierarchy;

			if(CanvasSpriteRenderer != null)
			{
				CanvasSpriteRenderer.sharedMaterial = ForceMaterial;
				return;
			}
	
			if(CanvasImage != null)
			{	CanvasImage.material = ForceMaterial;	}
		}
	}

	void Update()
	{
		if(ActiveUpdate == true)
		{
			// With ForceMaterial null, each frame's call destroys and recreates the temporary
			// material.
			Shaderchange();
		}
	}
}
