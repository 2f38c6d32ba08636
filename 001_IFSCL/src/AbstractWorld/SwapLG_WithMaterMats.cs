/*
 * Loads a character model through LG_3dSwap and, once loading reports back, reskins it with two
 * supplied materials and freezes its rig before calling the caller's callback. Clear empties the
 * swapper. RAZ resets the materials' dissolve parameters and kills their tweens.
 */
using System;
using DG.Tweening;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.AbstractWorld
{
    public static class SwapLG_WithMaterMats
    {
        public static void DO(LG_3dSwap lgSwapper, CharacterBase _chara, CostumeType _costumeType, RuntimeAnimatorController _runtimeControler, UnityAction _callback, Material[] mats)
        {
            // Everything below runs inside the completion callback, so the caller's callback fires
            // only after the model exists and has been reskinned.
            lgSwapper.SetCharacterModel(_chara, _costumeType, _runtimeControler,() =>
            {
                bool anySkin = false;
                foreach (Transform child in lgSwapper.createdChildren)
                {
                    var mr = child.GetComponent<SkinnedMeshRenderer>();
                    if (mr != null)
                    {
                        if (mr.name.ToLower().Contains("hairs"))
                        {
                            // Each match copies the renderer's own texture into the shared
                            // material before replacing that renderer's material. Hair and head
                            // share mats[0], so its base texture ends up as the texture of
                            // whichever of those renderers matched last in child order.
                            mats[0].SetTexture("_BaseTex", mr.sharedMaterial.GetTexture("_Texture"));
                            mr.sharedMaterial = mats[0];
                            anySkin = true;
                        }
                        if (mr.name.ToLower().Contains("head"))
                        {
                            mats[0].SetTexture("_BaseTex", mr.sharedMaterial.GetTexture("_Texture"));
                            mr.sharedMaterial = mats[0];
                            anySkin = true;
                        }
                        if (mr.name.ToLower().Contains("body"))
                        {
                            mats[1].SetTexture("_BaseTex", mr.sharedMaterial.GetTexture("_Texture"));
                            mr.sharedMaterial = mats[1];
                            anySkin = true;
                        }

                    }
                    string childName = child.gameObject.name;
                    if (childName == "mixamorig:Hips" || childName == "mixamorig_Hips" || childName == "QuickRigCharacter_Reference")
                    {
                        // Rig roots are recognised by exact name, in either of two naming forms or
                        // as a reference node; every other child keeps its rig active.
                        var childAnimator = child.parent.gameObject.GetComponent<Animator>();
                        if (childAnimator != null)
                        {
                            childAnimator.enabled = false;
                        }
                        child.gameObject.SetActive(false);
                    }
                }
                if (!anySkin) { Debug.LogWarning("no SkinnedMeshRenderer found"); }
                lgSwapper.ApplyRootMotion(false);
                _callback?.Invoke();

            });
        }

        public static void Clear(LG_3dSwap lgSwapper)
        {
            lgSwapper.ClearModel();
        }
        public static void RAZ(Material[] mats, Texture[] texDefault)
        {
            foreach (Material mat in mats)
            {
                mat.SetFloat("_DissolveWhite", 0f);
                mat.SetFloat("_DissolveShadows", 0f);
                mat.SetFloat("_DissolveColor", 0f);
                mat.SetFloat("_DissolveFresnel", 0f);
                mat.SetFloat("_FadeFresnel_Shadows", 0f);
                mat.DOKill();
            }
            // Default textures are restored only outside Play mode, and both arrays need at least
            // two entries.
            if (!Application.isPlaying) 
            {
                mats[0].SetTexture("_BaseTex", texDefault[0]); mats[1].SetTexture("_BaseTex", texDefault[1]); 
            }
        }
    }
}
