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
    /// <summary>
    /// Costume tool driven step by step through commands: setupLoaded, then feedingData, then
    /// generated, then readyForExtrapolation (after a web sync), then extrapolating, then
    /// extrapolated. A command sent at the wrong step reports an anomaly and plays the fail sound.
    /// </summary>
    public class PrgCostumeExtrapolator : ProgramsF, IProgramResearch
    {
        public FCostumeExtrapolatorPrefab graph;

        public CostumeStatus costumeStatus;

        public CharacterBase currentChara;

        /// <summary>
        /// Base duration, passed to time_Ends.Set, that extrapolation takes.
        /// </summary>
        public const int timeNeeded = 2;

        public TimeUnitDateManager time_Ends = new TimeUnitDateManager(RttpResponse.autoRemoveUnits);
        public PrgCostumeExtrapolator(params object[] args) : base(args)
        {
            hasSyncWindow = true;
        }

        MiniWindow syncWindow;
        public override MiniWindow GetSyncWindow() => syncWindow;

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);
            graph = fenetreGameObject.GetComponent<FCostumeExtrapolatorPrefab>();
            graph.asset3D = CostumeExtrapolator3D.Instance;

            // The timer is disabled at startup, so nothing finishes before a research is launched.
            time_Ends.DESACTIVER();
        }

        public void LaunchResearch()
        {
            SetCostumeStatus(CostumeStatus.extrapolating);
            PlayOneShot(BanqueSonore.instance.data.buildStartCompiling);
            graph.OnExtrapolationStarted(currentChara);
            SetupReadyTime(0);
        }
        public void SetupReadyTime(int _additionalDF)
        {
            // For example, _additionalDF 0 gives a duration of timeNeeded, which is 2.
            time_Ends.Set(timeNeeded + _additionalDF, AgendaTimeMarkerType.costumeExtrapolated);
            Debug.Log("SetupReadyTime - timeReady - costume " + currentChara +": " + time_Ends.GetDateTime().ToShortTimeString());
        }
        public void SetCostumeReady()
        {
            SetCostumeStatus(CostumeStatus.extrapolated);
            // Completion gives the fighter the LyokoS4 costume.
            LyokoGuerrier.GetByCharacter(currentChara).SetLyokoCostume(CostumeType.LyokoS4);
        }

        public override void Raz_FromRestart()
        {
            time_Ends?.DESACTIVER();
        }

        /// <summary>
        /// Returns true when a character is now selected. Choosing the character already loaded
        /// returns false and changes nothing. An unknown or null fighter clears the selection.
        /// </summary>
        public bool SetupCostume(LyokoGuerrier _lg)
        {
            if (_lg != null && _lg.character == currentChara)
                return false;
            else if (_lg != null)
            {
                if (!_lg.isKnownFromSC)
                {
                    PrintWord("incorrectValue", MSGcolor.yellow);
                    currentChara = CharacterBase.none;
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
        public override void OnCloseStarted(bool disrect = false)
        {
            graph.OnCloseStarted();
            // Closing the window discards all progress on the costume.
            currentChara = CharacterBase.none;
            SetCostumeStatus(CostumeStatus.none);
        }
        public override void OnCloseFinished()
        {
            graph.OnCloseFinished();
            base.OnCloseFinished();
        }

        public void SendInputFeed(CostumeFeedInfo feedInfoType, int cutValeurX0)
        {
            // Web data is accepted only right after generation, and it moves the costume to
            // readyForExtrapolation. Every other feed type needs setupLoaded or feedingData.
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
                    CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_generated, null);
                }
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
                    CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_feeding, null);
                    break;
            }
        }

        /// <summary>
        /// Sends every feed type using the selected fighter's true values, or 0 when no fighter is
        /// selected. Each call goes through the same step checks as a typed value.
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

        public void PrepareToGenerate()
        {
            if (costumeStatus == CostumeStatus.feedingData)
            {
                // On a mismatch, one anomaly line is printed for each wrong value, with [X]
                // replaced by the localized name of that value.
                if (graph.CheckFeedingValues(currentChara))
                {
                    SetCostumeStatus(CostumeStatus.generated);
                    PlayOneShot(BanqueSonore.instance.data.buildCodeSwap);
                    graph.OnGenerationStarted(currentChara);
                }
                else
                {
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    CostumeFeedValues trueValues = LyokoGuerrier.GetByCharacter(currentChara).costumeFeed;
                    string anomalyTypeAsStr = MSG.GetAnomaly(AnomalyString.costumeExtrapolatorFeeding.ToString());

                    if (graph.feedValues.bmiValue       != trueValues.bmiValue)
                        CompAnomalyText(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BodyMassIndex.ToString())), default, default);
                    if (graph.feedValues.bmdValue       != trueValues.bmdValue)
                        CompAnomalyText(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BoneMineralDensity.ToString())), default, default);
                    if (graph.feedValues.rhrValue       != trueValues.rhrValue)
                        CompAnomalyText(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.RestingHeartRate.ToString())), default, default);
                    if (graph.feedValues.whrValue       != trueValues.whrValue)
                        CompAnomalyText(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.WaistToHipRatio.ToString())), default, default);
                    if (graph.feedValues.bgpValueAsInt  != trueValues.bgpValueAsInt)
                        CompAnomalyText(anomalyTypeAsStr.Replace("[X]", MSG.GetWord(CostumeFeedInfo.BodyGrowthCurve.ToString())), default, default);
                }
            }
            else
            {
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_feeded, null);
            }
        }

        public override void OnCmd_Exe()
        {
            switch (costumeStatus)
            {
                // A command given during or after extrapolation is ignored without any message.
                case CostumeStatus.extrapolating:
                case CostumeStatus.extrapolated:
                    return;
                case CostumeStatus.readyForExtrapolation:
                    LaunchResearch();
                    break;
                default:
                    // The anomaly text names the step that is expected next, which is one step
                    // after the current status.
                    switch (costumeStatus)
                    {
                        case CostumeStatus.none:
                            CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_feeding, null);
                            break;
                        case CostumeStatus.setupLoaded:
                            CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_feeded, null);
                            break;
                        case CostumeStatus.feedingData:
                            CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_generated, null);
                            break;
                        case CostumeStatus.generated:
                            CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_none, null);
                            break;
                    }
                    PlayOneShot(BanqueSonore.instance.data.macro_simFail);
                    break;
            }
        }

        public override void AskSyncInfoFrom(SyncInfoOrigin origin)
        {
            // A sync is accepted only in the generated state, when no sync window is open, and
            // only from the web while a fan site page is showing.
            if (costumeStatus == CostumeStatus.readyForExtrapolation)
            {
                CompAnomaly(AnomalyString.syncExecutedWhileReadyToRun);
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
            }
            else if (costumeStatus != CostumeStatus.generated)
            {
                CompAnomalyQueryFast(AnomalyString.commandStepNotRespected_generated, null);
                PlayOneShot(BanqueSonore.instance.data.macro_simFail);
            }
            else if (GetSyncWindow() != null)
            {
                CompAnomaly(AnomalyString.syncExecutedWhileAlreadySyncing);
            }
            else
            {
                switch(origin)
                {
                    case SyncInfoOrigin.Web:
                        if (ProgramsF.GetAByClosestOS<PrgWebBrowser>().IsOpen())
                        {
                            if (ProgramsF.GetAByClosestOS<PrgWebBrowser>().graph.current.wpType == IFSCL.Programs.Web.WebPageType.fansite)
                            {
                                // The sync finishes in the callback of the mini window's
                                // animation, so the feed is applied later, not here.
                                syncWindow = MiniWindow.CreateInWindow(graph.transform, audioSourceFenetre, new Color32(55, 30, 65, 255), new Color32(83, 47, 90, 255), new Color32(235, 110, 155, 255), new MiniWindow.AnimCompletingDelegate(() =>
                                {
                                    Sync_InfoComplete(origin, RealMapItemType.fansiteData);
                                }), null);
                            }
                            else
                            {
                                CompAnomaly(AnomalyString.syncFailedNoFansite);
                            }
                        }
                        else
                        {
                            CompAnomaly(AnomalyString.syncFailedNoFansite);
                        }
                        break;
                }
            }
        }

        public override void Sync_InfoComplete(SyncInfoOrigin origin, params object[] args)
        {
            switch (origin)
            {
            
                case SyncInfoOrigin.Web:
                    Debug.Log("Sync_WebInfoComplete");
                    // Only fan site data is accepted. Its enum value is passed on as the feed
                    // value.
                    if (args[0] is RealMapItemType webData && webData == RealMapItemType.fansiteData)
                    {
                        SendInputFeed(CostumeFeedInfo.WebInfoType, (int)webData);
                        ProgramsF.GetAByClosestOS<PrgWebBrowser>().graph.autoCloseGauge.Display();
                    }
                    else
                        CompAnomaly(AnomalyString.scIncorrectOperation);
                    break;
            }
        }

        public void SetCostumeStatus(CostumeStatus a)
        {
            // Every change of status goes through here, so the window always shows the current
            // status.
            costumeStatus = a;
            graph.OnSetStatus(a);
        }

        //********** save

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // An older save with no data for this program keeps the current timer.
            if (data == null)
                return;

            time_Ends.LoadFrom_Savegame(data.timeExtrapolator);
        }
    }
    public static class PrgCostumeExtrapolatorCMD
    {
        static readonly string[] cmdNames =
        {
            "extrap",
            "costumee",
            "extrapolator",
            "vcostume"
        };
        /// <summary>
        /// Handles a typed command for the extrapolator. It returns true when the command was
        /// consumed, and false so that other handlers can try it.
        /// </summary>
        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1)
        {
            PrgCostumeExtrapolator progAction = ProgramsF.GetA_SC<PrgCostumeExtrapolator>();

            // The command exists only on these four operating systems.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.KadicPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.LaptopPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.DesktopPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.Tablet)
            {
                return false;
            }

            bool smartCmd_refusIfUIlock = !Application.isEditor && VarG.gameMode == GameMode.Custom;
            switch (progAction.OnCmd_Basic(cmdNames, cutDebut, cutValeur0, cmdValues.Length, smartCmd_refusIfUIlock, () =>  PopupManager.DisplayImpossible(TypePopup.indispoOutsideStoryTemp, "")))
            {
                case CmdState.False:
                    return false;
                case CmdState.True:
                    return true;
            }
            // A fighter name as the first argument selects that character. Unknown fighters, and
            // fighters locked by the story, are refused.
            if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
            {
                if (!LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                {
                    progAction.PrintWord("incorrectValue", MSGcolor.yellow);
                }
                else
                {
                    if (VarG.gameMode == GameMode.Story && LyokoGuerrier.GetByName(cutValeur0).storyLock_extrap)
                    {
                        BubbleThoughtManager.Call(BubbleT.costumeExtrapLockedByStory);
                        return true;
                    }

                    if (progAction.SetupCostume(LyokoGuerrier.GetByName(cutValeur0)))
                        progAction.PrintText("lwSet " + LyokoGuerrier.GetByName(cutValeur0).nomTraduit, MSGcolor.blue);
                }

                return true;
            }
            else
            {
                switch (cmdValues.Length)
                {
                    case 2:
                        switch (cutValeur0)
                        {
                            case "generate":
                                progAction.PrepareToGenerate();
                                return true;
                            case "exe":
                                progAction.OnCmd_Exe();
                                return true;
                        }
                        break;
                    case 3:
                        if (cutValeur1_isINT)
                        {
                            // Localized command words are checked first. The hard-coded English
                            // and French aliases below are the fallback.
                            if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.BodyMassIndex.ToString() + "CMD"))
                            {
                                progAction.SendInputFeed(CostumeFeedInfo.BodyMassIndex, cutValeurX1);
                                return true;
                            }
                            else if(cutValeur0 == MSG.GetWord(CostumeFeedInfo.RestingHeartRate.ToString() + "CMD"))
                            {
                                progAction.SendInputFeed(CostumeFeedInfo.RestingHeartRate, cutValeurX1);
                                return true;
                            }
                            else if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.BoneMineralDensity.ToString() + "CMD"))
                            {
                                progAction.SendInputFeed(CostumeFeedInfo.BoneMineralDensity, cutValeurX1);
                                return true;
                            }
                            else if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.WaistToHipRatio.ToString() + "CMD"))
                            {
                                progAction.SendInputFeed(CostumeFeedInfo.WaistToHipRatio, cutValeurX1);
                                return true;
                            }
                            else if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.BodyGrowthCurve.ToString() + "CMD"))
                            {
                                // The growth curve takes a name, not a number, so a numeric value
                                // is refused here.
                                progAction.PrintSentence("expectedValueCurveNotNumber", MSGcolor.yellow);
                                return true;
                            }

                            switch (cutValeur0)
                            {
                                case "imc":
                                case "bmi":
                                case "bodymassindex":
                                case "indicemassecorporelle":
                                    progAction.SendInputFeed(CostumeFeedInfo.BodyMassIndex, cutValeurX1);
                                    return true;
                                case "rhr":
                                case "restingheartrate":
                                case "fcr":
                                case "frequencecardiaquerepos":
                                    progAction.SendInputFeed(CostumeFeedInfo.RestingHeartRate, cutValeurX1);
                                    return true;
                                case "whr":
                                case "waisttohipratio":
                                case "rth":
                                case "ratiotaillehanche":
                                    progAction.SendInputFeed(CostumeFeedInfo.WaistToHipRatio, cutValeurX1);
                                    return true;
                                case "bmd":
                                case "bonemineraldensity":
                                case "dmo": 
                                case "densitémineraleosseuse":
                                case "densitéminéraleosseuse": 
                                case "densiteminéraleosseuse":
                                case "densitemineraleosseuse":
                                    progAction.SendInputFeed(CostumeFeedInfo.BoneMineralDensity, cutValeurX1);
                                    return true;
                                case "bgp":
                                case "bodygrowthcurve":
                                case "ccc":
                                case "courbecroissancecorporelle":
                                    progAction.PrintSentence("expectedValueCurveNotNumber", MSGcolor.yellow);
                                    return true;
                            }
                        }
                        else 
                        {
                            if (cutValeur0 == "syncfrom" && cutValeur1 == "web")
                            {
                                progAction.AskSyncInfoFrom(SyncInfoOrigin.Web);
                                return true;
                            }
                            else if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.BodyGrowthCurve.ToString() + "CMD"))
                            {
                                SetCurve();
                                return true;
                            }
                            switch (cutValeur0)
                            {
                                case "bgp":
                                case "bodygrowthcurve":
                                case "ccc":
                                case "courbecroissancecorporelle":
                                    SetCurve();
                                    return true;
                            }

                            void SetCurve()
                            {
                                // Curve ID 0 means that the name was not recognised.
                                if (CostumeFeedValues.GetBodyCurveID_FromName(cutValeur1) != 0)
                                    progAction.SendInputFeed(CostumeFeedInfo.BodyGrowthCurve, CostumeFeedValues.GetBodyCurveID_FromName(cutValeur1));
                                else
                                    progAction.PrintSentence("curveNameNotRecognized", MSGcolor.yellow);
                            }
                        }
                        break;
                }
            }
            return false;
        }
    }
}
