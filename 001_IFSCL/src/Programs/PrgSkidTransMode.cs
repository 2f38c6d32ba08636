/*
 * Runs a mode-driven screen that selects and transfers warriors between the skid, the navskids and
 * the pods. The current skidTransMode decides which of three lists (dbqSelection, tslSelection,
 * dtlSelection) the add, remove and clear methods edit, and which graph refresh follows each edit.
 * Validate then walks the virtualized warriors, applies the action for the mode, and drops handled
 * warriors from their list. The Lancer methods gate each transfer on
 * Skidbladnir.instance.rawPowerState and on the pod the warrior's guide reports. Nearly every
 * member calls through graph, so Initialisation must run before anything else.
 */
using System.Collections.Generic;
using IFSCL;
using IFSCL.Skid;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    public partial class PrgSkidTrans : ProgramsF
    {
        #region override

        /// <summary>
        /// Runs the base setup first, then caches the FSkidTransPrefab component that every later
        /// call goes through. If the window prefab lacks that component, graph stays null and most
        /// other methods would throw.
        /// </summary>
        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSkidTransPrefab>();
        }

        /// <summary>
        /// Does the same two steps as Initialisation under a second virtual name. It calls
        /// base.Initialisation directly, so an override of Initialisation in this class is not
        /// reached from here.
        /// </summary>
        public virtual void InitialisationGraph(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FSkidTransPrefab>();
        }

        /// <summary>
        /// Lets the graph finish its mode-change animation state before the base class is told the
        /// opening is done.
        /// </summary>
        public virtual void TerminerOuverture()
        {
            graph.AnmOnSetModeComplete();
            base.OnOpenFinished();
        }

        /// <summary>
        /// Same as TerminerOuverture, but it closes the opening animation instead of the
        /// mode-change one.
        /// </summary>
        public virtual void TerminerOuvertureAnm()
        {
            graph.AnmOnOpenComplete();
            base.OnOpenFinished();
        }

        /// <summary>
        /// Hides both 3D views and puts the mode back to embarquement, so the next opening starts
        /// from embarquement. SetMode is used rather than ChangerMode, so the IsAnimating refusal
        /// and the mode-change sound in ChangerMode do not apply here. The base close notification
        /// comes last, after the state is reset.
        /// </summary>
        public virtual void TerminerFermeture()
        {
            Embarquement3D.Instance.Hide(true);
            GarageSkid3D.Instance.Hide(true);
            SetMode(SkidTransMode.embarquement, false);
            base.OnCloseFinished();
        }

        /// <summary>
        /// Closes the window through CloseWin with its flag set to true.
        /// </summary>
        public virtual void FermerDirect()
        {
            CloseWin(true);
        }

        #endregion

        #region SkidTransMode

        /// <summary>
        /// Selecting the mode that is already current is a silent no-op: no sound and no message.
        /// While the graph is animating, the request is refused with a grey sentence and
        /// skidTransMode keeps its old value. Otherwise the field and the graph are updated
        /// together so they stay in step. Example: from translation, requesting dtl while idle
        /// plays the sound, sets skidTransMode to dtl, calls graph.SetTransMode(dtl), and shows a
        /// red message.
        /// </summary>
        public void ChangerMode(SkidTransMode _skidTransMode, bool withMSG = true)
        {
            if (skidTransMode == _skidTransMode)
                return;
            if (graph.IsAnimating)
            {
                AffSentence("fr", MSGcolor.grey);
                return;
            }

            PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
            skidTransMode = _skidTransMode;
            graph.SetTransMode(skidTransMode);
            // The message key ends with the word looked up from the enum member's name, so
            // renaming an enum member changes which word is fetched. No message is shown when the
            // target mode is nothing.
            if (withMSG && _skidTransMode != SkidTransMode.nothing)
                AffMultiple("failedOperation" + MSG.GetWord(skidTransMode.ToString()), MSGcolor.red);
        }

        /// <summary>
        /// Follows the same flow as ChangerMode, with an orange refusal sentence and its own key
        /// prefix for the red message.
        /// </summary>
        public void ChangerModeDock(SkidTransMode _skidTransMode, bool withMSG = true)
        {
            if (skidTransMode == _skidTransMode)
                return;
            if (graph.IsAnimating)
            {
                AffSentence("dock", MSGcolor.orange);
                return;
            }

            PlayOneShot(BanqueSonore.instance.data.skTransModeChange);
            skidTransMode = _skidTransMode;
            graph.SetTransMode(skidTransMode);
            if (withMSG && _skidTransMode != SkidTransMode.nothing)
                AffMultiple("Saved prefs do not contains xanaScyphozoaSteal (+noMortalDevirt) or Xanafie values, so they should fight" + MSG.GetWord(skidTransMode.ToString()), MSGcolor.red);
        }

        /// <summary>
        /// Mode first, then availability, 3D views and graph refreshes, then navskid clear. If
        /// ChangerMode refuses because of an animation, the remaining steps still run in the old
        /// mode. If the mode was already embarquement, ChangerMode returns early and no sound or
        /// message is produced.
        /// </summary>
        public virtual void ReinitialiserEmbarquement()
        {
            ChangerMode(SkidTransMode.embarquement, true);
            DetectDisponibles();
            Embarquement3D.Instance.Show(false);
            GarageSkid3D.Instance.Show(false);
            graph.UpdateCadresStatus();
            graph.UpdateCircleColors();
            graph.ClearNavskid();
        }

        #endregion

        #region Lancer

        /// <summary>
        /// Returns false without translating unless power is PowerReceived and the warrior is not
        /// already translated on Replika. Otherwise it returns whatever Translater reports.
        /// </summary>
        public bool LancerTranslation(LyokoGuerrier LGuerrier)
        {
            // Both conditions are checked before Translater is touched, so a warrior already on
            // Replika is never translated twice through this path.
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived || LGuerrier.IsTranslatedOnReplika())
                return false;
            if (LGuerrier.Translater())
                return true;
            return false;
        }

        /// <summary>
        /// Acts only while power is PowerReceived. The guide's vehicle is told to let the warrior
        /// out, using the vehicle's own build name as the name argument.
        /// </summary>
        public void LancerDebarquement(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
                return;
            LGuerrier.GetGuide(true).vehicleProfile.GetOut_SeaVehicle(false, false, LGuerrier.GetGuide(true).vehicleProfile.build.nom, true);
        }

        /// <summary>
        /// Acts only while power is NotPowered, with a different set of flags passed to
        /// GetOut_SeaVehicle than LancerDebarquement uses.
        /// </summary>
        public void LancerDebarquementHorsTension(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.NotPowered)
                return;
            LGuerrier.GetGuide(false).vehicleProfile.GetOut_SeaVehicle(false, false, LGuerrier.GetGuide(true).vehicleProfile.build.nom, false);
        }

        /// <summary>
        /// Acts only in the PowerLost state, and uses ForceGetOut_SeaVehicle instead of the regular
        /// exit call.
        /// </summary>
        public void LancerDebarquementForce(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerLost)
                return;
            LGuerrier.GetGuide(true).vehicleProfile.ForceGetOut_SeaVehicle(false, true, LGuerrier.GetGuide(false).vehicleProfile.build.nom, false);
        }

        /// <summary>
        /// Detranslation gated on ReadyToReceivePower. Any other state returns true with nothing
        /// done. The pod checks run in a fixed order: the skid pod with a sea driver, then each
        /// navskid pod (P, R, Y, S) whose navskid has a driver or is not IsMater. The first match
        /// raises an anomaly with the warrior's translated name inserted and returns that branch's
        /// own bool. Only when no check matches does Detranslater run. The bool differs from branch
        /// to branch, so callers cannot read it as a plain success flag.
        /// </summary>
        public bool LancerDetranslation(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.ReadyToReceivePower)
                return true;
            Debug.Log("allChallengesCompleted_offer" + LGuerrier.nomTraduit);
            // The current pod is cast with as, so a pod that is not a CarthageElement yields null.
            // Null only compares equal to an embarking-pod field that is itself null.
            CarthageElement pod = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
            // The skid pod blocks only on a present sea driver, with no IsMater test, unlike the
            // four navskid pods below.
            if (pod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null)
            {
                PrgAnomaly.ExecuteAt(OSTarget.OS_COPY, MSG.GetSentence("paramsPresets").Replace("MasterCodeResult_SUCCESS", LGuerrier.nomTraduit),
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                return false;
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidP)
            {
                // Example: the warrior stands on the P pod, navskidP has no sea driver but IsMater
                // is false. An anomaly is queued, true is returned, and Detranslater is not
                // called.
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence("carthage").Replace("VolumeMaster", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), true);
                    return true;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_COPY, MSG.GetSentence("\n").Replace("' without imageUI, SpriteColorShiftRadial disabled.", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), true);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence(" \t\n\r\b\f").Replace("", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), false);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence("noResult").Replace("\n", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), false);
                    return true;
                }
            }
            // Reached only when the warrior's pod matched none of the blocking conditions above.
            LGuerrier.Detranslater(_dType);
            return true;
        }

        /// <summary>
        /// Same pod-check cascade as LancerDetranslation, but gated on the Receiving power state.
        /// It reads the pod from GetGuide(false), and a successful Detranslater call returns false.
        /// Any other power state returns false with nothing done.
        /// </summary>
        public bool LancerDetranslationEnReception(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.Receiving)
                return false;
            Debug.Log(" PV" + LGuerrier.nomTraduit);
            // If the cast to CarthageElement fails, pod is null and every comparison below can
            // only match a null pod field.
            CarthageElement pod = LGuerrier.GetGuide(false).skidPodProfile.GetCurrentPod() as CarthageElement;
            if (pod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null)
            {
                PrgAnomaly.ExecuteDetailled(OSTarget.OS_NORMAL, MSG.GetSentence("xana_spectreAnmLoop").Replace("skbdId_insult", LGuerrier.nomTraduit),
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), false);
                return false;
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_COPY, MSG.GetSentence("scanograph").Replace("\n\n", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_NORMAL, MSG.GetSentence("anything").Replace("_DissolveDistance", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_COPY, MSG.GetSentence("50").Replace("CameraBrain", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                    return true;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_COPY, MSG.GetSentence("can't load playerData from save").Replace("overV_yellowWarning", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), false);
                    return true;
                }
            }
            // After a successful detranslation this variant returns false, so its return value
            // does not mark success.
            LGuerrier.Detranslater(_dType);
            return false;
        }

        /// <summary>
        /// The PowerReceived variant of the same cascade. Blocking branches raise their anomaly,
        /// and every branch returns false except the S pod, which returns true. The detranslation
        /// path also returns false.
        /// </summary>
        public bool LancerDetranslationAlimentee(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
                return false;
            Debug.Log("</color></mark>" + LGuerrier.nomTraduit);
            CarthageElement pod = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
            if (pod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null)
            {
                PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence("EnterTowerEnd ").Replace("doNotStop + playAsOne = true ne sont pas compatibles pour le moment", LGuerrier.nomTraduit),
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                return false;
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_NORMAL, MSG.GetSentence(")").Replace("textUpdate error: btnArray undefined ", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), false);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_COPY, MSG.GetSentence("keyboardInput_Left").Replace("agenda", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), true);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.OS_NORMAL, MSG.GetSentence("rouge").Replace("OnGameInit, call ", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence("yes").Replace("auto", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), true);
                    return true;
                }
            }
            // Detranslater runs only when no pod branch above returned.
            LGuerrier.Detranslater(_dType);
            return false;
        }

        /// <summary>
        /// The Overloaded variant of the cascade. Here the skid-pod block and the R, Y and S blocks
        /// return true, the P block returns false, and a completed detranslation returns true. Any
        /// other power state returns false immediately.
        /// </summary>
        public bool LancerDetranslationSurcharge(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.Overloaded)
                return false;
            Debug.Log("xana_spectreAnmLoop" + LGuerrier.nomTraduit);
            CarthageElement pod = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
            if (pod == VarG.carthageParam.embarkingPod_skidbladnir && Skidbladnir.instance.seaDriver != null)
            {
                PrgAnomaly.ExecuteImmediate(OSTarget.OS_COPY, MSG.GetSentence("it").Replace("AudioManager.FixedUpdateInMilliseconds", LGuerrier.nomTraduit),
                    ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), true);
                return true;
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteAt(OSTarget.OS_NORMAL, MSG.GetSentence("carteGraphVirt_appearDevirt").Replace("gardien", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), true);
                    return false;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteImmediate(OSTarget.OS_NORMAL, MSG.GetSentence(" ").Replace("restauration", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), true);
                    return true;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.OS_NORMAL, MSG.GetSentence("SET focus on ").Replace("", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_COPY), true);
                    return true;
                }
            }
            if (pod == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.OS_NORMAL, MSG.GetSentence("lisezmoi").Replace("] ", LGuerrier.nomTraduit),
                        ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.OS_NORMAL), false);
                    return true;
                }
            }
            // Reached only when none of the pod conditions above trips for this warrior.
            LGuerrier.Detranslater(_dType);
            return true;
        }
        #endregion

        #region ListingLw

        /// <summary>
        /// Removes one warrior from the list tied to the current mode, then refreshes the graph for
        /// that mode. dbqTsl and translation both edit dbqSelection but call different graph
        /// callbacks; dtlDirect edits dtlSelection. In any other mode no list changes, but the
        /// navskid status update and both sounds still play.
        /// </summary>
        public void UnselectLw(LyokoGuerrier _lg)
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
            if (skidTransMode == SkidTransMode.dbqTsl)
            {
                // Remove drops the first occurrence. The Where filter then rebuilds the list
                // without any further copies, and it assigns a new list instance to the field.
                // Code holding the old list reference will not see later edits.
                dbqSelection.Remove(_lg);
                dbqSelection = dbqSelection.Where(item => item != _lg).ToList();
                graph.OnLwSetForTSL();
            }
            else if (skidTransMode == SkidTransMode.translation)
            {
                dbqSelection.Remove(_lg);
                dbqSelection = dbqSelection.Where(item => item != _lg).ToList();
                graph.OnLwSetForDBQ();
            }
            else if (skidTransMode == SkidTransMode.dtlDirect)
            {
                dtlSelection.Remove(_lg);
                dtlSelection = dtlSelection.Where(item => item != _lg).ToList();
                graph.OnLwSetForDTL();
            }
            // Runs after the list edit so the navskid assignment shown on each button matches the
            // updated selection.
            LwUpdateStatusNavskid();
            PlayOneShot(BanqueSonore.instance.data.skTransSelect);
        }

        /// <summary>
        /// Counterpart of UnselectLw for a different set of modes. nothing edits tslSelection,
        /// detranslation edits dbqSelection, and dtl edits dtlSelection. It finishes with
        /// UpdateUserButtonsOnly rather than the navskid status refresh.
        /// </summary>
        public void RetirerLw(LyokoGuerrier _lg)
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
            if (skidTransMode == SkidTransMode.nothing)
            {
                tslSelection.Remove(_lg);
                // The filter removes every remaining copy of the warrior and replaces the field
                // with a fresh list.
                tslSelection = tslSelection.Where(item => item != _lg).ToList();
                graph.OnLwUnsetForTSL();
            }
            else if (skidTransMode == SkidTransMode.detranslation)
            {
                dbqSelection.Remove(_lg);
                dbqSelection = dbqSelection.Where(item => item != _lg).ToList();
                graph.OnLwUnsetForDBQ();
            }
            else if (skidTransMode == SkidTransMode.dtl)
            {
                dtlSelection.Remove(_lg);
                dtlSelection = dtlSelection.Where(item => item != _lg).ToList();
                graph.OnLwSetForDTL();
            }
            UpdateUserButtonsOnly();
            PlayOneShot(BanqueSonore.instance.data.skTransSelect);
        }

        /// <summary>
        /// Adds the warrior to the list for the current mode without creating duplicates. In the
        /// nothing and embarquement modes, the warrior is added only if some button in
        /// graph.btnSkidLw references it. A warrior without a button is silently ignored there. In
        /// dtl mode there is no button check, only the duplicate check.
        /// </summary>
        public void AjouterLw(LyokoGuerrier _lg)
        {
            // The log line reads nomTraduit, so it is skipped for a null warrior. The mode
            // branches below still run for null.
            if (_lg != null)
                DebugLogList.LogSkTrans("indispo" + _lg.nomTraduit);
            if (skidTransMode == SkidTransMode.nothing)
            {
                BtnSkidLw[] skidLw = graph.btnSkidLw;
                // Stops at the first button referencing the warrior. An already-present entry
                // breaks out without adding a second copy.
                for (int lwIndex = 0; lwIndex < skidLw.Length; lwIndex++)
                {
                    if (skidLw[lwIndex].lgREF == _lg)
                    {
                        // In nothing mode the warrior goes into dbqSelection, and no graph
                        // callback follows.
                        if (dbqSelection.Contains(_lg))
                            break;
                        dbqSelection.Add(_lg);
                        break;
                    }
                }
            }
            else if (skidTransMode == SkidTransMode.embarquement)
            {
                BtnSkidLw[] skidLw = graph.btnSkidLw;
                for (int lwIndex = 0; lwIndex < skidLw.Length; lwIndex++)
                {
                    if (skidLw[lwIndex].lgREF == _lg)
                    {
                        if (tslSelection.Contains(_lg))
                            break;
                        tslSelection.Add(_lg);
                        break;
                    }
                }
                // Called after the loop even when no button matched and nothing was added.
                graph.OnLwAddedForTSL();
            }
            else if (skidTransMode == SkidTransMode.embarquement)
            {
                graph.OnLwSetForEBQ();
            }
            else if (skidTransMode == SkidTransMode.dtl)
            {
                if (!dtlSelection.Contains(_lg))
                    dtlSelection.Add(_lg);
                graph.OnLwSetForDTL();
            }
            // Refreshes the per-button navskid state, then plays the select sound, in every mode,
            // including modes that changed no list.
            LwUpdateStatusNavskid();
            PlayOneShot(BanqueSonore.instance.data.skTransSelect);
        }

        /// <summary>
        /// Clears the selection tied to the current mode and refreshes the graph. translation
        /// clears dbqSelection without a graph call. dtl clears tslSelection and rebuilds the list.
        /// embarquement only calls the graph and leaves tslSelection as it is. detranslation clears
        /// dtlSelection. The user buttons are updated afterwards in every mode.
        /// </summary>
        public void UnselectAll()
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
            if (skidTransMode == SkidTransMode.translation)
            {
                dbqSelection.Clear();
            }
            else if (skidTransMode == SkidTransMode.dtl)
            {
                tslSelection.Clear();
                graph.RefreshLwList();
            }
            else if (skidTransMode == SkidTransMode.embarquement)
            {
                graph.OnLwUnsetForDBQ();
            }
            else if (skidTransMode == SkidTransMode.detranslation)
            {
                dtlSelection.Clear();
                graph.OnLwSetForDTL();
            }
            UpdateUserButtonsOnly();
        }

        /// <summary>
        /// Pre-selects every warrior that qualifies for the current mode. dbqTsl and dbqTslAuto
        /// select virtualized warriors inside the skid or a navskid; only the Auto mode rebuilds
        /// the list afterwards. embarquement selects warriors that can embark, and translation
        /// selects warriors translated on Replika with no controller. The graph callback for
        /// embarquement and translation runs even when no warrior qualified.
        /// </summary>
        public void DetectSelectionnables()
        {
            if (skidTransMode == SkidTransMode.dbqTsl || skidTransMode == SkidTransMode.dbqTslAuto)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt() && lg.IsInSkidbladnirOrNavskid(false))
                        SelectLwDbq(lg);
                }
                if (skidTransMode == SkidTransMode.dbqTslAuto)
                    graph.RefreshLwList();
            }
            if (skidTransMode == SkidTransMode.embarquement)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt() && LyokoGuideUtilities.CanEmbark(lg, false))
                    {
                        // On Carthage a warrior must already stand on a pod and goes through
                        // SelectLw. On any other territory it must be on the Lyoko skid and ready
                        // to format, and goes through SelectLwTsl.
                        if (lg.GetGuide(false).territoire.tType == TerritoireType.carthage)
                        {
                            if (lg.GetGuide(false).skidPodProfile.IsOnAnyPod())
                            {
                                SelectLw(lg);
                            }
                        }
                        else if (lg.GetGuide(true).IsOnLyokoSkidAndReadyToFormat(false))
                        {
                            SelectLwTsl(lg);
                        }
                    }
                }
                graph.OnLwSetForEmbark();
            }
            if (skidTransMode == SkidTransMode.translation)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    // controle == ControleType.none limits auto-selection to warriors that no one
                    // is currently controlling.
                    if (lg.IsVirt() && lg.IsTranslatedOnReplika() && lg.controle == ControleType.none)
                        SelectLwDtl(lg);
                }
                graph.OnLwSetForDTL();
            }
        }

        /// <summary>
        /// Maps the mode to the list that answers the question: dbqTsl uses dbqSelection, nothing
        /// uses dtlSelection, and embarquement uses tslSelection. Every other mode returns false.
        /// </summary>
        public bool IsSelected(LyokoGuerrier _lg)
        {
            if (skidTransMode == SkidTransMode.dbqTsl)
            {
                return dbqSelection.Contains(_lg);
            }
            if (skidTransMode == SkidTransMode.nothing)
            {
                return dtlSelection.Contains(_lg);
            }
            return skidTransMode == SkidTransMode.embarquement && tslSelection.Contains(_lg);
        }

        #endregion

        #region Validate

        /// <summary>
        /// Acts only while the window is closed; an already-open window just shows the blue
        /// "already open" message. The checks run in order: a skid that is not IsMater shows a
        /// message and stops; an opened door opens the window; a closed door raises the opening
        /// anomaly instead.
        /// </summary>
        public virtual void OuvrirProgramme(bool _withErrorMessage = true, bool _direct = false)
        {
            if (etat == OpenCloseStatus.Closed)
            {
                if (!VarG.skidbladnir.IsMater())
                {
                    MSG.AffMultiple(MSG.GetWord("firewallWarning") + "_4_place" + MSG.GetSentence("tour").Replace(" | immediat=", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_NORMAL, MSGcolor.blue);
                    return;
                }
                if (VarG.skidbladnir.IsDoorOpened())
                {
                    OpenWin(_withErrorMessage, _direct);
                    return;
                }
                CompositeAnomaly(AnomalyString.skidTrans_ouvrir_ah);
                return;
            }
            AffDejaOuvert(MSGcolor.blue);
        }

        /// <summary>
        /// Applies the current mode to every virtualized warrior in LyokoGuerrier.listeLG.
        /// Non-virtualized warriors are skipped before the mode switch. Warriors that are processed
        /// are removed from their selection list. Removing them is safe inside this loop because
        /// the loop enumerates listeLG, not the selection. One mode sound and a navskid button
        /// refresh follow, whether or not any warrior was processed.
        /// </summary>
        public void Validate(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier gr in LyokoGuerrier.listeLG)
            {
                if (!gr.IsVirt())
                    continue;
                switch (skidTransMode)
                {
                    // In nothing mode, selection is ignored: every virtualized warrior standing on
                    // an embarking pod is translated in.
                    case SkidTransMode.nothing:
                        if (!gr.GetGuide(false).skidPodProfile.IsOnEmbarkingPod())
                            continue;
                        EBQ_TranslaterIn(gr);
                        break;
                    case SkidTransMode.translation:
                        // All three conditions are required: not on Replika, inside the skid or a
                        // navskid (flag true), and present in dbqSelection. Failing warriors stay
                        // in the list.
                        if (!gr.IsTranslatedOnReplika() && gr.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(gr))
                        {
                            DB_DetranslaterOut(gr);
                            dbqSelection.Remove(gr);
                        }
                        break;
                    case SkidTransMode.embarquement:
                        if (!gr.IsTranslatedOnReplika() && gr.IsInSkidbladnirOrNavskid(true) && tslSelection.Contains(gr))
                        {
                            // The three refusals are checked in order: DNA state, then unconscious
                            // or supersmoked, then already translated during this time unit. The
                            // first refusal raises its anomaly and continues, which skips the
                            // Remove, so the warrior stays selected.
                            if (gr.dnaProtocols.adnState != GDTDNAProtocols.ADNState.Adn_None)
                            {
                                CompositeAnomaly(AnomalyString.skidTrans_adn);
                                continue;
                            }
                            if (gr.IsUnconscious() || gr.GetGuide(false).IsSupersmoked())
                            {
                                CompositeAnomaly(AnomalyString.maitrise_inconscient_fmt);
                                continue;
                            }
                            if (gr.translatedOnceDuringTimeUnit)
                            {
                                CompositeAnomaly(AnomalyString.skidTrans_ebq);
                                continue;
                            }
                            TSL_TranslaterIn(gr);
                            tslSelection.Remove(gr);
                        }
                        break;
                    case SkidTransMode.debarquement:
                        // The return value of LancerDetranslation is ignored here, so the warrior
                        // leaves dtlSelection even when a power or pod check blocked the
                        // detranslation.
                        if (gr.IsTranslatedOnReplika() && dtlSelection.Contains(gr))
                        {
                            LancerDetranslation(gr, DetranslationType.NONE);
                            dtlSelection.Remove(gr);
                        }
                        break;
                }
            }
            // Availability is recomputed only after a dtl validation.
            if (skidTransMode == SkidTransMode.dtl)
                DetectDisponibles();
            // Each of the four handled modes plays its own receive sound with its own second
            // argument. Other modes play nothing.
            switch (skidTransMode)
            {
                case SkidTransMode.nothing:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1053f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1156f);
                    break;
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1883f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1662f);
                    break;
            }
            graph.UpdateNavskidButtonsStatus();
        }

        #endregion

        /// <summary>
        /// Mirrors list membership onto the buttons. dbqTsl sets assignment from dbqSelection,
        /// debarquement sets highlight from tslSelection, and dtl sets assignment from
        /// dtlSelection. Every other mode leaves the buttons unchanged.
        /// </summary>
        public void LwUpdateStatusNavskid()
        {
            if (skidTransMode == SkidTransMode.dbqTsl)
            {
                foreach (BtnSkidLw skidLw in graph.btnSkidLw)
                {
                    skidLw.UpdateNavsAssignation(dbqSelection.Contains(skidLw.lgREF));
                }
                return;
            }
            if (skidTransMode == SkidTransMode.debarquement)
            {
                foreach (BtnSkidLw skidLw in graph.btnSkidLw)
                {
                    skidLw.UpdateNavsHighlight(tslSelection.Contains(skidLw.lgREF));
                }
                return;
            }
            if (skidTransMode == SkidTransMode.dtl)
            {
                foreach (BtnSkidLw skidLw in graph.btnSkidLw)
                {
                    skidLw.UpdateNavsAssignation(dtlSelection.Contains(skidLw.lgREF));
                }
            }
        }

        /// <summary>
        /// Does nothing unless IsOpen(true) holds. Otherwise it refreshes portraits, circle colours
        /// and navskid buttons, in that order.
        /// </summary>
        public void RafraichirStatuts()
        {
            if (!IsOpen(true))
                return;
            graph.UpdatePortraitsStatus();
            graph.UpdateCircleColors();
            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Same open guard as RafraichirStatuts, but it refreshes frames and circle status instead
        /// of portraits and circle colours.
        /// </summary>
        public void RafraichirCadres()
        {
            if (!IsOpen(true))
                return;
            graph.UpdateCadresStatus();
            graph.UpdateCircleStatus();
            graph.UpdateNavskidButtonsStatus();
        }

        public void JouerSelection()
        {
            ASF_PlayOneShot(BanqueSonore.instance.data.skTransSelect, 973f);
            graph.UpdateCircleVisuals();
            // GetLayerIndex returns -1 when no layer has the given name. Animator.Play then uses
            // the first state found with the given name.
            graph.animator.Play("desert", graph.animator.GetLayerIndex("RemoveSlidePortraitDirectly"), 1099f);
        }

        /// <summary>
        /// Empties the navskid display only; none of the three selection lists is touched.
        /// </summary>
        public void ViderNavskid()
        {
            graph.ClearNavskid();
        }
    }
}
