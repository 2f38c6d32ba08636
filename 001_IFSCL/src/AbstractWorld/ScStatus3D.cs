/*
 * Drives a 3D status view through its Animator and a post-processing Volume. Show plays the
 * opening state only when the object was inactive. ShowScCircuits and HideScCircuits switch
 * between the "Above" and "Profile" states. The Anm_ methods forward to the PrgScStatus program on
 * the SC OS, and the end handlers disable the Animator again. EnableLum moves the volume weight
 * between 0.5 and 0.8, either at once or over two seconds. GetCircuit_Sprite looks up icons by
 * name.
 */
using System;

using UnityEngine;
using DG.Tweening;
using UnityEngine.Rendering;

namespace IFSCL.AbstractWorld
{
    //=================================================================
    public class ScStatus3D : Camera3D_Manager
    {
        public static ScStatus3D Instance;
        public Volume ppVolume;
        public Sprite[] circuitsIcon;

        public Color color_CircuitWorking;
        public Color color_CircuitDamaged;
        public Color color_CircuitWorkingMk4;
        //----------------------------------------------
        public override void Awake()
        {
            base.Awake();
            Instance = this;
            // The view starts in the "off" lighting state, with the weight set directly to 0.8 and
            // no tween.
            EnableLum(false, true);

        }

        #region CIRCUIT

        #region CIRCUIT_OpenClose
        //---
        public override void Show(bool direct = false)
        {
            // Guarding on activeSelf keeps repeated Show calls from restarting the opening
            // animation.
            if (this.gameObject.activeSelf == false)
            {
                this.gameObject.SetActive(true);

                // The Animator is re-enabled before each Play because Anm_OnCircuitsShowEnd and
                // Anm_OnCircuitsHideEnd switch it off.
                GetComponent<Animator>().enabled = true;
                GetComponent<Animator>().Play("scStatus3D_Open", -1, 0f);
            }
        }
        #endregion CIRCUIT_OpenClose


        #region CIRCUIT_SHOWnHIDE
        //---
        public void ShowScCircuits()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().Play("scStatus3D_Above", -1, 0f);
        }
        //---
        public void HideScCircuits()
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().Play("scStatus3D_Profile", -1, 0f);
        }

        #region ANM
        //---
        public void Anm_DisplayScCards()
        {
            // Forwards only while the status program is open, checked with IsOpen(false).
            if (ProgramsF.GetAByOS<IFSCL.Programs.PrgScStatus>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<IFSCL.Programs.PrgScStatus>(OSTarget.SC).ShowCircuits_from3Dcall();
            }
        }
        //---
        public void Anm_HideScCards()
        {
            if (ProgramsF.GetAByOS<IFSCL.Programs.PrgScStatus>(OSTarget.SC).IsOpen(false))
            {
                ProgramsF.GetAByOS<IFSCL.Programs.PrgScStatus>(OSTarget.SC).HideCircuits_from3Dcall();
            }
        }
        //------------
        public void Anm_OnCircuitsShowEnd()
        {
            // Disabling the Animator holds the final pose, and the next Play call must re-enable
            // it first.
            GetComponent<Animator>().enabled = false;
        }
        //------------
        public void Anm_OnCircuitsHideEnd()
        {
            GetComponent<Animator>().enabled = false;
            // Only the hide end clears the graph's isAnimatingCircuitsZoom flag; the show end
            // leaves it as it is.
            ProgramsF.GetAByOS<IFSCL.Programs.PrgScStatus>(OSTarget.SC).graph.isAnimatingCircuitsZoom = false;
        }
        #endregion ANM
        #endregion CIRCUIT_SHOWnHIDE
        #endregion CIRCUIT





        //------------------------------------------------
        public void EnableLum(bool onOff, bool direct)
        {
            // On means weight 0.5 and off means 0.8. Without direct, the weight tweens from its
            // current value over 2 seconds, for example from 0.8 down to 0.5.
            if (onOff)
            {
                if (direct)
                {
                    ppVolume.weight = 0.5f;
                    return;
                }

                DOTween.To(() => ppVolume.weight,
                   (float x) => { ppVolume.weight = x; },
                    0.5f, 2f);
            }
            else
            {
                if (direct)
                {
                    ppVolume.weight = 0.8f;
                    return;
                }

                // This is the same 2-second tween as the "on" branch, written with named accessors
                // instead of lambdas.
                DOTween.To(GetVolumeWeight, SetVolumeWeight, 0.8f, 2);
            }
        }


        float GetVolumeWeight()
        {
            return ppVolume.weight;
        }

        void SetVolumeWeight(float x)
        {
            ppVolume.weight = x;
        }








        //---------------
        #region CIRCUIT_TOOLS

        //======================
        public Sprite GetCircuit_Sprite(string nomCircuit)
        {
            // Matching is a case-insensitive substring test, so "alpha" would match a sprite named
            // "Icon_Alpha". The first match in array order wins, and null comes back if nothing
            // matches.
            foreach (Sprite s in circuitsIcon)
            {
                if (s.name.ToLower().Contains(nomCircuit.ToLower()))
                {
                    return s;
                }
            }
            return null;
        }
        #endregion CIRCUIT_TOOLS
        //------------------------------------------------
    }
}
