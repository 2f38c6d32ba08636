/*
 * Guide behaviour for control windows, movement restarts, pathfinding masks, the end of
 * detranslation and paralysis. EnableNavskid picks a window by guide kind: skid control, a navskid
 * window or the com card. DetranslateEnd clears the transition, applies the consequence of the
 * detranslation type, reactivates the object and reopens a window when Xana has no control.
 * ChangeParalysisMode and SlowdownMoveToPosStart restart or stop movement and change state the
 * other methods read, such as lgTransition and midAirParalysis.
 */
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;
using Pathfinding.RVO;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using LyokoAPI;
using IFSCL.Programs;
using IFSCL.Skid;
using RTSCam;
using Cinemachine;
using IFSCL.AbstractWorld;

namespace IFSCL.VirtualWorld
{
    public partial class LyokoGuide : LyokoElement
    {
        /// <summary>
        /// A window that is already open is pushed to the front rather than opened a second time.
        /// </summary>
        public void EnableNavskid()
        {
            // A guide nested in a host with this exact name gets no window.
            if (IsNested() && nestedIN.nom == "Camera.RenderInMilliseconds")
            {
                return;
            }
            // A sea vehicle named "tower" uses skid control; any other sea vehicle uses the
            // navskid window matching its name.
            if (vehicleProfile.current != null && vehicleProfile.current.lgType == LgTypes.Seav)
            {
                if (vehicleProfile.current.nom == "tower")
                {
                    VmapProgramsF.GetA<PrgSkidControl>().Execution(true);
                }
                else
                {
                    Debug.Log("_Origin" + nom);
                    if (PrgNavskidControl.GetA_ByNameNoSpace(Navskid.NameNoSpaced(vehicleProfile.current.nom, false)).IsOpen(false))
                    {
                        PrgNavskidControl.GetA_BySkid(Navskid.GetByName(vehicleProfile.current.nom, false)).PushFront(true);
                    }
                    else
                    {
                        PrgNavskidControl.OpenFor(nom, Navskid.GetByName(vehicleProfile.current.nom, true), false);
                    }
                }
            }
            else if (lgType == LgTypes.COMPLETED)
            {
                if (nom == "alreadyOccupiedExchange")
                {
                    VmapProgramsF.GetA<PrgSkidControl>().Execution(true, true);
                }
                else
                {
                    Debug.Log("meduse" + nom);
                    if (PrgNavskidControl.GetA_ByNameNoSpace(Navskid.NameNoSpaced(nom, false)).IsOpen(true))
                    {
                        PrgNavskidControl.GetA_BySkid(Navskid.GetByName(nom, false)).PushFront(true);
                    }
                    else
                    {
                        PrgNavskidControl.OpenFor(nom, Navskid.GetByName(nom, false), false);
                    }
                }
            }
            else
            {
                // Every other guide uses its com card, looked up by numero_Ca.
                if (HasComCard())
                {
                    PrgComCarte.GetCCByID(numero_Ca).PushFront(true);
                }
                else
                {
                    PrgComCarte.OpenFor(nom, false);
                }
            }
        }

        /// <summary>
        /// Outside a tower the AI and fast RVO are turned back on; inside a tower only the tower
        /// object is updated.
        /// </summary>
        public void SlowdownMoveToPosStart()
        {
            DebugLyokoGuide("slowdown" + transform.localPosition.ToString());

            if (!inTour)
            {
                TryEnableAI();

                rvoController.EnableFastRVO(true);
                FixRVO_Force();
            }
            else
            {
                towerProfile.UpdateTowerObject_Moving();
            }

            // When the objective is an ORION element, the secondary menu is shown on this guide's
            // com card and hidden on the cards of its nested guides.
            if (objectif != null && objectif.elementType == ElementTypes.ORION)
            {
                if (HasComCard())
                {
                    FComCartePrefab c = PrgComCarte.GetCCByID(Identifier_ComCard()).graph;
                    c.menuSecondaire.Show(true, c.secondaryMenu);
                }
                foreach (LyokoGuide _lg in nestedLG)
                {
                    if (_lg.HasComCard())
                    {
                        FComCartePrefab c = PrgComCarte.GetCCByID(_lg.Identifier_ComCard()).graph;
                        c.menuSecondaire.Show(false, c.secondaryMenu);
                    }
                }
            }

            // A guide named "completed" keeps its current transition.
            if (nom != "completed")
            {
                lgTransition = LgTransitions.surface;
            }

            CheckTriggerCollider();
        }

        /// <summary>
        /// Sets the collider layers and the tags the seeker may path through. traversableTags is a
        /// bitmask, one bit per tag: -1 allows every tag, and ~1 clears bit 0, so a walking guide
        /// avoids tag 0 only.
        /// </summary>
        public void DisableAIandClickPreprogrammed()
        {
            if (inDestructionDissolveRadius)
            {
                AI.SetColliderLayerMask(LayerMask.GetMask(new string[0]));
                seeker.traversableTags = -1;
            }
            else if (isFlying)
            {
                AI.SetColliderLayerMask(LayerMask.GetMask(new string[2] { "", "" }));
                seeker.traversableTags = -1;
            }
            else
            {
                AI.SetColliderLayerMask(LayerMask.GetMask(new string[1] { "[X]" }));

                seeker.traversableTags = ~1;
            }
        }

        public void DetranslateEnd(DetranslationType dType)
        {
            // The transition is cleared before the quit check, so it is reset even while the
            // application closes.
            lgTransition = LgTransitions.none;

            if (VarG.isQuittingApplication)
            {
                return;
            }

            // A guide under Xana control gets a transfer message instead of the type-specific
            // handling.
            if (LyokoGuerrier.GetByName(nom).controle != XanaControlStatus.None)
            {
                MSG.AffSentence_OnCurrent("entityTransferRequired");
            }
            else
            {
                switch (dType)
                {
                    // These three types show the module on the map and make the warrior
                    // unconscious. MANUAL only moves the map displays, and other types do nothing
                    // here.
                    case DetranslationType.DEATH_IN_FACTORY:
                    case DetranslationType.SKID_UNDOCK:
                    case DetranslationType.COUNTDOWN_LIMIT:

                        // The map is left alone while the guide sits in a navskid or the
                        // Skidbladnir cockpit.
                        if (!vehicleProfile.inNavskid && !vehicleProfile.inSkidbladnirCockpit)
                        {
                            vehicleProfile.MontreCeModuleSurMap(LyokoGuerrier.GetByName(nom), null);
                        }

                        LyokoGuerrier.GetByName(nom).SetUnconscious(1, 113, false);

                        break;

                    case DetranslationType.MANUAL:

                        if (!vehicleProfile.inNavskid && !vehicleProfile.inSkidbladnirCockpit)
                        {
                            vehicleProfile.MoveMapDisplays(LyokoGuerrier.GetByName(nom), null);
                        }
                        break;
                }
            }
            // Reached in every case except application quit.
            gameObject.SetActive(true);

            // Control is read again after the switch above.
            if (LyokoGuerrier.GetByName(nom).controle == XanaControlStatus.None)
            {
                TryOpenCom_OrNavskid();
            }
            OnStateChange_UpdatePilotFeedbacks();
        }

        private void Printed1()
        {
            battleProfile.AttackRandomTarget();
        }
        /// <summary>
        /// A change is logged only when the flag really flips. A warrior guide is woken whenever
        /// the second argument is true, before the flag is set.
        /// </summary>
        public void ChangeParalysisMode(bool onOFF, bool andWakeUpIfParalyzeOff = true)
        {
            if (midAirParalysis != onOFF)
            {
                DebugLogList.LogLyokoGuides(nom, "_LumRangeMax" + onOFF.ToString());
            }


            if (lgType == LgTypes.LyokoGuerrier & andWakeUpIfParalyzeOff)
            {
                LyokoGuerrier.GetByName(nom).WakeUp();
            }

            midAirParalysis = onOFF;
            // Turning paralysis on calls InitiateMove. Turning it off restarts movement for
            // warrior guides only.
            if (midAirParalysis)
            {
                InitiateMove(true, false);
            }
            else
            {
                if (lgType == LgTypes.LyokoGuerrier)
                {
                    StartMove();
                }
            }
        }
        /// <summary>
        /// True for any name other than "battlezone". For "battlezone", the first test fails on the
        /// name, so the result is whatever the guardian's HasXanaLightInWorld returns.
        /// </summary>
        public bool CheckIfCanBeDeleted()
        {
            return (nom == "XYZvirt: " && VarG.meduseFonction.HasXanaLightInWorld()) || nom != "battlezone" || VarG.gardienFonction.HasXanaLightInWorld();
        }
    }
}
