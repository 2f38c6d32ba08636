using System;
using DG.Tweening;
using IFSCL.Programs;
using UnityEngine;
using UnityEngine.AI;

namespace IFSCL.AbstractWorld
{
    public class MacrocodeCompiler_Mater3D : Camera3D_Manager
    {
        /// <summary>
        /// Assigned in Awake, so it refers to the most recently awakened component.
        /// </summary>
        static public MacrocodeCompiler_Mater3D Instance;
        public LG_3dSwap lgSwapper;
        /// <summary>
        /// SwapLg gives index 0 the head texture and index 1 the body texture; RAZ resets every
        /// entry.
        /// </summary>
        public Material[] mats;
        public Texture[] texDefault;
        public GameObject containerMater;
        public GameObject containerMonoscan;
        public GameObject containerSuperscan;
        public GameObject containerGlobal;
        public CdContentType contentType;
        public OSTarget osTarget;
        
        public GameObject blippingBlocks;
        
        /// <summary>
        /// Index of the next square to complete; Awake, Show, Hide and AnmRazAllCarreau all reset
        /// it to 0.
        /// </summary>
        public int indexCarreau;

        public void AnmRazAllCarreau() {
            Debug.Log("AnmRazAllCarreau");
            indexCarreau = 0;
            ProgramsF.GetAByOS<PrgMacrocodeCompiler>(osTarget).graph.carreauxSept.Raz();
        }

        /// <summary>
        /// Decrements before clearing, so it clears the last completed square: after squares 0 and
        /// 1 are completed the index is 2, and this call clears square 1.
        /// </summary>
        public void AnmRazPrevCarreau() {
            indexCarreau--;
            ProgramsF.GetAByOS<PrgMacrocodeCompiler>(osTarget).PlayOneShot(BanqueSonore.instance.data.caseCarreauOff);
            ProgramsF.GetAByOS<PrgMacrocodeCompiler>(osTarget).graph.carreauxSept.RazCarreau(indexCarreau);
        }
        
        public void AnmCompleteNextCarreau() {
            Debug.Log("AnmCompleteNextCarreau");
            
            // Completes the square at the current index, then advances to the next one.
            ProgramsF.GetAByOS<PrgMacrocodeCompiler>(osTarget).graph.carreauxSept.CompleteCarreau(indexCarreau);
            indexCarreau++;
        }

        public void OnCompletePass() {
            ProgramsF.GetAByOS<PrgMacrocodeCompiler>(osTarget).OnCompletePass();
        }

        public override void Awake() {
            Instance = this;
            indexCarreau = 0;
            blippingBlocks.SetActive(false);
            base.Awake();
        }
        public void RAZ() {
            blippingBlocks.SetActive(false);

            // Zeroes the five dissolve parameters and kills each material's running tweens, so a
            // restarted DoAnim begins from zero and no earlier tween chain continues.
            foreach (Material m in mats) {
                m.SetFloat("_DissolveWhite",0f);
                m.SetFloat("_DissolveShadows",0f);
                m.SetFloat("_DissolveColor",0f);
                m.SetFloat("_DissolveFresnel",0f);
                m.SetFloat("_FadeFresnel_Shadows",0f);
                m.DOKill();
            }
            // Restores the default textures only outside play mode; during play the textures set
            // by SwapLg stay.
            if (!Application.isPlaying) {
                mats[0].SetTexture("_BaseTex", texDefault[0]);
                mats[1].SetTexture("_BaseTex", texDefault[1]);
            }
        }


        public override void Hide(bool direct = false)
        {
            indexCarreau = 0;
            containerGlobal.SetActive(false);
            blippingBlocks.SetActive(false);
        }

        public override void Show(bool direct = false) {
            containerGlobal.SetActive(true);
            indexCarreau = 0;
            RAZ();
        }
        
        public void DoAnim() {
            RAZ();
            blippingBlocks.SetActive(true);
            switch (contentType) {
                case CdContentType.materAelita:
                    // Per material, white and shadows tween together over 1s. When shadows ends,
                    // fresnel is zeroed and color tweens for 1s, then fresnel for 1s, then the
                    // fresnel fade for 1s, about 4s in all.
                    foreach (Material m in mats) {
                    
                        m.DOFloat(1, "_DissolveWhite", 1f);
                        m.DOFloat(1, "_DissolveShadows", 1f).OnComplete(()=> {
                            m.SetFloat("_DissolveFresnel", 0f);
                            m.DOFloat(1, "_DissolveColor", 1f).OnComplete(()=> {
                                m.DOFloat(1, "_DissolveFresnel", 1f).OnComplete(()=> {
                                    m.DOFloat(1, "_FadeFresnel_Shadows", 1f);
                                });
                            });
                        });
                    }
                    break;
                case CdContentType.superscan:
                    // Layer -1 with normalized time 0 restarts the state from its first frame,
                    // even if it is already playing.
                    containerSuperscan.GetComponentInChildren<Animator>().Play("macrocompileSuperscanAnm", -1, 0f);
                    break;
                case CdContentType.monoscan:
                    containerMonoscan.GetComponentInChildren<Animator>().Play("macrocompileMonoscanAnm", -1, 0f);
                    break;

            }
        }
        
        /// <summary>
        /// Only the container matching the type is activated; a type other than these three leaves
        /// all three inactive.
        /// </summary>
        public void SetupContentType(CdContentType _contentType, OSTarget _osTarget) {
            contentType = _contentType;
            containerMater.SetActive(_contentType == CdContentType.materAelita);
            containerSuperscan.SetActive(_contentType == CdContentType.superscan);
            containerMonoscan.SetActive(_contentType == CdContentType.monoscan);
            osTarget = _osTarget;
        }        
        public void SwapLg(CharacterBase _chara, CostumeType _costumeType) {
            lgSwapper.SetCharacterModel(_chara, _costumeType ,null , null);
            
            SkinnedMeshRenderer smr;
            Animator anim;
            bool works = false;
            foreach (Transform child in lgSwapper.createdChildren) {
                smr = child.GetComponent<SkinnedMeshRenderer>();
                
                
                if (smr != null) {
                    // Copies the model's _Texture into _BaseTex before swapping the shared
                    // material in. A renderer whose name contains both "head" and "body" ends with
                    // mats[1].
                    if (smr.name.ToLower().Contains("head")) {
                        mats[0].SetTexture("_BaseTex", smr.sharedMaterial.GetTexture("_Texture"));
                        smr.sharedMaterial = mats[0];
                        works = true;
                    }
                    if (smr.name.ToLower().Contains("body")) {
                        mats[1].SetTexture("_BaseTex", smr.sharedMaterial.GetTexture("_Texture"));
                        smr.sharedMaterial = mats[1];
                        works = true;
                    }
                }

                // For a rig root child, the Animator on its parent is disabled and the child is
                // deactivated.
                if(child.gameObject.name == "mixamorig:Hips" || child.gameObject.name == "mixamorig_Hips" || child.gameObject.name == "QuickRigCharacter_Reference") {
                    anim = child.parent.gameObject.GetComponent<Animator>();
                    if(anim != null)anim.enabled = false;
                    child.gameObject.SetActive(false);
                }

            }

            // Warns when no renderer name contained "head" or "body".
            if (false == works) Debug.LogWarning("no SkinnedMeshRenderer found");
        }
        
    }
}
