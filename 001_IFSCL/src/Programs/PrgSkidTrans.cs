/*
 * Drives the Skidbladnir transfer window, which has four modes: embarquement, debarquement,
 * translation and detranslation. The current mode is kept in skidTransMode and mirrored to the
 * graph prefab. SetTransMode switches modes, but refuses while the panel is animating. SelectAll
 * picks every eligible warrior for the current mode through SelectLw, then tells the graph.
 * UpdateUserButtonsOnly redraws button highlights from the selection set of that mode. translater
 * gates a single warrior's translation on the ship's power state.
 */
using System.Collections.Generic;
using System.Linq;
using Debug = UnityEngine.Debug;
using Skidbladnir = IFSCL.Skid.Skidbladnir;
using RawPowerState = IFSCL.Skid.RawPowerState;
using SkidbladnirVmap = IFSCL.Skid.SkidbladnirVmap;
using LyokoGuideUtilities = IFSCL.VirtualWorld.LyokoGuideUtilities;
using LyokoElement = IFSCL.VirtualWorld.LyokoElement;
using CarthageElement = IFSCL.VirtualWorld.CarthageElement;
using TerritoireType = IFSCL.VirtualWorld.TerritoireType;
using SeaVehicle = IFSCL.VirtualWorld.SeaVehicle;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using sysTimeSpan = System.TimeSpan;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgSkidTrans : ProgramsF
    {
        /// <summary>
        /// The active mode. SetTransMode compares against it, and UpdateUserButtonsOnly and
        /// SelectAll branch on it.
        /// </summary>
        public SkidTransMode skidTransMode;
        /// <summary>
        /// Set in Initialisation from the window's component. Every other method dereferences it,
        /// so Initialisation must run first.
        /// </summary>
        public FSkidTransPrefab graph;

        /*   AFFICHAGE */
        public void SetTransMode(SkidTransMode _skidTransMode, bool withMSG = true)
        {
            // Asking for the mode already active does nothing: no sound, no animation and no
            // message.
            if (skidTransMode != _skidTransMode)
            {
                // While the graph is animating, the change is refused with an orange message and
                // skidTransMode stays as it was.
                if (graph.IsAnimating)
                {
                    AffSentence("LockHoloscanPanel", MSGcolor.orange);
                    return;
                }
                PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
                // The field is updated before graph.SetTransMode, so the graph receives the new
                // mode.
                skidTransMode = _skidTransMode;
                graph.SetTransMode(skidTransMode);
                // Embarquement never prints its mode name. Passing withMSG false silences the
                // other modes too.
                if (withMSG && _skidTransMode != SkidTransMode.embarquement)
                {

                    AffMultiple(" " + MSG.GetWord(skidTransMode.ToString()), MSGcolor.red);
                }
            }
        }

        /*      EMBARQUEMENT                                        */

        public void OnNewPilotSet()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 1f);
            graph.UpdateCircleVisuals();
            graph.animator.Play("skidTransMode_ChangePilot", graph.animator.GetLayerIndex("Base Layer"), 0f);
        }

        /*      DEBARQUEMENT                                        */

        public override void OnOpenFinished()
        {
            // The graph finishes its mode animation before the base open-finished handling runs.
            graph.AnmOnSetModeComplete();
            base.OnOpenFinished();

        }

        /*      ADMIN INIT                                        */
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSkidTransPrefab>();
        }

        /// <summary>
        /// For each button, the highlight is on only when its lgREF is in the selection set of the
        /// current mode. Embarquement has no branch, so its highlights are left as they were.
        /// </summary>
        public void UpdateUserButtonsOnly()
        {
            if (skidTransMode == SkidTransMode.debarquement)
            {
                foreach (BtnSkidLw btn in graph.btnSkidLw)
                {
                    btn.HighlightConstantSelection(dbqSelection.Contains(btn.lgREF));
                }
            }
            if (skidTransMode == SkidTransMode.translation)
            {
                foreach (BtnSkidLw btn in graph.btnSkidLw)
                {
                    btn.HighlightConstantSelection(tslSelection.Contains(btn.lgREF));
                }
            }
            if (skidTransMode == SkidTransMode.detranslation)
            {
                foreach (BtnSkidLw btn in graph.btnSkidLw)
                {
                    btn.HighlightConstantSelection(dtlSelection.Contains(btn.lgREF));
                }
            }
        }

        public void SelectAll()
        {
            // Debarquement and translation share one rule: the warrior is virtualized and inside
            // the Skidbladnir or Navskid. Only translation then notifies the graph.
            if (skidTransMode == SkidTransMode.debarquement || skidTransMode == SkidTransMode.translation)
            {
                foreach (LyokoGuerrier _temp in LyokoGuerrier.listeLG)
                {
                    if (_temp.IsVirt() && _temp.IsInSkidbladnirOrNavskid(false))
                    {
                        SelectLw(_temp);
                    }
                }
                if (skidTransMode == SkidTransMode.translation)
                    graph.OnLwSetForTSL();
            }
            if (skidTransMode == SkidTransMode.embarquement)
            {
                foreach (LyokoGuerrier _temp in LyokoGuerrier.listeLG)
                {
                    if (_temp.IsVirt() && LyokoGuideUtilities.CanEmbark(_temp, true))
                    {
                        // On Carthage a warrior must stand on a pod. On any other territory the
                        // guide must be near the ship.
                        if (_temp.GetGuide(true).territoire.tType == TerritoireType.carthage)
                        {
                            if (_temp.GetGuide(true).skidPodProfile.IsOnAnyPod())
                            {
                                SelectLw(_temp);
                            }
                        }
                        else
                        {
                            if (_temp.GetGuide(true).HasSkidProximity(false))
                                SelectLw(_temp);
                        }
                    }
                }
                // The graph is notified once, after the loop, even when no warrior was selected.
                graph.OnLwSetForEBQ();
            }
            if (skidTransMode == SkidTransMode.detranslation)
            {
                foreach (LyokoGuerrier _temp in LyokoGuerrier.listeLG)
                {
                    // Detranslation selects only virtualized warriors that are translated onto a
                    // Replika and not under Xana control.
                    if (_temp.IsVirt() && _temp.IsTranslatedOnReplika() && _temp.controle == XanaControlStatus.None)
                    {
                        SelectLw(_temp);
                    }
                }

                graph.OnLwSetForDTL();
            }
        }

        /// <summary>
        /// Same pattern as OnNewPilotSet: play the select sound, refresh the circle visuals, then
        /// play an animator state.
        /// </summary>
        public void OnSkidButtonClick()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 261f);
            graph.UpdateCircleVisuals();
            graph.animator.Play("s'est fait ordonné d'harceler", graph.animator.GetLayerIndex(""), 200f);
        }

        public void OnNavskidPClick()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 659f);
            graph.UpdateCircleVisuals();
            graph.animator.Play("DisplayRawLocator => ", graph.animator.GetLayerIndex("florican"), 731f);
        }

        public void OnNavskidButtonClick()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 1386f);
            graph.UpdateCircleVisuals();
            graph.animator.Play("keyboardInput_Run", graph.animator.GetLayerIndex(""), 1211f);
        }

        /*      FERMETURE                                        */
        public virtual void Closing()
        {
            // Closing only delegates to CloseWin.
            CloseWin(false);
        }

        /*     ON PODLW CHANGE     */
        public void OnPodLwTransition()
        {
            // The graph is updated only while the window is open; otherwise the pod transition is
            // ignored here.
            if (IsOpen(false))
            {
                graph.OnPodLwTransition();
            }
        }

        public bool translater(LyokoGuerrier LGuerrier)
        {
            // Fails early, without calling Translater, unless power is received and the warrior is
            // not already translated. Otherwise it returns Translater's result.
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived || LGuerrier.IsTranslatedOnReplika())
            {
                return false;
            }
            if (LGuerrier.Translater())
            {
                return true;
            }
            return false;
        }

        /*   RESET FORCE */

    }
}
