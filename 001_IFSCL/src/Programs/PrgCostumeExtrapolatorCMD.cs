// PrgCostumeExtrapolatorCMD, moved here unchanged from CostumeExtrapolator.cs: a command handler that no dispatcher calls; out of the build (see the props line).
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
    /// Static command handler with no state of its own. It works through the program instance that
    /// it fetches on each call.
    /// </summary>
    public static class PrgCostumeExtrapolatorCMD
    {
        /// <summary>
        /// Names this handler answers to, handed to OnCmd_Basic together with cutDebut.
        /// </summary>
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
            // The program instance is fetched before the OS check, and every branch below sends
            // its output and its actions through it.
            PrgCostumeExtrapolator progAction = ProgramsF.GetA_SC<PrgCostumeExtrapolator>();

            // The command exists only on these four operating systems.
            if (Pupitre.GetCurrentlyUsedOS() != OSTarget.KadicPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.LaptopPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.DesktopPC &&
                Pupitre.GetCurrentlyUsedOS() != OSTarget.Tablet)
            {
                return false;
            }

            // The refusal flag is true only outside the editor in Custom mode. It goes to
            // OnCmd_Basic along with a lambda that shows the indispoOutsideStoryTemp popup.
            bool smartCmd_refusIfUIlock = !Application.isEditor && VarG.gameMode == GameMode.Custom;
            // OnCmd_Basic settles the command when it answers False (not this handler's) or True
            // (handled). Any other CmdState falls through to the argument parsing below.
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
                // A fighter whose isKnownFromSC is false gets incorrectValue, but the method still
                // returns true, so no other handler receives the command.
                if (!LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
                {
                    progAction.PrintWord("incorrectValue", MSGcolor.yellow);
                }
                else
                {
                    // In Story mode a story-locked fighter gets a thought bubble instead of the
                    // costume setup, and SetupCostume is never called.
                    if (VarG.gameMode == GameMode.Story && LyokoGuerrier.GetByName(cutValeur0).storyLock_extrap)
                    {
                        BubbleThoughtManager.Call(BubbleT.costumeExtrapLockedByStory);
                        return true;
                    }

                    // The confirmation text prints only when SetupCostume returns true.
                    if (progAction.SetupCostume(LyokoGuerrier.GetByName(cutValeur0)))
                        progAction.PrintText("lwSet " + LyokoGuerrier.GetByName(cutValeur0).nomTraduit, MSGcolor.blue);
                }

                return true;
            }
            else
            {
                // The length counts the command word too, so 2 means one argument and 3 means two.
                // For example, "extrap generate" has length 2 and runs PrepareToGenerate.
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
                        // An unmatched single argument leaves the switch and ends with false.
                        break;
                    case 3:
                        // cutValeur1_isINT chooses between numeric feeds, which send cutValeurX1,
                        // and text forms, which read cutValeur1. Each localized word below costs
                        // one MSG.GetWord lookup per call, tried in turn until one matches.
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

                            // For example, cutValeur0 "bmi" with cutValeurX1 22 matches this
                            // switch and sends 22 as the BodyMassIndex feed.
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
                                // The match is exact, so each accented and unaccented spelling
                                // needs its own case.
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
                            // This exact pair is the only text form apart from the growth curve.
                            // For example, "syncfrom web" asks for data from SyncInfoOrigin.Web.
                            if (cutValeur0 == "syncfrom" && cutValeur1 == "web")
                            {
                                progAction.AskSyncInfoFrom(SyncInfoOrigin.Web);
                                return true;
                            }
                            else if (cutValeur0 == MSG.GetWord(CostumeFeedInfo.BodyGrowthCurve.ToString() + "CMD"))
                            {
                                // SetCurve is the local function below, reached both from the
                                // localized word and from the fixed aliases.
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

                            // Captures cutValeur1 and progAction from the enclosing method, and
                            // looks the curve name up twice: once for the test and once for the
                            // value sent.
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
            // Any length other than 2 or 3, and any unmatched argument, reaches this false.
            return false;
        }
    }
}
