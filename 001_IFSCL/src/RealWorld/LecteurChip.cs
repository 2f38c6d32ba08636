/*
 * Drives a chip reader's LCD screen and glow from the chip it holds. Adding, removing and
 * calibrating a chip each pick one of three named screen textures. SetLCDTexture applies that
 * texture and a matching glow colour, then notifies lcdUpdateDelegate. Adding and removing a chip
 * also report the change to ChipCode, while SetCalibration can write the result back into the held
 * chip's content.
 */
using System.Linq;
using UnityEngine;
using IFSCL.RealWorld.Inventory;
using UnityEngine.SceneManagement;
using IFSCL;
using UnityEngine.UI;
using IFSCL.RealWorld;
using UnityEngine.Animations;
using UnityEngine.Timeline;

namespace IFSCL.RealWorld { 
public class LecteurChip:Lecteur
{
    [SerializeField] public Texture[] lcdTextures;
    [SerializeField] public MeshRenderer chipReaderMR;
    [SerializeField] public int lcdMatID;
    [SerializeField] public MeshRenderer glowMR;
    [SerializeField] public Color color_CalibrateFail;
    [SerializeField] public Color color_CalibrateSucess;

    /// <summary>Invoked after each LCD change, so followers (FloorPanelAudio) match the reader's state.</summary>
    public System.Action lcdUpdateDelegate;
    /// <summary>Name of the LCD texture last shown (empty, calibrated or notcalibrated screen).</summary>
    string lcdState = "";

    /// <summary>True while the screen shows the empty state.</summary>
    public bool IsRefStateEmpty() {
        // Both checks are substring tests on the texture name; for example
        // "holosocleLCDscreen_empty" contains "empty".
        return lcdState.Contains("empty");
    }

    /// <summary>True while the screen shows a chip that is not calibrated.</summary>
    public bool IsRefStateNotCalibrated() {
        return lcdState.Contains("_notcalibrated");
    }

    public void Awake(){
        // The screen is set to empty before the base reader's PreAwake runs.
        SetLCDTexture("holosocleLCDscreen_empty");
        base.PreAwake();
    }
    public void OnAddingChip(ChipCode chipCode, bool vmapRecoFxAllowed) {
        if (chipCode.calibrated) {
            SetLCDTexture("holosocleLCDscreen_calibrated");
        } else {
            SetLCDTexture("holosocleLCDscreen_notcalibrated");
        }
        // ChipCode.OnAnyChange runs after the screen is updated and passes on whether the vmap
        // recognition effect is allowed.
        ChipCode.OnAnyChange(vmapRecoFxAllowed);
    }
    
    public void OnRemovingChip(bool vmapRecoFxAllowed) {
        SetLCDTexture("holosocleLCDscreen_empty");
        ChipCode.OnAnyChange(vmapRecoFxAllowed);
    }
    
    public void OnChiplocCalibration_Success() {
        SetLCDTexture("holosocleLCDscreen_calibrated");
    }
    
    public void OnChiplocCalibration_Failed() {
        SetLCDTexture("holosocleLCDscreen_notcalibrated");
    }

    public void SetLCDTexture(string textureName)
    {
        // The name is stored first, so the state queries reflect it even when no texture matches;
        // FirstOrDefault then yields null for an unknown name.
        lcdState = textureName;
        // In play mode Renderer.materials returns per-renderer material instances; in the editor
        // sharedMaterials is edited, which changes the material assets themselves.
        if (Application.isPlaying)
        {
            chipReaderMR.materials[lcdMatID].mainTexture = lcdTextures.FirstOrDefault(t => t.name == textureName);
            chipReaderMR.materials[lcdMatID].SetTexture("_EmissionMap", lcdTextures.FirstOrDefault(t => t.name == textureName));
        }
        else
        {
            chipReaderMR.sharedMaterials[lcdMatID].mainTexture = lcdTextures.FirstOrDefault(t => t.name == textureName);
            chipReaderMR.sharedMaterials[lcdMatID].SetTexture("_EmissionMap", lcdTextures.FirstOrDefault(t => t.name == textureName));
        }
        

        if (Application.isPlaying)
        {
            if (textureName.Contains("empty"))
            {
                glowMR.materials[0].color = color_ClosedEmpty;
            }
            // Contains("_calibrated") does not match "_notcalibrated", because "not" sits between
            // the underscore and "calibrated", so each texture name sets only one glow colour.
            if (textureName.Contains("_calibrated"))
            {
                glowMR.materials[0].color = color_CalibrateSucess;
            }
            if (textureName.Contains("_notcalibrated"))
            {
                glowMR.materials[0].color = color_CalibrateFail;
            }
        }
        else
        {
            if (textureName.Contains("empty"))
            {
                glowMR.sharedMaterials[0].color = color_ClosedEmpty;
            }
            if (textureName.Contains("_calibrated"))
            {
                glowMR.sharedMaterials[0].color = color_CalibrateSucess;
            }
            if (textureName.Contains("_notcalibrated"))
            {
                glowMR.sharedMaterials[0].color = color_CalibrateFail;
            }
        }
        // Followers are notified only after both texture and glow are set, in play mode and in the
        // editor alike.
        lcdUpdateDelegate?.Invoke();
    }
    public void SetCalibration(bool calibrationResult, bool avoidRecursive = false)
    {
        // With avoidRecursive true only the screen changes and currentItem's chip content is not
        // written; with false the result is stored in that content first.
        if (!avoidRecursive)
        {
            currentItem.GetChipContent(false).SetCalibration(calibrationResult);
        }
        if (calibrationResult)
        {
            OnChiplocCalibration_Success();
        }
        else
        {
            OnChiplocCalibration_Failed();
        }
    }
}
}
