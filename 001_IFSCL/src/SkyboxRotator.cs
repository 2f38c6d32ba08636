/*
 * Each frame, spins the current skybox material by setting its _Rotation to elapsed time times
 * rotationSpeed, and records each such material so quitting resets them all to zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyboxRotator : MonoBehaviour
{
    [Header("Optional: Declare all materials which are being modified")]
    public List<Material> modifiedMaterials;

	[Header("Positive values for forward, negative for backward")]
    public float rotationSpeed = 0.2f;

	void Update()
    {


        if(RenderSettings.skybox) {

            if (!modifiedMaterials.Contains(RenderSettings.skybox)) {
                modifiedMaterials.Add(RenderSettings.skybox);
            }

            // The value is set outright rather than added to, so at 10 seconds with speed 0.2 it
            // is 2.
            RenderSettings.skybox.SetFloat("_Rotation", (Time.time * rotationSpeed));
        }
    }

	public void OnApplicationQuit()
    {
        foreach (var material in modifiedMaterials) {
            material.SetFloat("_Rotation", (0f));
        }
    }
}
