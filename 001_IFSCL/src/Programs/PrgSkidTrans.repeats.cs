/*
 * Runs the transfer step of the Skidbladnir transfer program. After a transfer is sent and
 * received, each virtualized warrior is embarked, disembarked, translated or detranslated
 * according to skidTransMode and the matching selection list. The guard methods first check the
 * Skidbladnir's raw power state. They then check the pod the warrior's guide has taken or stands
 * on, and whether the matching vehicle has no driver and, for a Navskid, is materialized. Only
 * then do they move a guide into or out of a sea vehicle or start a detranslation. The selection
 * lists tslSelection, dbqSelection and dtlSelection are shared state. The receive handler consumes
 * them, and the clear and deselect handlers prune them before refreshing the buttons.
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
        /// Called when a transfer arrives. It walks the global warrior list and acts only on
        /// warriors that are currently virtualized. What happens to each one depends on
        /// skidTransMode. Each warrior that is handled is removed from that mode's selection list,
        /// so a second receive in the same mode does not repeat the action for them. Warriors
        /// skipped by a guard stay selected. The mode's receive sound plays after the loop.
        /// </summary>
        public void AnmOnReceiveTransfert(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier _temp in LyokoGuerrier.listeLG)
            {
                if (_temp.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.embarquement:
                            // The guide is queried with true for its pod profile. A warrior whose
                            // guide is not on a pod is skipped, not embarked.
                            if (!_temp.GetGuide(true).skidPodProfile.IsOnPod())
                                continue;
                            embarquer(_temp);
                            break;
                        case SkidTransMode.debarquement:
                            // A warrior is disembarked only if all three hold: not on a Replika,
                            // aboard the Skidbladnir or a Navskid, and chosen by the user in
                            // dbqSelection.
                            if (_temp.IsTranslatedOnReplika() || !_temp.IsInSkidbladnirOrNavskid(true) || !dbqSelection.Contains(_temp))
                                continue;
                            debarquerLW(_temp);
                            dbqSelection.Remove(_temp);
                            break;
                        case SkidTransMode.translation:
                            if (_temp.IsTranslatedOnReplika() || !_temp.IsInSkidbladnirOrNavskid(true) || !tslSelection.Contains(_temp))
                                continue;
                            // The checks run in this order, and only the first one that fails
                            // raises an anomaly: DNA state not good, then a dead zone under the
                            // warrior or its guide, then the once-per-time-unit limit. Example: a
                            // warrior with bad DNA who also stands on a dead zone reports only the
                            // DNA anomaly. A warrior who fails any check stays in tslSelection.
                            if (_temp.dnaProtocols.adnState != ADNState.good)
                            {
                                CompositeAnomaly(AnomalyString.PRG_translation_carenceADN);
                            }
                            else if (_temp.IsOnADeadZone() || _temp.GetGuide(false).IsOnADeadZone())
                            {
                                CompositeAnomaly(AnomalyString.PRG_translation_deadzone);
                            }
                            else if (_temp.translatedOnceDuringTimeUnit)
                            {
                                CompositeAnomaly(AnomalyString.PRG_translation_nonRepet);
                            }
                            else
                            {
                                // The warrior leaves tslSelection only after a successful
                                // translation, so a blocked warrior can be retried on the next
                                // transfer.
                                translaterLW(_temp);
                                tslSelection.Remove(_temp);
                            }
                            break;
                        case SkidTransMode.detranslation:
                            // Detranslation needs the warrior to be already translated on a
                            // Replika and selected. The aboard-vehicle check used by the other
                            // modes does not apply here.
                            if (_temp.IsTranslatedOnReplika() && dtlSelection.Contains(_temp))
                            {
                                detranslater(_temp, DetranslationType.MANUAL);
                                dtlSelection.Remove(_temp);
                            }
                            break;

                    }
                }
            }

            // Lors du débarquement on fait toujours cette vérif
            if (skidTransMode == SkidTransMode.debarquement)
                UpdateVehicleAvailabilityAndDropForAllPlayers();

            // One send-independent receive sound per mode. Each float is passed to ASF_PlayOneShot
            // as it stands. Modes without a case, such as the All variants or nothing, play no
            // sound.
            switch (skidTransMode)
            {
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 594f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 106f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1754f);
                    break;
                case SkidTransMode.detranslation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1174f);
                    break;
            }
            // Refreshed after the loop so the Navskid buttons reflect every warrior moved in this
            // receive.
            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Rebuilds the circle visuals, then their colors, then the Navskid buttons. It does this
        /// only while the window is open; a closed window is left alone.
        /// </summary>
        public void RefreshSkidTransCircles()
        {
            if (!IsOpen(false))
                return;
            graph.RefreshCircleVisuals();
            graph.UpdateCircleColors();
            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Gated on the PowerReceived raw power state. It reads the pod the guide has taken and
        /// checks the vehicle that pod belongs to. A vehicle with a seated driver, or a Navskid
        /// that is not materialized, shows a detailed anomaly and exits. It also requires the scan
        /// to be finished. It then boards the guide into the sea vehicle whose name appears in the
        /// pod name. The returned flag depends on which branch exits, as written in each return
        /// below.
        /// </summary>
        public bool embarker(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
            {
                return false;
            }
            LyokoElement _podTaken = LGuerrier.GetGuide(true).skidPodProfile.GetPodTaken();
            // No pod taken means there is nothing to board; the warrior is not touched.
            if (_podTaken == null)
            {
                return true;
            }
            // Each vehicle has two entry points, its Carthage embarking pod and its tower pod on
            // the Skidbladnir map, and both are checked the same way.
            if (_podTaken == VarG.carthageParam.embarkingPod_skidbladnir || _podTaken == SkidbladnirVmap.instance.towerPod_skid)
            {
                if (Skidbladnir.instance.seaDriver != null)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord(" being destroyed but with scrambled signal").Replace("VolumeMusicGroup_Contextual", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), true, default(sysTimeSpan));
                    return true;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidP || _podTaken == SkidbladnirVmap.instance.towerPod_navskidP)
            {
                // Navskid pods also need that Navskid to be materialized. A driver already seated,
                // or a dematerialized Navskid, blocks boarding.
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("").Replace(" not found in DataLoader", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidR || _podTaken == SkidbladnirVmap.instance.towerPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetWord("OnSwitchProgram ").Replace("g ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return true;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidY || _podTaken == SkidbladnirVmap.instance.towerPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetWord("log").Replace("tskid", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                    return false;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidS || _podTaken == SkidbladnirVmap.instance.towerPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("QueueDiaryFile").Replace("desert", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), true, default(sysTimeSpan));
                    return false;
                }
            }
            // A scan that is not finished stops boarding before any vehicle lookup. False is
            // passed to HaveScanTerminatedAndUpdate here.
            if (!LyokoGuideUtilities.HaveScanTerminatedAndUpdate(LGuerrier, false))
            {
                PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("ONDESTROY pauseInstance").Replace(" on ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                return false;
            }
            // The pod name is matched against each vehicle name with Contains, and the first match
            // wins. If a pod name contained two vehicle names, list order in listeSeaVehicles
            // would decide which vehicle is boarded.
            foreach (SeaVehicle divedArr in SeaVehicle.listeSeaVehicles)
            {
                if (divedArr == null)
                {
                    Debug.LogError("obj_superc_shaft");
                }
                if (_podTaken.name.Contains(divedArr.nom))
                {
                    LGuerrier.GetGuide(false).vehicleProfile.GetIn_SeaVehicle(LGuerrier, divedArr);
                    return false;
                }
            }
            // Reached when no vehicle name is found inside the pod name, so nothing is boarded.
            return false;
        }

        /// <summary>
        /// Takes the guide out of its current sea vehicle, identified by the build name in its
        /// vehicle profile. This happens only while the raw power state is SearchingLyoko; in every
        /// other state the call does nothing.
        /// </summary>
        public void debarquer(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.SearchingLyoko)
            {
                return;
            }
            LGuerrier.GetGuide(true).vehicleProfile.GetOut_SeaVehicle(false, true, LGuerrier.GetGuide(true).vehicleProfile.build.nom, false);
        }

        /// <summary>
        /// Follows the same pod-by-pod vehicle checks as embarker, but is gated on the ScanningXana
        /// power state, and outside it returns true without acting. The scan test uses
        /// IsScanComplete with true rather than HaveScanTerminatedAndUpdate. It ends by boarding
        /// the guide into the vehicle whose name the pod name contains.
        /// </summary>
        public bool PuissanceScan(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.ScanningXana)
            {
                return true;
            }
            LyokoElement _podTaken = LGuerrier.GetGuide(true).skidPodProfile.GetPodTaken();
            if (_podTaken == null)
            {
                return true;
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_skidbladnir || _podTaken == SkidbladnirVmap.instance.towerPod_skid)
            {
                if (Skidbladnir.instance.seaDriver != null)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("tsuperscan").Replace("SetAmbiance of ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidP || _podTaken == SkidbladnirVmap.instance.towerPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("---").Replace("TryUpdateHolo | ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                    return false;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidR || _podTaken == SkidbladnirVmap.instance.towerPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("blue").Replace(" | autoHide_NoTimeline = ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), false, default(sysTimeSpan));
                    return true;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidY || _podTaken == SkidbladnirVmap.instance.towerPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("RealWorldCanvas.instance is NULL").Replace("SET delegateIfConfirm", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                    return false;
                }
            }
            if (_podTaken == VarG.carthageParam.embarkingPod_navskidS || _podTaken == SkidbladnirVmap.instance.towerPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetWord("yumi").Replace("</color>\n", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), false, default(sysTimeSpan));
                    return true;
                }
            }
            // An incomplete scan shows an anomaly and returns before the vehicle lookup, so no
            // boarding happens.
            if (!LyokoGuideUtilities.IsScanComplete(LGuerrier, true))
            {
                PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("fq").Replace("OnSkidEnters ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                return true;
            }
            foreach (SeaVehicle divedArr in SeaVehicle.listeSeaVehicles)
            {
                if (divedArr == null)
                {
                    Debug.LogError("noScann");
                }
                if (_podTaken.name.Contains(divedArr.nom))
                {
                    LGuerrier.GetGuide(false).vehicleProfile.GetIn_SeaVehicle(LGuerrier, divedArr);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs the PowerReceived power state. The guide's current pod is cast to CarthageElement,
        /// so only the five Carthage embarking pods are compared. A pod of another type becomes
        /// null and passes every check. If the matched vehicle has a driver, or its Navskid is not
        /// materialized, the skidCannotDetranslateLW sentence is shown with [X] replaced by the
        /// warrior's name, and false is returned. Otherwise Detranslater runs with the given type
        /// and true is returned.
        /// </summary>
        public bool LancerDetranslation(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.PowerReceived)
            {
                return false;
            }
            Debug.Log("Lancer detranslation " + LGuerrier.nomTraduit);
            CarthageElement podActuel = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
            if (podActuel == VarG.carthageParam.embarkingPod_skidbladnir)
            {
                if (Skidbladnir.instance.seaDriver != null)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("skidCannotDetranslateLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("skidCannotDetranslateLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("skidCannotDetranslateLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("skidCannotDetranslateLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.navskidROS, MSG.GetSentence("skidCannotDetranslateLW").Replace("[X]", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            LGuerrier.Detranslater(_dType);
            return true;
        }

        /// <summary>
        /// Forced counterpart of LancerDetranslation. It runs only when raw power is NotPowered,
        /// repeats the per-pod vehicle checks on the current Carthage pod, and ends with
        /// DetranslaterForce. A blocked vehicle shows a detailed anomaly and exits, returning true
        /// or false depending on the pod.
        /// </summary>
        public bool ForcerDetranslation(LyokoGuerrier LGuerrier, DetranslationType _dType)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.NotPowered)
            {
                return false;
            }
            Debug.Log("couldn't find scanographe " + LGuerrier.nomTraduit);
            CarthageElement podActuel = LGuerrier.GetGuide(true).skidPodProfile.GetCurrentPod() as CarthageElement;
            if (podActuel == VarG.carthageParam.embarkingPod_skidbladnir)
            {
                if (Skidbladnir.instance.seaDriver != null)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("territoireID").Replace("realUnitLink is NULL", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                    return true;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidP)
            {
                if (VarG.navskidP.seaDriver != null || !VarG.navskidP.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("Wait for circuits Update").Replace("The user report's project identifier is not set. Please setup cloud services using the Services tab or manually specify a project identifier when calling UnityUserReporting.Configure().", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return true;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || !VarG.navskidR.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetSentence("readyForSync").Replace("couldn't load elevator saved data from savegame", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || !VarG.navskidY.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("").Replace(" | menuOrigin ", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.navskidROS), true, default(sysTimeSpan));
                    return false;
                }
            }
            if (podActuel == VarG.carthageParam.embarkingPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || !VarG.navskidS.IsMater())
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.skidOS, MSG.GetWord("params_default.json").Replace("Kneel", LGuerrier.nomTraduit), ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.skidOS), false, default(sysTimeSpan));
                    return true;
                }
            }
            LGuerrier.DetranslaterForce(_dType);
            return true;
        }

        /// <summary>
        /// Same window-open guard as RefreshSkidTransCircles. It refreshes the circle visuals, the
        /// user buttons and the Navskid buttons, but not the circle colors.
        /// </summary>
        public void RefreshUserButtonsAndAvailability()
        {
            if (!IsOpen(false))
                return;
            graph.RefreshCircleVisuals();
            graph.RefreshUserButtons();
            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Send half of a transfer. It stops with only a log when the Skidbladnir instance is
        /// missing or not materialized. It shows an anomaly when the Skidbladnir is already busy,
        /// and a pink message when the graph refuses to animate. The mode's send sound plays only
        /// after AnimerTransfert returns true.
        /// </summary>
        public virtual void animTransfert()
        {
            // The || short-circuits, so IsMater is never called on a null instance.
            if (Skidbladnir.instance == null || !Skidbladnir.instance.IsMater())
            {
                DebugLogList.LogSkTrans("transLG SET NULL (SCAN look)");
                return;
            }
            // IsInActionAlreadyAndCheck runs only after materialization is confirmed.
            if (Skidbladnir.instance.IsInActionAlreadyAndCheck())
            {
                CompositeAnomaly(AnomalyString.PRG_translation_deplacement_skidbladnirEnAction);
                return;
            }
            if (!graph.AnimerTransfert())
            {
                AffSentence("holovisEntry", MSGcolor.pink);
                return;
            }
            if (skidTransMode == SkidTransMode.embarquement)
                DebugLogList.LogSkTrans("unconscious_");
            switch (skidTransMode)
            {
                case SkidTransMode.embarquement: ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqSend, 783f); break;
                case SkidTransMode.debarquement: ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqSend, 1216f); break;
                case SkidTransMode.translation: ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslSend, 1971f); break;
                case SkidTransMode.detranslation: ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrSend, 809f); break;
            }
        }

        /// <summary>
        /// Gated on the SendingToLyoko power state. It calls GetOut_SeaVehicle with the first two
        /// flags swapped compared with debarquer, and with the last flag set to true.
        /// </summary>
        public void transvasage(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.SendingToLyoko)
            {
                return;
            }
            LGuerrier.GetGuide(true).vehicleProfile.GetOut_SeaVehicle(true, false, LGuerrier.GetGuide(true).vehicleProfile.build.nom, true);
        }

        /// <summary>
        /// Gated on the NotPowered power state. It uses Eject_SeaVehicle rather than
        /// GetOut_SeaVehicle for the guide's current vehicle.
        /// </summary>
        public void ejecter(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.NotPowered)
            {
                return;
            }
            LGuerrier.GetGuide(true).vehicleProfile.Eject_SeaVehicle(true, true, LGuerrier.GetGuide(true).vehicleProfile.build.nom, false);
        }

        /// <summary>
        /// Plays the clear sound, then empties one selection list or clears the graph selection,
        /// chosen by skidTransMode. A mode with no branch clears nothing, but the user buttons are
        /// still refreshed at the end.
        /// </summary>
        public void ClearUserDataInMemory()
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
            if (skidTransMode == SkidTransMode.nothing)
            {
                tslSelection.Clear();
                graph.OnLwSetForTSL();
            }
            else if (skidTransMode == SkidTransMode.debarquementAll)
            {
                dbqSelection.Clear();
            }
            else if (skidTransMode == SkidTransMode.detranslationAll)
            {
                dtlSelection.Clear(); graph.OnLwSetForDTL();
            }
            else if (skidTransMode == SkidTransMode.embarquement)
            {
                graph.AnmOnClearSelection();
            }
            RefreshUserButtons();
        }

        /// <summary>
        /// Removes _lg from the selection list chosen by the mode, then rebuilds that list keeping
        /// only warriors the user has identified. Example: selection [A, B, C] with _lg = A and C
        /// unidentified ends as [B]. The graph drops the same entries, then the selection buttons
        /// refresh and the select sound plays.
        /// </summary>
        public void OnExitStopSelDTL(LyokoGuerrier _lg)
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);
            if (skidTransMode == SkidTransMode.translationAll)
            {
                tslSelection.Remove(_lg);
                // Where plus ToList builds a new list and assigns it to the field, so any
                // reference to the old list taken before this call no longer follows the field.
                tslSelection = tslSelection.Where(LGtemp => LGtemp.IsIdentifiedByUser()).ToList();
                graph.RemoveUnidentifiedLWFromTSL();
            }
            else if (skidTransMode == SkidTransMode.debarquement)
            {
                dbqSelection.Remove(_lg);
                dbqSelection = dbqSelection.Where(LGtemp => LGtemp.IsIdentifiedByUser()).ToList();
                graph.RemoveUnidentifiedLWFromDBQ();
            }
            else if (skidTransMode == SkidTransMode.nothing)
            {
                dtlSelection.Remove(_lg);
                dtlSelection = dtlSelection.Where(LGtemp => LGtemp.IsIdentifiedByUser()).ToList();
                graph.OnLwSetForDTL();
            }
            RefreshSelectionButtons();
            PlayOneShot(BanqueSonore.instance.data.skTransSelect);
        }
}
}
