/*
 * Runs a step-by-step costume pipeline for one Lyoko warrior. SetupCostume loads a warrior
 * (setupLoaded), then SendInputFeed takes the body values (feedingData). PrepareToGenerate checks
 * those values (generated), and a web sync adds the fansite info (readyForExtrapolation).
 * OnCmd_Exe then starts the timed extrapolation, and SetCostumeReady ends it by giving the warrior
 * the LyokoS4 costume. Each status change passes through SetCostumeStatus, which forwards it to
 * the window component graph. A step taken out of order plays a fail sound and raises an anomaly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IFSCL.Save;
using IFSCL.RealWorld;
using DG.Tweening;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using I2.Loc;
using TMPro;
using IFSCL.AbstractWorld;
using Sirenix.OdinInspector;

namespace IFSCL.Programs
{
    public class PrgCostumeExtrapolator : ProgramsF, IProgramResearch
    {
        /// <summary>
        /// Window component fetched in Initialisation; it receives every status change and every
        /// feed value.
        /// </summary>
        public FCostumeExtrapolatorPrefab graph;

        /// <summary>
        /// Current pipeline step; SetCostumeStatus is the path that also updates graph.
        /// </summary>
        public CostumeStatus costumeStatus;

        /// <summary>
        /// CharacterBase.none means no warrior is loaded, and SetupCostume then returns false.
        /// </summary>
        public CharacterBase currentChara;

        /// <summary>
        /// Base delay passed to time_Ends.Set; LaunchResearch adds 0 to it, so the call becomes
        /// Set(2, costumeExtrapolated).
        /// </summary>
        public const int timeNeeded = 2;

        /// <summary>
        /// Timer for the costumeExtrapolated agenda marker; it is disabled on init and on restart,
        /// and reloaded from the save.
        /// </summary>
        public TimeUnitDateManager time_Ends = new TimeUnitDateManager();
        public PrgCostumeExtrapolator(params object[] args) : base(args)
        {
            // Declares sync support; syncWindow itself is only created by AskSyncInfoFrom.
            hasSyncWindow = true;
        }

        /// <summary>
        /// Null until a web sync starts; once it is set, AskSyncInfoFrom reports that a sync is
        /// already running.
        /// </summary>
        MiniWindow syncWindow;
        public override MiniWindow GetSyncWindow() => syncWindow;

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCostumeExtrapolatorPrefab>();
            graph.asset3D = CostumeExtrapolator3D.Instance;

            // The timer starts disabled; LaunchResearch arms it.
            time_Ends.DESACTIVER();
        }

        /// <summary>
        /// OnCmd_Exe calls this from readyForExtrapolation; it moves the status to extrapolating,
        /// tells graph about the loaded warrior and arms the timer with no extra delay.
        /// </summary>
        public void LaunchResearch()
        {
            SetCostumeStatus(CostumeStatus.extrapolating);
            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.OnExtrapolationStarted(currentChara);
            SetupReadyTime(0);
        }
        /// <summary>
        /// Sets the end marker timeNeeded plus _additionalDF ahead; for example, _additionalDF 3
        /// gives Set(5, costumeExtrapolated).
        /// </summary>
        public void SetupReadyTime(int _additionalDF)
        {
            time_Ends.Set(timeNeeded + _additionalDF, AgendaTimeMarkerType.costumeExtrapolated);
            Debug.Log("SetupReadyTime - timeReady - costume " + currentChara +": " + time_Ends.GetDateTime().ToShortTimeString());
        }
        /// <summary>
        /// Final step: marks the costume extrapolated, looks up the warrior by currentChara and
        /// switches it to the LyokoS4 costume.
        /// </summary>
        public void SetCostumeReady()
        {
            SetCostumeStatus(CostumeStatus.extrapolated);
            LyokoGuerrier.GetByCharacter(currentChara).SetLyokoCostume(CostumeType.LyokoS4);
        }

        public override void Raz_FromRestart()
        {
            time_Ends?.DESACTIVER();
        }

        /// <summary>
        /// Returns false with no change when the same warrior is already loaded. An unknown warrior
        /// gets an incorrectValue message and clears the setup, as null does. A known warrior
        /// becomes current at setupLoaded. graph gets the accepted warrior or null, and the result
        /// tells whether a warrior is now loaded.
        /// </summary>
        public bool SetupCostume(LyokoGuerrier _lg)
        {
            if (_lg != null && _lg.character == currentChara)
                return false;
            else if (_lg != null)
            {
                if (!_lg.isKnownFromSC)
                {
                    Aff("incorrectValue", MSGcolor.yellow);
                    currentChara = CharacterBase.none;
                    // Cleared so that graph.SetupCostume below gets null, the same as an empty
                    // selection.
                    _lg = null;
                    SetCostumeStatus(CostumeStatus.none);
                }
                else
                {
                    currentChara = _lg.character;
                    PlayOneShot(BanqueSonore.instance.data.virtualBuilder_BuildAdded);
                    SetCostumeStatus(CostumeStatus.setupLoaded);
                }
            }
            else
            {
                currentChara = CharacterBase.none;
                SetCostumeStatus(CostumeStatus.none);
            }
            graph.SetupCostume(_lg);
            return currentChara != CharacterBase.none;
        }

        public override void OnOpenCall()
        {
            graph.OnOpenCall();
        }
        /// <summary>
        /// Closing drops the loaded warrior, so a reopened window starts again from none.
        /// </summary>
        public override void OnCloseStarted(bool disrect = false)
        {
            graph.OnCloseStarted();
            currentChara = CharacterBase.none;
            SetCostumeStatus(CostumeStatus.none);
        }
        public override void OnCloseFinished()
        {
            graph.OnCloseFinished();
            base.OnCloseFinished();
        }

        /// <summary>
        /// The web info type is the step after generation: it is accepted only in generated and
        /// moves the status to readyForExtrapolation. Every other feed type is accepted in
        /// setupLoaded or feedingData and leaves the status at feedingData. Any other case plays a
        /// fail sound and raises a step anomaly.
        /// </summary>
        public void SendInputFeed(CostumeFeedInfo feedInfoType, int cutValeurX0)
        {
            if (feedInfoType == CostumeFeedInfo.WebInfoType)
            {
                if (costumeStatus == CostumeStatus.generated)
                {
                    SetCostumeStatus(CostumeStatus.readyForExtrapolation);
                    PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded);
                    graph.OnSendInputFeed(feedInfoType, cutValeurX0);
                }
                else
                {
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    CompositeAnomaly(AnomalyString.commandStepNotRespected_generated);
                }
                // Returning here keeps the web type out of the feeding switch below.
                return;
            }
            switch (costumeStatus)
            {
                case CostumeStatus.setupLoaded:
                case CostumeStatus.feedingData:
                    SetCostumeStatus(CostumeStatus.feedingData);
                    PlayOneShot(BanqueSonore.instance.data.virtualBuilder_ParameterAdded);
                    graph.OnSendInputFeed(feedInfoType, cutValeurX0);
                    break;
                default:
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    CompositeAnomaly(AnomalyString.commandStepNotRespected_feeding);
                    break;
            }
        }

        /// <summary>
        /// Each type goes through SendInputFeed, so the same status rules apply one type at a time.
        /// With no warrior loaded, 0 is sent instead of the stored value. With excludeWeb false the
        /// web type is sent too, and it is refused unless the status is generated.
        /// </summary>
        public void SendInputFeedAll(bool excludeWeb)
        {
            foreach (CostumeFeedInfo feedInfoType in Enum.GetValues(typeof(CostumeFeedInfo)))
            {
                if (excludeWeb && feedInfoType == CostumeFeedInfo.WebInfoType)
                    continue;

                if (currentChara == CharacterBase.none)
                    SendInputFeed(feedInfoType, 0);
                else
                    SendInputFeed(feedInfoType, LyokoGuerrier.GetByCharacter(currentChara).costumeFeed.GetByFeedType(feedInfoType));
            }
        }

        /// <summary>
        /// Valid only in feedingData. When graph.CheckFeedingValues accepts the entered values, the
        /// status moves to generated. Otherwise each of the five values in graph.feedValues that
        /// differs from the warrior's stored costumeFeed raises its own anomaly.
        /// </summary>
        public void PrepareToGenerate()
        {
            if (costumeStatus == CostumeStatus.feedingData)
            {
                if (graph.CheckFeedingValues(currentChara, false))
                {
                    SetCostumeStatus(CostumeStatus.generated);
                    PlayOneShot(BanqueSonore.instance.data.buildCodeSwap);
                    graph.OnGenerationStarted(currentChara);
                }
                else
                {
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    CostumeFeedValues trueValues = LyokoGuerrier.GetByCharacter(currentChara).costumeFeed;
                    // The localized template's [X] is replaced by the localized name of the wrong
                    // feed type; for example, a wrong bmiValue names BodyMassIndex.
                    string anomalyTypeAsStr = MSG.GetAnomaly(AnomalyString.costumeExtrapolatorFeeding.ToString());

                    if (graph.feedValues.bmiValue       != trueValues.bmiValue)
                        CompositeAnomaly(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BodyMassIndex.ToString())), "");
                    if (graph.feedValues.bmdValue       != trueValues.bmdValue)
                        CompositeAnomaly(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BoneMineralDensity.ToString())), "");
                    if (graph.feedValues.rhrValue       != trueValues.rhrValue)
                        CompositeAnomaly(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.RestingHeartRate.ToString())), "");
                    if (graph.feedValues.whrValue       != trueValues.whrValue)
                        CompositeAnomaly(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.WaistToHipRatio.ToString())), "");
                    // The growth curve is compared through its integer form, bgpValueAsInt.
                    if (graph.feedValues.bgpValueAsInt  != trueValues.bgpValueAsInt)
                        CompositeAnomaly(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BodyGrowthCurve.ToString())), "");
                }
            }
            else
            {
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                CompositeAnomaly(AnomalyString.commandStepNotRespected_feeded);
            }
        }

        /// <summary>
        /// Running the program does nothing while extrapolating or once extrapolated, and starts
        /// the research from readyForExtrapolation. Any other status raises a step anomaly chosen
        /// by that status, followed by a fail sound.
        /// </summary>
        public override void OnCmd_Exe()
        {
            switch (costumeStatus)
            {
                case CostumeStatus.extrapolating:
                case CostumeStatus.extrapolated:
                    return;
                case CostumeStatus.readyForExtrapolation:
                    LaunchResearch();
                    break;
                default:
                    // readyForExtrapolation, extrapolating and extrapolated never reach this
                    // point, so the inner switch has no case for them.
                    switch (costumeStatus)
                    {
                        case CostumeStatus.none:
                            CompositeAnomaly(AnomalyString.commandStepNotRespected_feeding);
                            break;
                        case CostumeStatus.setupLoaded:
                            CompositeAnomaly(AnomalyString.commandStepNotRespected_feeded);
                            break;
                        case CostumeStatus.feedingData:
                            CompositeAnomaly(AnomalyString.commandStepNotRespected_generated);
                            break;
                        case CostumeStatus.generated:
                            CompositeAnomaly(AnomalyString.commandStepNotRespected_none);
                            break;
                    }
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    break;
            }
        }

        /// <summary>
        /// The checks run in order: the ready status first, then any status other than generated,
        /// then an existing sync window. Only a generated program with no sync window starts a
        /// sync, and only the web origin is handled there.
        /// </summary>
        public override void AskSyncInfoFrom(SyncInfoOrigin origin)
        {
            if (costumeStatus == CostumeStatus.readyForExtrapolation)
            {
                CompositeAnomaly(AnomalyString.syncExecutedWhileReadyToRun);
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
            }
            else if (costumeStatus != CostumeStatus.generated)
            {
                CompositeAnomaly(AnomalyString.commandStepNotRespected_generated);
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
            }
            else if (GetSyncWindow() != null)
            {
                CompositeAnomaly(AnomalyString.syncExecutedWhileAlreadySyncing);
            }
            else
            {
                switch(origin)
                {
                    case SyncInfoOrigin.web:
                        // The browser must be open and showing a fansite page; both failures give
                        // the same syncFailedNoFansite anomaly.
                        if (ProgramsF.GetAByClosestOS<PrgWebBrowser>().IsOpen())
                        {
                            if (ProgramsF.GetAByClosestOS<PrgWebBrowser>().graph.current.wpType == IFSCL.Programs.Web.WebPageType.fansite)
                            {
                                // The delegate passed here calls Sync_InfoComplete with
                                // fansiteData, which feeds the web info back into the pipeline.
                                syncWindow = MiniWindow.CreateInWindow(graph.transform, audioSourceFenetre, new Color32(55, 30, 65, 255), new Color32(83, 47, 90, 255), new Color32(235, 110, 155, 255), new MiniWindow.AnimCompletingDelegate(() =>
                                {
                                    Sync_InfoComplete(origin, RealMapItemType.fansiteData);
                                }), null);
                            }
                            else
                            {
                                CompositeAnomaly(AnomalyString.syncFailedNoFansite);
                            }
                        }
                        else
                        {
                            CompositeAnomaly(AnomalyString.syncFailedNoFansite);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// args[0] must be fansiteData. Its enum value is cast to int as cutValeurX0, and
        /// SendInputFeed then moves generated to readyForExtrapolation before the browser's
        /// auto-close gauge is shown.
        /// </summary>
        public override void Sync_InfoComplete(SyncInfoOrigin origin, params object[] args)
        {
            switch (origin)
            {
            
                case SyncInfoOrigin.web:
                    Debug.Log("Sync_WebInfoComplete");
                    if (args[0] is RealMapItemType webData && webData == RealMapItemType.fansiteData)
                    {
                        SendInputFeed(CostumeFeedInfo.WebInfoType, (int)webData);
                        ProgramsF.GetAByClosestOS<PrgWebBrowser>().graph.autoCloseGauge.Display();
                    }
                    else
                        CompositeAnomaly(AnomalyString.scIncorrectOperation);
                    break;
            }
        }

        /// <summary>
        /// The one place the status changes; the new value always goes to graph.OnSetStatus, even
        /// when it equals the old one.
        /// </summary>
        public void SetCostumeStatus(CostumeStatus a)
        {
            costumeStatus = a;
            graph.OnSetStatus(a);
        }

        //********** save

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // A missing save block leaves the timer as it was.
            if (data == null)
                return;

            time_Ends.LoadFrom_Savegame(data.timeExtrapolator);
        }
    }
}
