/*
 * Drives a 3D view by animating shader properties on one swapped character model and switching the
 * post-processing profile. Awake registers the singleton and hides the view. Each Do*Pass method
 * first sets _FillColor, _EdgeSpread and _Interpolation to a fixed start state, so any pass can
 * follow any other. Some passes then tween these values with DOTween over scanSpeed seconds. The
 * focus methods drive the camera animator separately from the passes.
 */
using DG.Tweening;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.Rendering;

namespace IFSCL.AbstractWorld
{
    public class CostumeExtrapolator3D : Camera3D_Manager
    {
        public static CostumeExtrapolator3D Instance;
        public LG_3dSwap LG_3dSwap;
        public Animator camAnimator;
        public VolumeProfile pp_base;
        public VolumeProfile pp_wire;
        public Volume ppVolume;
        public Color fillColorBase;
        public Color fillColorExtrap;
        public float interpolationFull = 0.55f;
        public float interpolationEmpty = 1.2f;
        public float scanSpeed = 2f;
        public override void Awake()
        {
            Instance = this;
            Hide();
        }
        public void DoZoomFocus()
        {
            // Normalized time 0 restarts the focus clip from its start even if it is already
            // playing; the unfocus call below uses Play's default time offset instead.
            camAnimator.Play("ExtrapolatorFocus", -1, 0f);
        }
        public void DoZoomUnFocus()
        {
            camAnimator.Play("ExtrapolatorUnFocus");
        }
        public void DoScanPass()
        {
            LG_3dSwap.LGModel_mr.material.SetColor("_FillColor", fillColorBase);
            LG_3dSwap.LGModel_mr.material.SetFloat("_EdgeSpread", 0.15f);
            LG_3dSwap.LGModel_mr.material.SetFloat("_Interpolation", interpolationEmpty);
            // With the default values, the interpolation runs from 1.2 down to 0.55 over 2
            // seconds.
            LG_3dSwap.LGModel_mr.material.DOFloat(interpolationFull, "_Interpolation", scanSpeed);
            ppVolume.profile = pp_base;
        }
        public void DoGeneratePass(bool filled)
        {
            LG_3dSwap.LGModel_mr.material.SetColor("_FillColor", fillColorBase);
            LG_3dSwap.LGModel_mr.material.SetFloat("_EdgeSpread", 0.15f);
            LG_3dSwap.LGModel_mr.material.SetFloat("_Interpolation", interpolationEmpty);
            LG_3dSwap.LGModel_mr.material.DOFloat(interpolationFull, "_Interpolation", scanSpeed);
            // This is the only pass whose look depends on its input: false swaps in the wireframe
            // profile instead of the base one.
            ppVolume.profile = filled ? pp_base : pp_wire;
        }
        public void DoExtrapPass()
        {
            LG_3dSwap.LGModel_mr.material.SetColor("_FillColor", fillColorBase);
            LG_3dSwap.LGModel_mr.material.DOColor(fillColorExtrap, "_FillColor", scanSpeed);
            LG_3dSwap.LGModel_mr.material.SetFloat("_EdgeSpread", 0.15f);
            LG_3dSwap.LGModel_mr.material.DOFloat(1.35f, "_EdgeSpread", scanSpeed);
            LG_3dSwap.LGModel_mr.material.SetFloat("_Interpolation", interpolationFull);
            ppVolume.profile = pp_base;
        }
        public void DoResetPass()
        {
            LG_3dSwap.LGModel_mr.material.SetColor("_FillColor", fillColorBase);
            LG_3dSwap.LGModel_mr.material.SetFloat("_EdgeSpread", 0.15f);
            LG_3dSwap.LGModel_mr.material.SetFloat("_Interpolation", interpolationEmpty);
            ppVolume.profile = pp_base;
        }
    }
}
