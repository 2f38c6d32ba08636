/*
 * Flips the texture of one material on render-texture screens horizontally while the mirrorWorld
 * story constant is on. Enabled instances join a shared list, so MirrorAllRTCams can apply a new
 * state to all of them. Each instance applies the constant's current state in OnEnable and
 * restores the unflipped values on application quit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace IFSCL.RealWorld {
[RequireComponent(typeof(Animator))]
public class RTCamMirror : MonoBehaviour
{
    public static List<RTCamMirror> liste = new List<RTCamMirror>();

    [UnityEngine.Serialization.FormerlySerializedAs("renderer")]public Renderer rendererM;
    public int materialID;

    public Vector2 matTiledBase;
    public Vector2 matOffsetBase;
    public float matOffsetMirrorX;

    public void OnEnable()
    {
        if (!liste.Contains(this))
        {
            liste.Add(this);
        }

        SetMirrorMaterialScale(StoryConstantREF.GetByEnum(StoryConstantType.mirrorWorld).IsOn());
    }

    public void SetMirrorMaterialScale(bool onOff) {
        if (onOff)
        {
            // Mirroring negates the X tiling and replaces the X offset with matOffsetMirrorX, so
            // tiling (1,1) becomes (-1,1).
            rendererM.sharedMaterials[materialID].mainTextureOffset = new Vector2(matOffsetMirrorX, matOffsetBase.y);
            // These edits go to shared materials and so affect every renderer using them.
            // OnApplicationQuit resets them to the base values.
            rendererM.sharedMaterials[materialID].mainTextureScale = new Vector2(matTiledBase.x * -1, matTiledBase.y);
        }
        else
        {
            rendererM.sharedMaterials[materialID].mainTextureOffset = matOffsetBase;
            rendererM.sharedMaterials[materialID].mainTextureScale = matTiledBase;
        }
    }

    public static void MirrorAllRTCams(bool isOn) {

        foreach (RTCamMirror item in liste.Where(p => p != null))
        {
            item.SetMirrorMaterialScale(isOn);
        }
    }

    public void OnApplicationQuit()
    {
        SetMirrorMaterialScale(false);
    }

    public static void RAZ_All() {
        liste.Clear();
        MirrorAllRTCams(false);
    }
}
}
