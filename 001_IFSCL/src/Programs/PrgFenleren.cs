/*
 * Runs an on-screen countdown in seconds and hundredths that fires FenlerenCore.Call with the
 * current color when it reaches zero, and pauses it while any blocking game condition holds.
 * UpdateTimersFast drives it each tick: it first derives the display color from the rttpRvColor
 * story constant, then, when countdown.IncrementReach fires, drains the time, records the freeze
 * flag and refreshes the text. The open and close overrides stop, start and mute things around the
 * window's animation, while GestionRetour, ExecutionOrange and ExecutionBlue reset the time and
 * restart the countdown. CheckCMD turns the "fenleren" and "rttp" console commands into console
 * setup, cancellation, an immediate trigger or execution. These paths share graph's secondes and
 * milisecondes, countdown, currentColor, etape and VarG.otherData.isRttpFreezed.
 */
using DG.Tweening;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace IFSCL.Programs
{
    public class PrgFenleren : ProgramsF
    {
        /// <summary>
        /// Window component fetched in Initialisation; it holds the time values, texts, animator
        /// and loop audio, so it must be set before any other method here runs.
        /// </summary>
        public FFenlerenPrefab graph;
        /// <summary>
        /// Its IncrementReach result gates every decrement step in UpdateTimersFast; stopping it
        /// freezes both the time and the display.
        /// </summary>
        public MainTimer countdown = new MainTimer(0);
        /// <summary>
        /// Latches once the seconds drop below 10 so the fade-in and crossfade start only once per
        /// run; OnOpenStarted clears it.
        /// </summary>
        private bool isGettingWhite = false;
        /// <summary>
        /// Inclusive bounds checked by HasMinimumSec.
        /// </summary>
        public const int fenlerenMinSec = 5;
        public const int fenlerenMaxSec = 99;
        /// <summary>
        /// Index into GlitchYear's three-date cycle, kept between 0 and 2.
        /// </summary>
        private int glitchYear;

        public RvColorType currentColor = RvColorType.green;

        public PrgFenleren(params object[] args) : base(args)
        {
        }

        //CHANGEMENT COULEUR
        public bool SetToColor(RvColorType _color, bool forceReset, bool direct)
        {
            // Returns false when nothing changed and no reset is forced; UpdateTimersFast prints
            // its reason message only on a true result, so each message appears once per change
            // instead of every tick.
            if (forceReset == false && currentColor == _color) return false;

            currentColor = _color;
            graph.SetColor(_color, direct);
            return true;
        }

        public override void OnOpenStarted()
        {
            graph.InitDate(currentColor); 
            isGettingWhite = false;
            // Restarts the first animation at normalized time 0 so every opening plays it from the
            // beginning.
            graph.MainAnm.Play("FenlerenGoesWhite_01", -1, 0f);
        }
        
        public override void OnOpenCall()
        {
            // The countdown is held and the loop muted during the opening animation;
            // OnOpenFinished restarts the countdown.
            countdown.Stop();
            graph.fenlerenBoucle.volume = 0.5f;
            graph.fenlerenBoucle.mute = true;
        }

        public override void OnOpenFinished()
        {
            countdown.Start();
            // The loop is unmuted only when the cooldown works, no tower of that camp is active,
            // no sector is changing and the window is visible, which is a subset of the green-mode
            // checks.
            if (SupercTemperature.instance.GetWorkingCooldown() && Tour.IsThereActiveAnywhere(Camp.XANA) == false && VarG.scLyoko.IsThereSectorChangingStatus(false) == false && IsVisible()) graph.fenlerenBoucle.mute = false;

            base.OnOpenFinished();
        }

        public override void OnCloseFinished()
        {
            countdown.Stop();
            // Clearing etape makes the next bare command start a fresh setup instead of cancelling
            // one.
            etape = 0;
            base.OnCloseFinished();
        }

        public override void Initialisation(FContentPrefab fenetreGameObject)
        {
            base.Initialisation(fenetreGameObject);

            energyProfile = new EnergieNeeder(DepensesEnergetiques.fenleren, 0, MSG.GetWindowTitleName("fenleren"));
            graph = fenetreGameObject.GetComponent<FFenlerenPrefab>();

            graph.fenlerenBoucle.mute = true;
            graph.fenlerenBoucle.volume = 0.5f;
            SetToColor(RvColorType.green, true, true);

            // The core starts as not needed and its reuse timer disabled, the same timer
            // Raz_FromRestart disables.
            FenlerenCore.instance.isNeeded = false; 
            FenlerenCore.instance.time_TillReuse.DESACTIVER();
        }

        public override void Raz_FromRestart()
        {
            FenlerenCore.instance.time_TillReuse.DESACTIVER();
            SetToColor(RvColorType.green, true, true);
        }

        public override void Load_Param_FromSavegame(ProgramsFData data)
        {
            // Null save data leaves the current countdown and time untouched.
            if (data == null) return;

            countdown.LoadFrom_Savegame(data.fenlerenCountdown);
            graph.secondes = data.fenlerenSeconds;
            graph.milisecondes = data.fenlerenMSeconds;
        }

        public override void UpdateTimersFast()
        {
            // With value 3 the color is blue once blue is unlocked; otherwise it turns grey with
            // the protection message.
            if (IsOpen(false) && StoryConstantREF.GetByEnum(StoryConstantType.rttpRvColor).runtimeValue == 3)
            {
                if (!VarG.otherData.blueRttp_MasterUnlocked)
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("functionProtectedByMC", true);
                }
                else
                {
                    SetToColor(RvColorType.blue, false, true);
                }
            }

            // With value 2 the conditions are checked in priority order and the first match turns
            // the color grey with its own message; only when none holds does it return to green.
            if (IsOpen(false) && StoryConstantREF.GetByEnum(StoryConstantType.rttpRvColor).runtimeValue == 2)
            {
                if (LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom))
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("coreContainsMonsters", true);
                }
                else if (LyokoGuideUtilities.IsThereXanaWarriorInTower(LyokoOrder.destroySector))
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("xanaLwInteractingWithTower", true);
                }
                else if (LyokoGuideUtilities.IsThereEnemies_InGarageWithSkid())
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("garageContainsMonsters", true);
                }
                else if (VarG.wanabeTransfListe.Count > 0 || VarG.transfertliste.Count > 0 || VarG.scanliste.Count > 0 || VarG.devirtliste.Count > 0)
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("transitionActionInProgress", true);
                }
                else if (VarG.scLyoko.IsThereSectorChangingStatus(false))
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("sectorIsMutating", true);
                }
                else if (GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack())
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("towerBeingActivatedByXana", true);
                }
                else if (Tour.IsActiveTowerTakenByXana(Camp.JEREMIE))
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("towerBeingTakenByXana", true);
                }
                else if (Tour.IsThereActiveAnywhere(Camp.XANA))
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("towerActivatedByXana", true);
                }
                else if (!SupercTemperature.instance.GetWorkingCooldown())
                {
                    if (SetToColor(RvColorType.grey, false, true)) CompositeSentence("cooldownDisabled", true);
                }
                else
                {
                    SetToColor(RvColorType.green, false, true);
                }
            }

            // stopByDebug holds the time even while the countdown is running.
            if (countdown.IncrementReach() && !graph.stopByDebug)
            {
                // Borrow step: at 0 hundredths with seconds left, hundredths reset to 99 and
                // seconds drop by one, e.g. 12 s 0 becomes 11 s 99; at 0 s 0 the trigger fires
                // instead.
                if (graph.milisecondes == 0)
                {
                    if (graph.secondes == 0)
                    {
                        OnSecondsComplete_OrNowCmd();
                    }
                    else
                    {
                        graph.milisecondes = 99;
                        graph.secondes = Mathf.Clamp(graph.secondes - 1, 0, 999);
                    }
                }
                else if ((StoryConstantREF.GetByEnum(StoryConstantType.rttpRvColor).runtimeValue == 3 && VarG.otherData.blueRttp_MasterUnlocked)
                         || (StoryConstantREF.GetByEnum(StoryConstantType.rttpRvColor).runtimeValue == 2
                             && !LyokoGuideUtilities.IsThereEnemies_InCarthagePos(CarthagePos.coreRoom)
                             && !LyokoGuideUtilities.IsThereXanaWarriorInTower(LyokoOrder.destroySector)
                             && !LyokoGuideUtilities.IsThereEnemies_InGarageWithSkid()
                             && VarG.wanabeTransfListe.Count == 0 && VarG.transfertliste.Count == 0 && VarG.scanliste.Count == 0 && VarG.devirtliste.Count == 0
                             && !VarG.scLyoko.IsThereSectorChangingStatus(false)
                             && !GetAByOS<PrgXanaCode>(OSTarget.SC).IsAnticipatingAttack()
                             && !Tour.IsActiveTowerTakenByXana(Camp.JEREMIE)
                             && !Tour.IsThereActiveAnywhere(Camp.XANA)
                             && SupercTemperature.instance.GetWorkingCooldown()))
                {
                    // This condition repeats the color checks above, so time drains only when the
                    // mode would show blue or green; otherwise isRttpFreezed is set and the loop
                    // muted, and CanAttack and the "now" command read that flag.
                    VarG.otherData.isRttpFreezed = false;
                    // Removes deltaTime times 100 hundredths, so a 0.02 s frame removes 2; the
                    // clamp at 0 makes a later tick take the borrow or trigger branch.
                    graph.milisecondes = Mathf.Clamp(graph.milisecondes - Time.deltaTime * 100, 0, 999);
                    if (IsVisible()) graph.fenlerenBoucle.mute = false;
                }
                else
                {
                    VarG.otherData.isRttpFreezed = true;
                    graph.fenlerenBoucle.mute = true;
                }

                // Under 10 seconds the loop fades to full volume over 3 s and layer 1 crossfades
                // to the second animation, once per run.
                if (graph.secondes < 10 && !isGettingWhite)
                {
                    isGettingWhite = true;
                    graph.fenlerenBoucle.DOFade(1f, 3f);
                    graph.MainAnm.CrossFade("FenlerenGoesWhite_02", 0.5f, 1);
                }

                // Floored and zero-padded, so 7.63 hundredths shows "07"; seconds above 99 show
                // three digits.
                graph.decomptesec.text = string.Format("{0:00}", Mathf.FloorToInt(graph.secondes));
                graph.decomptemsec.text = string.Format("{0:00}", Mathf.FloorToInt(graph.milisecondes));
            }
        }

        public void OnSecondsComplete_OrNowCmd()
        {
            // Stops the countdown after calling the core, so later ticks do not trigger again;
            // SetUpdate(true) lets the 0.5 s fade run independent of Time.timeScale.
            FenlerenCore.instance.Call(currentColor);
            countdown.Stop();
            graph.fenlerenBoucle.DOFade(0f, 0.5f).SetUpdate(true);
        }
        
        //
        public bool CanAttack(bool withMSG = false, bool noAttack = true)
        {
            // Refuses when white is already on, or when the window is open, unfrozen and under 10
            // seconds; withMSG prints the reason.
            if (FenlerenCore.IsWhiteOn() || (graph.secondes < 10 && IsOpen(false) && VarG.otherData.isRttpFreezed == false))
            {
                if (withMSG) AffMultiple(
                    VarG.twoPointsIndispo + MSG.GetSentence("rttpTooClose"), MSGcolor.grey);
                return false;
            }

            // A second refusal applies while the PrgXanaTerrestre window is open, unless noAttack
            // is false.
            if (GetAByOS<PrgXanaTerrestre>(OSTarget.SC).IsOpen(false) && noAttack)
            {
                if (withMSG)
                    AffMultiple(
                        VarG.twoPointsIndispo + MSG.GetSentence("lastAttackNotResolved"), MSGcolor.grey);
                return false;
            }
            return true;
        }

        public void UnlockBlue()
        {
            VarG.otherData.blueRttp_MasterUnlocked = true;
        }

        //
        public void GestionRetour(bool desactiver, float newSec)
        {
            // The time is always reset to newSec with 0 hundredths; the restart also needs
            // desactiver false and AskForEnergyAndSEND(true) to succeed, and the countdown only
            // restarts if the window is open.
            graph.milisecondes = 0; graph.secondes = newSec;
            if (desactiver == false && AskForEnergyAndSEND(true))
            {
                graph.InitDate(currentColor); if (IsOpen(false)) countdown.Start();
            }
        }

        public void ExecutionOrange()
        {
            // Forces orange with an animated change (direct false), then initialises the procedure
            // and restarts at 60 seconds.
            SetToColor(RvColorType.orange, true, false); Execution(true, false);
            GestionnaireProcedures.fenleren.Initialiser(osTarget); GestionRetour(false, 60);
        }

        public void ExecutionBlue()
        {
            // Sets the unlock flag and stores blue in the story constant that UpdateTimersFast
            // reads, so later color checks keep blue.
            UnlockBlue();
            Execution(true, false);
            SetMode(RvColorType.blue);
            SetToColor(RvColorType.blue, true, false);
            GestionnaireProcedures.fenleren.Initialiser(osTarget); GestionRetour(false, 60);
        }
        
        //
        public void ResolveYear()
        {
            // Glitches the screen and sets one fixed date, unlike GlitchYear which cycles.
            DoGlitchFenlerenScreen(); graph.SetupDate(9, 10, 2003);
        }
        public void GlitchYear()
        {
            DoGlitchFenlerenScreen();
            switch (glitchYear)
            {
                case 0:
                    graph.SetupDate(9, 10, 2004);
                    break;
                case 1:
                    graph.SetupDate(9, 10, 2002);
                    break;
                case 2:
                    graph.SetupDate(9, 10, 2000);
                    break;
            }

            // Wraps so successive calls cycle through cases 0, 1, 2, 0.
            glitchYear += 1;
            if (glitchYear == 3) glitchYear = 0;
        }

        //
        public static void DoGlitchFenlerenScreen()
        {
            // The glitch is skipped while the shutdown animation plays, so the two do not overlap.
            if (!ScCamAnimator.Instance.playShutdownAnim) ScCamAnimator.Instance.AnimCamGlitchFenleren();
        }
        public static void DoGlitchShutdownScreen()
        {
            if (!ScCamAnimator.Instance.playShutdownAnim)
            {
                PrgAnomaly.ExecutionSentence("stopFenlerenError", true, OSTarget.SC);
                ScCamAnimator.Instance.AnimCamGlitchShutdown();
            }
        }
        
        //
        public bool HasMinimumSec()
        {
            // Inclusive range: 5 and 99 pass, 4.5 and 99.5 fail.
            return graph.secondes >= fenlerenMinSec && graph.secondes <= fenlerenMaxSec;
        }
        public static bool IsRunning()
        {
            // allPrgLoaded is checked first so the lookup is not made before programs are loaded.
            return allPrgLoaded && GetA_SC<PrgFenleren>() != null && GetA_SC<PrgFenleren>().countdown.IsRunning();
        }
        public static void SetMode(RvColorType _colorType)
        {
            StoryConstantREF.GetByEnum(StoryConstantType.rttpRvColor).Set((int)_colorType, true);
        }

        public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, bool cutValeur0_isINT)
        {
            // Commands typed on any other OS return false so other handlers can try them.
            if (Pupitre.GetCurrentlyUsedOS() == OSTarget.SC)
            {
                if (cutDebut == "fenleren" || cutDebut == "rttp")
                {
                    // Only "fenleren" or "rttp" with at most one argument is handled here. Longer
                    // forms fall through and return false.
                    if (cmdValues.Length <= 2)
                    {
                        // In story mode with the program locked, a thought bubble is shown and the
                        // command counts as handled.
                        if (VarG.gameMode == GameMode.Story &&
                            StoryConstantList.GetREF(StoryConstantType.prgRttpLocked).IsOn())
                        {
                            BubbleThoughtManager.Call(BubbleT.iCannotUseThatNow, "", "");
                            return true;
                        }

                        var fenleren = GetA_SC<PrgFenleren>();

                        // OnCmd_MinMax gets the first chance; a true result ends handling.
                        if (fenleren.OnCmd_MinMax(cutValeur0, cmdValues.Length)) return true;
                        if (cmdValues.Length == 1)
                        {
                            // A bare command either opens a setup step or, if fenleren setup is
                            // already in progress in the console, cancels it and resets etape.
                            if (fenleren.etape == 0 || GetAByOS<PrgConsoleCode>(fenleren.osTarget).configConsole != ConfigConsoleType.fenleren)
                            {
                                // Setup opens only when the console is closed; if the window is
                                // already open, only a warning is shown.
                                if (GetAByOS<PrgConsoleCode>(fenleren.osTarget).etat == OpenCloseStatus.Closed)
                                {
                                    if (fenleren.IsOpen(false))
                                    {
                                        MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetSentence("fenlerenRunningWarning"), fenleren.osTarget,
                                            MSGcolor.grey);
                                    }
                                    else
                                    {
                                        // The default of 60 seconds is set before the console is
                                        // configured for fenleren.
                                        fenleren.graph.secondes = 60; 
                                        GetAByOS<PrgConsoleCode>(fenleren.osTarget).Configurer(ConfigConsoleType.fenleren, null);
                                    }
                                }
                                else
                                {
                                    // With the console already open, the already-initialised
                                    // message is shown instead.
                                    GestionnaireProcedures.fenleren.Msg_deja_init();
                                }
                            }
                            else
                            {
                                // The cancel path closes the console, clears etape and stops the
                                // procedure.
                                GetAByOS<PrgConsoleCode>(fenleren.osTarget).CloseWin(false);
                                fenleren.etape = 0;
                                GestionnaireProcedures.fenleren.Stopper(true);
                            }

                            return true;
                        }

                        if (cmdValues.Length == 2)
                        {
                            if (cutValeur0_isINT)
                            {
                                // A numeric argument only brings up the old-commands popup.
                                PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo, "", null, null);
                            }
                            else
                            {
                                if (cutValeur0 == "now")
                                {
                                    // "now" triggers only if the window is open, unfrozen and the
                                    // countdown running; when frozen it does nothing but still
                                    // counts as handled.
                                    if (GetAByOS<PrgFenleren>(Pupitre.GetCurrentlyUsedOS()).IsOpen(true))
                                    {
                                        if (VarG.otherData.isRttpFreezed == false && IsRunning())
                                            GetAByOS<PrgFenleren>(Pupitre.GetCurrentlyUsedOS()).OnSecondsComplete_OrNowCmd();
                                    }
                                    else
                                    {
                                        GestionnaireProcedures.fenleren.Msg_pas_init();
                                    }

                                    return true;
                                }
                                if (cutValeur0 == "exe")
                                {
                                    GetAByOS<PrgConsoleCode>(Pupitre.GetCurrentlyUsedOS()).OnCmd_Exe();
                                    return true;
                                }

                                // Any other word argument shows an incorrect-value message and is
                                // still consumed.
                                MSG.Aff("incorrectValue", fenleren.osTarget, MSGcolor.grey);
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached for other OSes, other command words, or more than one argument.
            return false;
        }
    }
}
