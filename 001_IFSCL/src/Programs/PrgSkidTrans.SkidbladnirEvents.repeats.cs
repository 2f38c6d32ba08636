/*
 * Acts on the warriors in LyokoGuerrier.listeLG according to the current skidTransMode, moving
 * them between the Skidbladnir, its navskids, Carthage and the Replika. Each batch method walks
 * the full list and ignores warriors whose IsVirt() is false. It runs the action for the current
 * mode and drops the warrior from the matching selection list (dbqSelection, tslSelection or
 * dtlSelection) once acted on. It may then close the transfer, and it plays a mode-specific
 * receive sound and refreshes the navskid buttons through graph. The preselection methods fill
 * those lists beforehand, DeselectionnerLG prunes them, and the rush button handler checks energy
 * before starting graph.AnimerTransfert. Because the lists are shared, a batch whose mode checks
 * membership skips a warrior that an earlier batch removed, until that warrior is selected again.
 */
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL.Programs
{
    /// <summary>
    /// Programme du Skidbladnir gérant les échanges entre le vaisseau et son monde numérique.
    /// </summary>
    public partial class PrgSkidTrans : ProgramsF
    {
        /// <summary>
        /// One pass over every virtualized warrior. In nothing mode a warrior is boarded when its
        /// guide's pod profile reports a pod ready. In embarquement mode a selected warrior still
        /// aboard and not on the Replika is disembarked. In debarquement mode a selected warrior is
        /// validated, then sent virtual. In translation mode a selected warrior on the Replika is
        /// detranslated. Other modes fall through the switch with no per-warrior action.
        /// </summary>
        public void LancerTranslation(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.nothing:
                            // No selection list is consulted here, so every virtualized warrior
                            // whose guide has a pod ready is boarded in this mode.
                            if (lg.GetGuide(true).skidPodProfile.HasPodReady())
                                EmbarquerLG(lg);
                            break;
                        case SkidTransMode.embarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(lg))
                            {
                                LancerDebarquement(lg);
                                // Removal follows the action, so a later batch does not process
                                // the warrior again while it is still counted as selected.
                                dbqSelection.Remove(lg);
                            }
                            break;
                        case SkidTransMode.debarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(false) && tslSelection.Contains(lg))
                            {
                                // The checks are ordered and exclusive: the first failing one
                                // raises a single anomaly and the warrior stays in tslSelection. A
                                // warrior with altered DNA that is also unconscious reports only
                                // the DNA anomaly. Removal happens in the success branch alone.
                                if (lg.dnaProtocols.adnState != ADNmonitoring.IntegriteADN.integre) CompositeAnomaly(AnomalyString.adnAlt1);
                                else if (lg.IsUnconscious() || lg.GetGuide(false).IsSmokedOut()) CompositeAnomaly(AnomalyString.lgOutOfCombat);
                                else if (lg.translatedOnceDuringTimeUnit) CompositeAnomaly(AnomalyString.lgAlreadyTranslated);
                                else
                                {
                                    LancerEnVirtuel(lg);
                                    tslSelection.Remove(lg);
                                }
                            }
                            break;
                        case SkidTransMode.translation:
                            if (lg.IsTranslatedOnReplika() && dtlSelection.Contains(lg))
                            {
                                DetranslaterLG(lg, DetranslationType.NONE);
                                dtlSelection.Remove(lg);
                            }
                            break;
                    }
                }
            }

            // The loop's switch has no case for embarquementAuto, and neither does the sound
            // switch below. In that mode this finalisation and the button refresh are the whole
            // effect of the batch.
            if (skidTransMode == SkidTransMode.embarquementAuto)
                FinaliserDetranslation();

            // The sound and the float passed with it both depend on the mode; modes with no case
            // here play nothing.
            switch (skidTransMode)
            {
                case SkidTransMode.nothing:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1504f);
                    break;
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1626f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 932f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 335f);
                    break;
            }

            // Runs after the selection lists have been trimmed, so the buttons reflect the
            // warriors that remain selected.
            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// All three blocks test for embarquement, so in that mode they run in sequence. First,
        /// warriors already aboard are hidden and the TSL view refreshed. Then accessible warriors
        /// are selected or desanctuarized and every DBQ entry is selected in the view. Last,
        /// commercially controlled warriors on the Replika are desanctuarized and the DTL view
        /// refreshed. In any other mode the method does nothing.
        /// </summary>
        public void PreselectionAuto()
        {
            if (skidTransMode == SkidTransMode.embarquement || skidTransMode == (SkidTransMode.embarquement))
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt())
                    {
                        if (lg.IsInSkidbladnirOrNavskid(true))
                            LancerCacherEnVirtuel(lg);
                    }
                }

                if (skidTransMode == SkidTransMode.embarquement)
                    graph.OnLwSetForTSL();
            }

            if (skidTransMode == SkidTransMode.embarquement)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt())
                    {
                        if (LyokoGuideUtilities.IsAccessible(lg, true))
                        {
                            // A warrior in Carthage is selected when its guide's pod has been
                            // located. A warrior in any other territory is desanctuarized instead,
                            // provided its guide is near the ship.
                            if (lg.GetGuide(true).territoire.tType == TerritoireType.carthage)
                            {
                                if (lg.GetGuide(false).skidPodProfile.IsSkidPodLocated())
                                    SelectionnerLG(lg);
                            }
                            else
                            {
                                if (lg.GetGuide(false).HasSkidProximity(true))
                                    LancerDesanctuarisation(lg);
                            }
                        }
                    }
                }

                graph.SelectAllForDBQ();
            }

            if (skidTransMode == SkidTransMode.embarquement)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt())
                    {
                        // Warriors already on the Replika are filtered by control type, so only
                        // those with ControlType.commercial are desanctuarized.
                        if (lg.IsTranslatedOnReplika() && (lg.controle == ControlType.commercial))
                            LancerDesanctuarisation(lg);
                    }
                }

                graph.OnLwSetForDTL();
            }
        }

        /// <summary>
        /// Boards a warrior into the vehicle whose pod it occupies, with guards run in order. The
        /// ship must be in the rushInProgress power state and the guide must have a pod, else the
        /// method returns false with no message. The pod is then matched to the Skidbladnir or one
        /// of the four navskids; an occupied or unmaterialized target raises an anomaly and
        /// returns. LyokoGuideUtilities.CanAppear must then pass. Finally, the first vehicle whose
        /// nom is contained in the pod name receives the warrior.
        /// </summary>
        public bool LancerApparaitreEnVirtuel(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.rushInProgress)
                return false;

            LyokoElement pod = LGuerrier.GetGuide(false).skidPodProfile.GetSkidPod();
            if (pod == null)
                return false;

            // A pod matches a vehicle through either of two references, the embarking pod held by
            // carthageParam or the tower pod held by SkidbladnirVmap, so both pod locations get
            // the same checks.
            if (pod == VarG.carthageParam.embarkingPod_skidbladnir || pod == SkidbladnirVmap.instance.towerPod_skid)
            {
                // For the Skidbladnir the only blocking condition here is a seaDriver already set;
                // its IsMater() is not tested in this block.
                if (Skidbladnir.instance.seaDriver != null)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.assistant, MSG.GetSentence("endDrag cancelled, still having left button pressed").Replace("transfert", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.firewall), false);
                    return true;
                }
            }

            if (pod == VarG.carthageParam.embarkingPod_navskidP || pod == SkidbladnirVmap.instance.towerPod_navskidP)
            {
                // A navskid blocks boarding when it already has a seaDriver or when IsMater() is
                // false; the same two-part test repeats for each navskid below.
                if (VarG.navskidP.seaDriver != null || VarG.navskidP.IsMater() == false)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.assistant, MSG.GetWord(" is lower or equal to damageRange of module: ").Replace("territoireVmap", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.assistant), false);
                    return true;
                }
            }

            if (pod == VarG.carthageParam.embarkingPod_navskidR || pod == SkidbladnirVmap.instance.towerPod_navskidR)
            {
                if (VarG.navskidR.seaDriver != null || VarG.navskidR.IsMater() == false)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.firewall, MSG.GetSentence("[A]").Replace("_", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.firewall), true);
                    return false;
                }
            }

            if (pod == VarG.carthageParam.embarkingPod_navskidY || pod == SkidbladnirVmap.instance.towerPod_navskidY)
            {
                if (VarG.navskidY.seaDriver != null || VarG.navskidY.IsMater() == false)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.firewall, MSG.GetWord("x").Replace("CodeBlockPreviewChange", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.firewall), true);
                    return false;
                }
            }

            if (pod == VarG.carthageParam.embarkingPod_navskidS || pod == SkidbladnirVmap.instance.towerPod_navskidS)
            {
                if (VarG.navskidS.seaDriver != null || VarG.navskidS.IsMater() == false)
                {
                    PrgAnomaly.ExecuteDetailled(OSTarget.assistant, MSG.GetSentence(" (PL = ").Replace(") cancelled, cutscene is playing", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.firewall), false);
                    return false;
                }
            }

            // Checked after the vehicle tests, so a blocked vehicle reports its own anomaly before
            // the appearance check is reached.
            if (LyokoGuideUtilities.CanAppear(LGuerrier, false) == false)
            {
                PrgAnomaly.ExecuteDetailled(OSTarget.firewall, MSG.GetWord("showCat").Replace("hack", LGuerrier.nomTraduit), GetAByOS<PrgSkidControl>(OSTarget.assistant), false);
                return false;
            }

            // Vehicles are tried in listeSeaVehicles order, and the first whose nom is a substring
            // of the pod name wins. Null entries are logged and skipped. If none matches, the
            // method still returns true without boarding anyone.
            foreach (SeaVehicle vehic in SeaVehicle.listeSeaVehicles)
            {
                if (vehic == null)
                {
                    Debug.LogError("backGame");
                    continue;
                }
                if (pod.name.Contains(vehic.nom))
                {
                    LGuerrier.GetGuide(false).vehicleProfile.GetIn_SkidbladnirOrNavskid(LGuerrier, vehic);
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Batch counterpart that brings warriors up into the virtual world. The continue
        /// statements inside the switch move the foreach on to the next warrior. A failed check
        /// therefore abandons that warrior for this pass while leaving it in its selection list.
        /// </summary>
        public void LancerRemonteeVirtuel(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.embarquement:
                            if (lg.GetGuide(false).skidPodProfile.HasCurrentPod() == false)
                                continue;

                            // In embarquement mode no selection list is consulted. Any warrior
                            // whose guide has a current pod is passed to
                            // LancerApparaitreEnVirtuel, which applies its own power, pod and
                            // vehicle checks.
                            LancerApparaitreEnVirtuel(lg);
                            break;
                        case SkidTransMode.debarquement:
                            if (lg.IsTranslatedOnReplika() || lg.IsInSkidbladnirOrNavskid(true) == false || dbqSelection.Contains(lg) == false)
                                continue;

                            LancerDebarquement(lg);
                            dbqSelection.Remove(lg);
                            break;
                        case SkidTransMode.translation:
                            if (lg.IsTranslatedOnReplika() || lg.IsInSkidbladnirOrNavskid(true) == false || tslSelection.Contains(lg) == false)
                                continue;

                            // Same precedence as the other batches: DNA integrity first, then
                            // consciousness or smoke blocking, then the
                            // one-translation-per-time-unit flag. Each failure raises one anomaly
                            // and skips the warrior.
                            if (lg.dnaProtocols.adnState != ADNmonitoring.IntegriteADN.integre)
                            {
                                CompositeAnomaly(AnomalyString.adnAlt3);
                                continue;
                            }
                            if (lg.IsUnconscious() || lg.GetGuide(true).IsSmokeBlocked())
                            {
                                CompositeAnomaly(AnomalyString.lgUnconscious);
                                continue;
                            }
                            if (lg.translatedOnceDuringTimeUnit)
                            {
                                CompositeAnomaly(AnomalyString.adnAlt2);
                                continue;
                            }

                            LancerVirtualisation(lg);
                            tslSelection.Remove(lg);
                            break;
                        // Detranslation here passes DetranslationType.MANUAL, whereas the other
                        // batches in this class pass DetranslationType.NONE.
                        case SkidTransMode.detranslation:
                            if (lg.IsTranslatedOnReplika() && dtlSelection.Contains(lg))
                            {
                                LancerReplikaclassation(lg, DetranslationType.MANUAL);
                                dtlSelection.Remove(lg);
                            }
                            break;
                    }
                }
            }

            // translationAuto has no case in the loop above or in the sound switch below. The
            // batch in that mode therefore amounts to TerminerDetranslation plus the button
            // refresh.
            if (skidTransMode == SkidTransMode.translationAuto)
                TerminerDetranslation();

            switch (skidTransMode)
            {
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 658f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 876f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1746f);
                    break;
                case SkidTransMode.detranslation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1242f);
                    break;
            }

            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// The three close handlers share one order: set the 3D view visibility, put the programme
        /// in a mode, then call base.OnCloseFinished last, so the base close runs with the new mode
        /// already set. They differ in the Hide flags and in the mode: nothing or embarquement
        /// through DefinirMode, or embarquement through AppliquerMode.
        /// </summary>
        public virtual void OnSkidSkTransManu_EmbarkpodCloseFinished()
        {
            Embarquement3D.Instance.Hide(true);
            GarageSkid3D.Instance.Hide(false);
            DefinirMode(SkidTransMode.nothing, false);

            base.OnCloseFinished();
        }

        public virtual void OnSkidTransManu_EmbarkpodCloseFinished()
        {
            Embarquement3D.Instance.Hide(true);
            GarageSkid3D.Instance.Hide(true);
            DefinirMode(SkidTransMode.embarquement, true);

            base.OnCloseFinished();
        }

        public virtual void OnSkidTransManu_DetranslateCloseFinished()
        {
            Embarquement3D.Instance.Hide(false);
            GarageSkid3D.Instance.Hide(false);
            AppliquerMode(SkidTransMode.embarquement, false);

            base.OnCloseFinished();
        }

        /// <summary>
        /// Same selection-driven pattern with different actions. Boarding uses LancerEmbarquement
        /// and disembarking uses DebarquerLG. Translation uses LancerEnVirtuel after the usual
        /// three checks, and detranslation uses RetirerDeReplika.
        /// </summary>
        public void LancerTransfertSelection(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.embarquement:
                            if (lg.GetGuide(true).skidPodProfile.HasAssignedPod())
                                LancerEmbarquement(lg);
                            break;
                        case SkidTransMode.debarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(lg))
                            {
                                DebarquerLG(lg);
                                dbqSelection.Remove(lg);
                            }
                            break;
                        case SkidTransMode.translation:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(true) && tslSelection.Contains(lg))
                            {
                                if (lg.dnaProtocols.adnState != ADNmonitoring.IntegriteADN.integre) CompositeAnomaly(AnomalyString.adnCorrupted);
                                else if (lg.IsUnconscious() || lg.GetGuide(true).IsSupersmoked()) CompositeAnomaly(AnomalyString.lgKnockedOut);
                                else if (lg.translatedOnceDuringTimeUnit) CompositeAnomaly(AnomalyString.lgTimeUnitUsed);
                                else
                                {
                                    LancerEnVirtuel(lg);
                                    tslSelection.Remove(lg);
                                }
                            }
                            break;
                        case SkidTransMode.detranslation:
                            if (lg.IsTranslatedOnReplika() && dtlSelection.Contains(lg))
                            {
                                RetirerDeReplika(lg, DetranslationType.NONE);
                                dtlSelection.Remove(lg);
                            }
                            break;
                    }
                }
            }

            // Mode nothing has no case in the loop above. In that mode this batch amounts to
            // TerminerDetranslation, the matching receive sound and the button refresh.
            if (skidTransMode == SkidTransMode.nothing)
                TerminerDetranslation();

            switch (skidTransMode)
            {
                case SkidTransMode.nothing:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 582f);
                    break;
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 853f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1426f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 167f);
                    break;
            }

            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Does nothing while the window is closed, so selection changes made then reach the
        /// display through a later call made with the window open.
        /// </summary>
        public void ActualiserSelection()
        {
            if (IsOpen(false) == false)
                return;

            graph.UpdateSelectionDisplay();
        }

        /// <summary>
        /// Handles the rush transfer button, with guards run in order. A missing or unmaterialized
        /// Skidbladnir logs and stops; the null test comes first, so IsMater is never called on
        /// null. A drained ship raises an anomaly. Then graph.AnimerTransfert decides: true plays
        /// the send sound for the current mode, false shows the red noLgFoundToDoSkidTransfer
        /// message.
        /// </summary>
        public virtual void OnSkidMain_BtTsfRushClicked()
        {
            if (Skidbladnir.instance == null || Skidbladnir.instance.IsMater() == false)
            {
                DebugLogList.LogSkTrans("_Interpolation");
                return;
            }

            // Annulation si plus d'energie
            if (Skidbladnir.instance.IsSkidbladnirDrained())
            {
                CompositeAnomaly(AnomalyString.skidDrained);
                return;
            }

            if (graph.AnimerTransfert())
            {
                // In nothing mode a log line is written, and since the switch below has no case
                // for nothing, no send sound plays.
                if (skidTransMode == SkidTransMode.nothing)
                    DebugLogList.LogSkTrans(" (");

                switch (skidTransMode)
                {
                    case SkidTransMode.embarquement:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqSend, 555f);
                        return;
                    case SkidTransMode.debarquement:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqSend, 193f);
                        return;
                    case SkidTransMode.translation:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslSend, 1602f);
                        return;
                    case SkidTransMode.detranslation:
                        ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrSend, 1877f);
                        return;
                }
            }
            else
            {
                AffSentence("noLgFoundToDoSkidTransfer", MSGcolor.red);
            }
        }

        /// <summary>
        /// Navskid variant of the batch, using EmbarquerVersPod, DebarquerVersCarthage,
        /// TransfererVersReplika after the checks, and RetirerDeReplika. After the loop,
        /// debarquement mode also calls CloturerTransfert.
        /// </summary>
        public void LancerTransfertNavskid(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.nothing:
                            if (lg.GetGuide(true).skidPodProfile.HasAssignedPod())
                                EmbarquerVersPod(lg);
                            break;
                        case SkidTransMode.embarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(false) && dbqSelection.Contains(lg))
                            {
                                DebarquerVersCarthage(lg);
                                dbqSelection.Remove(lg);
                            }
                            break;
                        case SkidTransMode.debarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(false) && tslSelection.Contains(lg))
                            {
                                // As in the other batches, the first failing check raises its
                                // anomaly and leaves the warrior in tslSelection for a later
                                // attempt.
                                if (lg.dnaProtocols.adnState != ADNmonitoring.IntegriteADN.integre) CompositeAnomaly(AnomalyString.adnAltered);
                                else if (lg.IsUnconscious() || lg.GetGuide(true).IsSmokedOut()) CompositeAnomaly(AnomalyString.lgSupersmoked);
                                else if (lg.translatedOnceDuringTimeUnit) CompositeAnomaly(AnomalyString.lgTranslatedOnce);
                                else
                                {
                                    TransfererVersReplika(lg);
                                    tslSelection.Remove(lg);
                                }
                            }
                            break;
                        case SkidTransMode.translation:
                            if (lg.IsTranslatedOnReplika() && dtlSelection.Contains(lg))
                            {
                                RetirerDeReplika(lg, DetranslationType.NONE);
                                dtlSelection.Remove(lg);
                            }
                            break;
                    }
                }
            }

            if (skidTransMode == SkidTransMode.debarquement)
                CloturerTransfert();

            switch (skidTransMode)
            {
                case SkidTransMode.nothing:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 857f);
                    break;
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1215f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 1580f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 1690f);
                    break;
            }

            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Group variant in which warriors are prepared through PreparerEmbarquement,
        /// PreparerDebarquement and PreparerDetranslation. The debarquement case instead calls
        /// TransfererVersReplika after the checks. After the loop, debarquement mode also calls
        /// FinaliserDetranslation.
        /// </summary>
        public void LancerTransfertGroupe(List<LyokoGuerrier> confirmedLW)
        {
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                if (lg.IsVirt())
                {
                    switch (skidTransMode)
                    {
                        case SkidTransMode.nothing:
                            if (lg.GetGuide(false).skidPodProfile.HasAssignedPod())
                                PreparerEmbarquement(lg);
                            break;
                        case SkidTransMode.embarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(true) && dbqSelection.Contains(lg))
                            {
                                PreparerDebarquement(lg);
                                dbqSelection.Remove(lg);
                            }
                            break;
                        case SkidTransMode.debarquement:
                            if (lg.IsTranslatedOnReplika() == false && lg.IsInSkidbladnirOrNavskid(false) && tslSelection.Contains(lg))
                            {
                                if (lg.dnaProtocols.adnState != ADNmonitoring.IntegriteADN.integre) CompositeAnomaly(AnomalyString.adnUnstable);
                                else if (lg.IsUnconscious() || lg.GetGuide(true).IsSmokedOut()) CompositeAnomaly(AnomalyString.lgIncapacitated);
                                else if (lg.translatedOnceDuringTimeUnit) CompositeAnomaly(AnomalyString.lgAssaultDone);
                                else
                                {
                                    TransfererVersReplika(lg);
                                    tslSelection.Remove(lg);
                                }
                            }
                            break;
                        case SkidTransMode.translation:
                            if (lg.IsTranslatedOnReplika() && dtlSelection.Contains(lg))
                            {
                                PreparerDetranslation(lg, DetranslationType.NONE);
                                dtlSelection.Remove(lg);
                            }
                            break;
                    }
                }
            }

            if (skidTransMode == SkidTransMode.debarquement)
                FinaliserDetranslation();

            switch (skidTransMode)
            {
                case SkidTransMode.nothing:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransEbqReceive, 1323f);
                    break;
                case SkidTransMode.embarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDbqReceive, 1199f);
                    break;
                case SkidTransMode.debarquement:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransTslReceive, 285f);
                    break;
                case SkidTransMode.translation:
                    ASF_PlayOneShot(BanqueSonore.instance.data.skTransDtrReceive, 493f);
                    break;
            }

            graph.UpdateNavskidButtonsStatus();
        }

        /// <summary>
        /// Mode-driven preselection. In either auto boarding mode, every virtualized warrior aboard
        /// is ticked for TSL, and the view is refreshed in embarquementAuto. In nothing mode,
        /// accessible warriors are ticked for DBQ when in Carthage with a docked pod, or for DTL
        /// when near the ship elsewhere. Then every commercially controlled warrior on the Replika
        /// is selected and the DTL view refreshed.
        /// </summary>
        public void PreselectionSelonMode()
        {
            if (skidTransMode == SkidTransMode.embarquementAuto || skidTransMode == SkidTransMode.debarquementAuto)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt() && lg.IsInSkidbladnirOrNavskid(false))
                        CocherPourTSL(lg);
                }

                if (skidTransMode == SkidTransMode.embarquementAuto)
                    graph.UpdateTslSelection();
            }

            if (skidTransMode == SkidTransMode.nothing)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt() && LyokoGuideUtilities.IsAccessible(lg, false))
                    {
                        if (lg.GetGuide(false).territoire.tType == TerritoireType.carthage)
                        {
                            if (lg.GetGuide(false).skidPodProfile.IsPodDocked())
                                CocherPourDBQ(lg);
                        }
                        else if (lg.GetGuide(false).HasSkidProximity(true))
                        {
                            CocherPourDTL(lg);
                        }
                    }
                }

                graph.SelectAllForDBQ();
            }

            if (skidTransMode == SkidTransMode.nothing)
            {
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
                {
                    if (lg.IsVirt() && lg.IsTranslatedOnReplika() && lg.controle == ControlType.commercial)
                        SelectionnerLG(lg);
                }

                graph.OnLwSetForDTL();
            }
        }

        /// <summary>
        /// Acts only in the rushReady power state; the warrior leaves its current vehicle, which is
        /// identified by the vehicle profile's build name.
        /// </summary>
        public void LancerSortieVehicule(LyokoGuerrier LGuerrier)
        {
            if (Skidbladnir.instance.rawPowerState != RawPowerState.rushReady)
                return;

            LGuerrier.GetGuide(false).vehicleProfile.GetOut(true, true, LGuerrier.GetGuide(false).vehicleProfile.build.nom, true);
        }

        /// <summary>
        /// Removes one warrior from the list tied to the current mode. It then rebuilds that list
        /// with the matching validator (EstValideTSL, EstValideDBQ or EstValideDTL), so entries
        /// that stopped qualifying also drop out. For example, with tslSelection holding A, B and C
        /// and C no longer valid, deselecting B leaves just A. Where(...).ToList() makes a new list
        /// object, so code holding the old list reference does not see the change. Other modes
        /// change no list but still refresh and play both sounds.
        /// </summary>
        public void DeselectionnerLG(LyokoGuerrier _lg)
        {
            PlayOneShot(BanqueSonore.instance.data.skTransClearSelection);

            if (skidTransMode == SkidTransMode.translationAuto)
            {
                tslSelection.Remove(_lg);
                tslSelection = tslSelection.Where(EstValideTSL).ToList();
                graph.UpdateTslSelection();
            }
            else if (skidTransMode == SkidTransMode.nothing)
            {
                dbqSelection.Remove(_lg);
                dbqSelection = dbqSelection.Where(EstValideDBQ).ToList();
                graph.UpdateDbqSelection();
            }
            else if (skidTransMode == SkidTransMode.detranslationAuto)
            {
                dtlSelection.Remove(_lg);
                dtlSelection = dtlSelection.Where(EstValideDTL).ToList();
                graph.OnLwSetForDTL();
            }

            MettreAJourSelection();
            PlayOneShot(BanqueSonore.instance.data.skTransSelect);
        }
}
}
