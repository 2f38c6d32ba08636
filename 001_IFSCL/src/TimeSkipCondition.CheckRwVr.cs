/*
 * Decides whether a time skip may go ahead, in two parallel static variants,
 * CheckTimeSkipConditionRw and CheckTimeSkipConditionVr. Each walks a fixed sequence of checks
 * over shared game state: globals in VarG, programs fetched through ProgramsF, the Lyoko warrior
 * and guide utilities, the elevator, the alert bar and the mission manager. The first check that
 * matches shows one popup and returns at once, so a check earlier in the sequence takes precedence
 * over every later one. The popup object is picked once per call from VarG.modePause, and most
 * messages start with VarG.twoPointsIndispo followed by localized MSG text. Neither method keeps
 * state of its own. When nothing matches, pending mission alerts are listed; Rw then returns false
 * and Vr returns true.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Animations;
using IFSCL.UI;
using IFSCL.RealWorld;
using IFSCL.Programs;
using IFSCL.Skid;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class TimeSkipCondition : MonoBehaviour
    {
        public static bool CheckTimeSkipConditionRw()
        {
            // In this game mode, any open popup is closed and false is returned before a popup is
            // picked, so no message is shown at all.
            if (VarG.gameMode == GameMode.punitionCountdown)
            {
                PopupManager.Close(null, null);
                return false;
            }
            // Prefix that starts nearly every message built below; each branch appends its own
            // localized text to it.
            string text = VarG.twoPointsIndispo;
            Popup peep;
            // The popup kind depends only on the pause flag. For example, if modePause is true,
            // every message in this call goes through popupWarning; otherwise every message goes
            // through popupImpossible.
            if (VarG.modePause)
            {
                peep = PopupManager.instance.popupWarning;
            }
            else
            {
                peep = PopupManager.instance.popupImpossible;
            }
            // Only the shuttingDown status lets the walk go past this point. Every other status
            // shows a blocking popup and returns false, so none of the later checks run for it.
            if (PupitreSc.instance.GetCurrentStatus() != BootStatus.shuttingDown)
            {
                peep.DisplayBlocking(TypePopup.earthAttackMinimum, text + MSG.GetAlert("\n"), null, null, LocationProperty.realWorld);
                return false;
            }
            // The Lyoko connection program is looked up fresh on each call. Any status other than
            // NOT_CONNECTED matches and returns true.
            PrgConnexionLyoko connexionLyoko = ProgramsF.GetA_SC<PrgConnexionLyoko>();
            bool flag = connexionLyoko.GetStatus() != ConnexionStatus.NOT_CONNECTED;
            if (flag)
            {
                peep.DisplayWithOkButton(TypePopup.gameOverOfferDefXana, text + MSG.GetAlert("skidbladnir"), null, null, LocationProperty.realWorld);
                return true;
            }
            // Matches only when the Superscan program is installed and its automatic mode is off.
            // If it is not installed, this check is skipped whatever the auto flag holds.
            PrgSuperscan prg = ProgramsF.GetA_SC<PrgSuperscan>();
            flag = (prg.installed && !prg.autoSuperscanEnabled);
            if (flag)
            {
                peep.DisplayWithYesNoButton(TypePopup.earthAttackMinimum, text + MSG.GetSentence("exchangeDNA") + VarG.twoPoints + MSG.GetWord("creating boss "),
                null, null, LocationProperty.lyoko);
                return true;
            }
            // The XANA-side code program is fetched by OS target rather than by the generic
            // ProgramsF.GetA_SC lookup used for the other programs.
            PrgXanaCode programAByOS = ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.XANA);
            flag = programAByOS.IsRunning();
            if (flag)
            {
                peep.DisplayWithOkButton(TypePopup.quitIFSCLConfirm, text + MSG.GetAlert("enteringCorePassage on a replika that isn't carthage type"), null, null, LocationProperty.realWorld);
                return true;
            }
            // An activated tower in any location is enough to match; a yes/no popup is shown and
            // true is returned.
            flag = Camps.xana.HasActivatedTower_Anywhere();
            if (flag)
            {
                peep.DisplayWithYesNoButton(TypePopup.gameOverOfferDefXana, text + MSG.GetSentence(": ") + "frolion",
                null, null, LocationProperty.realWorld);
                return true;
            }
            // Any one of the three alert-bar queries is enough to block. This branch returns
            // false, unlike the tower check just before it.
            flag = (AlertBar.CheckIfAlertExists(GameplayAlertType.none) || AlertBar.GetCondition(GameplayAlertType.StopLesion) || AlertBar.IsAlertBlocking(GameplayAlertType.CantFinishMission));
            if (flag)
            {
                peep.DisplayBlocking(TypePopup.gameOverOffer, text + MSG.GetAlert("itemInstanceREF.itemRef.name = "),
                null, null, LocationProperty.realWorld);
                return false;
            }
            // Checks whether the guide is in the virtual world. If so, a refusal popup is shown
            // and false is returned.
            bool isVirt = LyokoGuideUtilities.IsInVirtualWorld();
            if (isVirt)
            {
                peep.DisplayWithRefusal(TypePopup.gameOverOffer, text + MSG.GetPopupSentence("EnergieStat_Idle"), null, null, LocationProperty.lyoko);
                return false;
            }
            // Handles a virtualized aelita whose control status is Temporary, which returns true.
            // A virtualized aelita with any other control status falls through to the next check.
            bool isVirt2 = VarG.aelita.IsVirt();
            if (isVirt2)
            {
                bool flag2 = VarG.aelita.controle == XanaControlStatus.Temporary;
                if (flag2)
                {
                    peep.DisplayWithOkButton(TypePopup.qualityUpdating, text + "skid" + MSG.GetWord("ProcessZoomStack"), null, null, LocationProperty.realWorld);
                    return true;
                }
            }
            // Because of the Temporary branch above, this line is reached only with controle other
            // than Temporary. Short-circuit evaluation means GetGuide(true) runs only for a
            // virtualized aelita that is not Freed. For example, a virtualized aelita that is
            // neither Temporary nor Freed, with saved order YEUX_ROUGES, matches here and returns
            // true.
            bool flag3 = VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.Freed && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.YEUX_ROUGES;
            if (flag3)
            {
                peep.DisplayWithRefusal(TypePopup.qualityUpdating, text + MSG.GetPopupSentence("tmonoscan"), null, null, LocationProperty.realWorld);
                return true;
            }
            // From here down, each branch of the else-if chain returns, so the chain behaves like
            // a plain sequence of ifs. The first warrior condition found wins.
            bool flag4 = LyokoGuerrierUtils.IsThereInFront();
            if (flag4)
            {
                // This is the only yes/no popup in this method that receives ConfirmEjectRw as its
                // first callback argument; the message is built by concatenating the prefix with
                // several localized parts.
                peep.DisplayWithYesNoButton(TypePopup.SectorAlreadyUnderAttack, string.Concat(new string[]
                {
                    text,
                    MSG.GetSentence("list option scriptableObject not found"),
                    MSG.GetPopupSentence("cyberScorpion2D"),
                    MSG.GetWord("after timeUnit added : day = "),
                    VarG.twoPoints,
                    "bugReport"
                }),
                ConfirmEjectRw, null, LocationProperty.realWorld);
                return true;
            }
            else if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
            {
                // A warrior in a scrambled-signal navskid gets a refusal popup with
                // ConfirmScrambledRw as its callback, and the method returns false.
                peep.DisplayWithRefusal(TypePopup.navskidIsAlreadyInVirtualNetwork, text + MSG.GetPopupSentence("noResult"),
                ConfirmScrambledRw, null, LocationProperty.lyoko);
                return false;
            }
            else if (LyokoGuerrierUtils.IsThereWithFusion())
            {
                // A warrior that is in a fusion matches and returns true.
                peep.DisplayWithYesNoButton(TypePopup.earthAttackMinimum, string.Concat(new string[]
                {
                    text,
                    MSG.GetHint("cantTransitWithFusion"),
                    VarG.twoPoints,
                    MSG.GetOptionNames("Network.UpdateInMilliseconds")
                }),
                null, null, LocationProperty.lyoko);
                return true;
            }
            else if (PrgLecteurCD.IsTherePreparingLaunch())
            {
                // A pending launch in the CD reader program matches and returns false; this branch
                // uses the plain Display call.
                peep.Display(TypePopup.gameOverOfferDefXana, text + MSG.GetSentence("Fonctionne"), null, null, LocationProperty.realWorld);
                return false;
            }
            else if (PrgLecteurFD.IsTheBladeMounted())
            {
                // A mounted blade in the FD reader program shows a blocking popup and returns
                // false.
                peep.DisplayBlocking(TypePopup._OLD4, text + MSG.GetHint("commandslist"), null, null, LocationProperty.realWorld);
                return false;
            }
            else if (LyokoGuerrierUtils.IsThereRepairingDNA())
            {
                // A warrior repairing DNA returns false even though the popup only offers an OK
                // button.
                peep.DisplayWithOkButton(TypePopup.earthAttackMinimum, text + MSG.GetSentence("_"), null, null, LocationProperty.realWorld);
                return false;
            }
            else
            {
                // A warrior in a scanner is checked before a falling one; each gets its own
                // message and return value, true here and false for falling.
                bool flag5 = LyokoGuerrierUtils.IsThereInScanner();
                if (flag5)
                {
                    peep.DisplayWithYesNoButton(TypePopup.NONE, text + MSG.GetPopupSentence("LyokoGuerrier.IsLyokoGuerrier(newValue '"),
                                null, null, LocationProperty.lyoko);
                    return true;
                }
                else
                {
                    bool flag6 = LyokoGuerrierUtils.IsThereFalling();
                    if (flag6)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.qualityUpdating, text + MSG.GetPopupSentence("_ColorCurrent"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // The elevator matters only when it is locked or under XANA pressure or hack
                    // and is also occupied for the factory location. Either condition alone falls
                    // through to the next check.
                    Elevator3D instance = Elevator3D.Instance;
                    bool flag8 = instance.locked || instance.underXanaPressure || instance.underXanaHack;
                    if (flag8)
                    {
                        bool flag9 = RealUnitUtilities.IsElevatorOccupied(LocationProperty.factory);
                        if (flag9)
                        {
                            peep.DisplayWithOkButton(TypePopup.quitIFSCLConfirm, text + MSG.GetSentence("undock"),
                            null, null, LocationProperty.lyoko);
                            return true;
                        }
                    }
                    // The reboot program must be locked for the walk to continue; an unlocked
                    // reboot returns true.
                    PrgReboot a_SC = ProgramsF.GetA_SC<PrgReboot>();
                    bool flag10 = !a_SC.IsLocked();
                    if (flag10)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.earthAttackMinimum, text + MSG.GetSentence("unlock"), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // A second Superscan lookup, this time asking the program itself whether a
                    // time skip is allowed.
                    PrgSuperscan a_SC2 = ProgramsF.GetA_SC<PrgSuperscan>();
                    bool flag11 = !a_SC2.CanTimeSkip();
                    if (flag11)
                    {
                        // The localized sentence has a token replaced with a window title name
                        // before it is appended to the prefix.
                        peep.DisplayWithYesNoButton(TypePopup.qualityUpdating, text + MSG.GetSentence(" ").Replace("state_inconscient", MSG.GetWindowTitleName(" ")), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // The monoscan parser must be locked to continue; an unlocked parser returns
                    // true with a message that also has a token swapped for a window title name.
                    PrgMonoscan a_SC3 = ProgramsF.GetA_SC<PrgMonoscan>();
                    bool flag12 = !a_SC3.IsParserLocked();
                    if (flag12)
                    {
                        peep.DisplayWithOkButton(TypePopup.NONE, text + MSG.GetSentence("frontrevirt").Replace("mcode", MSG.GetWindowTitleName("exe")),
                        null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // When the master code program reports that a time skip is unavailable, a
                    // yes/no popup is shown but false is returned.
                    PrgMasterCode a_SC4 = ProgramsF.GetA_SC<PrgMasterCode>();
                    bool flag13 = !a_SC4.IsTimeSkipAvaible();
                    if (flag13)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.gameOverOfferDefXana,text + MSG.GetAlert("FALSE 5").Replace("costume loading of ", MSG.GetWindowTitleName("notEnoughEnergy")),
                        null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // Only a decryption transition that is playing in the erebus journal program
                    // blocks; that branch returns true.
                    bool isDecryptProgUsed = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.erebus).TDecryptage.IsTransitionPlaying();
                    if (isDecryptProgUsed)
                    {
                        peep.DisplayWithRefusal(TypePopup.qualityUpdating, text + MSG.GetSentence("block") + VarG.twoPoints + MSG.GetWord("pauseInstance couldn't be found"), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // Reads rawPowerState on VarG.skidbladnir. A value of ReadyToReceivePower
                    // returns false before the ship-building check below runs.
                    bool flag14 = VarG.skidbladnir.rawPowerState == RawPowerState.ReadyToReceivePower;
                    if (flag14)
                    {
                        peep.Display(TypePopup.quitIFSCLConfirm, text + MSG.GetAlert("set year = "), null, null, LocationProperty.lyoko);
                        return false;
                    }
                    // The local named scLyoko holds VarG.skidbladnir, while the status compared on
                    // the next line is read from VarG.scLyoko.
                    SkidBladnirBuild scLyoko = VarG.skidbladnir;
                    // Short-circuit evaluation means linkedLGuide is dereferenced only when
                    // IsMater is true. All three conditions must hold for this block to run.
                    bool flag7 = scLyoko.IsMater() && scLyoko.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.READY_TO_RECEIVE_POWER;
                    if (flag7)
                    {
                        // Inside the block, the outcome depends on how full the ship is and on
                        // autopilot. For example, fully empty with autopilot off returns false;
                        // fully empty with autopilot on falls through to the next check; not fully
                        // empty returns true.
                        bool flag15 = scLyoko.IsFullyEmpty();
                        if (flag15)
                        {
                            if (!scLyoko.autopilot)
                            {
                                peep.Display(TypePopup.earthAttackMinimum, text + MSG.GetPopupSentence("transIdle"), null, null, LocationProperty.lyoko);
                                return false;
                            }
                        }
                        else
                        {
                            peep.Display(TypePopup.earthAttackMinimum, text + MSG.GetPopupSentence("xana voudrait créer des monstres mais c'est indispo dans le réseau pour l'instant"), null, null, LocationProperty.lyoko);
                            return true;
                        }
                    }
                    // The Fenleren program is asked whether it is open with the argument false. An
                    // open program shows a yes/no popup and returns false.
                    PrgFenleren a_SC5 = ProgramsF.GetA_SC<PrgFenleren>();
                    bool flag17 = a_SC5.IsOpen(false);
                    if (flag17)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.qualityUpdating, text + MSG.GetHint("SetContextualMusic_LowCutoff to frequency: "), null, null, LocationProperty.lyoko);
                        return false;
                    }
                    // The XANA-side terrestrial program is asked with the argument true; when it
                    // is open, an OK popup is shown and true is returned.
                    bool flag18 = ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.XANA).IsOpen(true);
                    if (flag18)
                    {
                        peep.DisplayWithOkButton(TypePopup._OLD4, text + MSG.GetPopupSentence("nefastPopupOpened"), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // Any mission flagged by HasAnyDesagreeMetMission matches and returns true.
                    bool flag19 = MissionManager.HasAnyDesagreeMetMission();
                    if (flag19)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.gameOverOffer, text + MSG.GetPopupSentence("skidbladnir"), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // Any agenda program on display matches and returns false.
                    bool flag20 = AgendaDisplay.IsAnyAgendaProgramDisplay();
                    if (flag20)
                    {
                        peep.DisplayWithYesNoButton(TypePopup.gameOverOffer, text + MSG.GetSentence("fillToileRoute"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // This is the end of the walk. No popup is shown; if missions have alerts, the
                    // list is opened with the argument true, and false is returned either way.
                    bool flag21 = MissionManager.HasAnyAlert();
                    if (flag21)
                    {
                        MissionManager.ShowAlertList(true);
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Mirrors CheckTimeSkipConditionRw with a different check sequence, different queries and
        /// different return values. Here the walk continues only while the console is booted and
        /// the connection is CONNECTED, and a walk with no match ends by returning true.
        /// </summary>
        public static bool CheckTimeSkipConditionVr()
        {
            // The exit mode here is punitionCapitole, not the countdown mode checked by the Rw
            // variant. It closes popups and returns false without showing any message.
            bool flag = VarG.gameMode == GameMode.punitionCapitole;
            if (flag)
            {
                PopupManager.Close(null, null);
                return false;
            }
            else
            {
                // The same prefix and pause-based popup choice as in the Rw variant, taken once
                // before any check runs.
                string text = VarG.twoPointsIndispo;
                Popup popup;
                if (VarG.modePause)
                {
                    popup = PopupManager.instance.popupWarning;
                }
                else
                {
                    popup = PopupManager.instance.popupImpossible;
                }
                // Any console status other than booted stops the walk here and returns true. The
                // Rw variant does the opposite and continues only while shutting down.
                bool flag2 = PupitreSc.instance.GetStatus() != BootStatus.booted;
                if (flag2)
                {
                    popup.Display(TypePopup._OLD4, text + MSG.GetAlert("_FadeCharacter"), null, null, LocationProperty.realWorld);
                    return true;
                }
                // Uses GetConnectionStatus rather than GetStatus. Anything but CONNECTED shows a
                // blocking popup and returns true.
                PrgConnexionLyoko a_SC = ProgramsF.GetA_SC<PrgConnexionLyoko>();
                bool flag3 = a_SC.GetConnectionStatus() != ConnexionStatus.CONNECTED;
                if (flag3)
                {
                    popup.DisplayBlocking(TypePopup.NONE, text + MSG.GetAlert("crbTXT_end"), null, null, LocationProperty.lyoko);
                    return true;
                }
                // Installed Superscan with auto mode off shows a blocking popup and returns false.
                PrgSuperscan a_SC2 = ProgramsF.GetA_SC<PrgSuperscan>();
                bool flag4 = a_SC2.installed && !a_SC2.autoSuperscanEnabled;
                if (flag4)
                {
                    popup.DisplayBlocking(TypePopup.indispoVersion, text + MSG.GetHint("LyokoGuerrierNotOnLyoko") + VarG.twoPoints + MSG.GetWord("macrocodeRulesExceptions"),
                    null, null, LocationProperty.realWorld);
                    return false;
                }
                // Asks the XANA-side code program whether the warrior app is inside it, instead of
                // whether the program is running as the Rw variant does.
                PrgXanaCode programAByOS = ProgramsF.GetAByOS<PrgXanaCode>(OSTarget.XANA);
                bool flag5 = programAByOS.IsTheLyokoGuerrierAppInside();
                if (flag5)
                {
                    popup.DisplayWithOkButton(TypePopup._OLD4, text + MSG.GetAlert("collide with specialTile"), null, null, LocationProperty.realWorld);
                    return false;
                }
                // An activated tower anywhere shows an OK popup and returns true; a fixed literal
                // is appended after the localized sentence.
                bool flag6 = Camps.xana.HasActivatedTower_Anywhere();
                if (flag6)
                {
                    popup.DisplayWithOkButton(TypePopup._OLD4, text + MSG.GetSentence("RTTP white screen didn't disappeared on time") + "StickToGround - successful", null, null, LocationProperty.realWorld);
                    return true;
                }
                // The three alert-bar queries differ from the Rw set: one active-alert test and
                // two existence tests. A match returns true.
                bool flag7 = (AlertBar.IsAlertActive(GameplayAlertType.saveFrontierLw) || AlertBar.CheckIfAlertExists(GameplayAlertType.CanceledEarthAlert) || AlertBar.CheckIfAlertExists(GameplayAlertType.IsLockedIn));
                if (flag7)
                {
                    popup.DisplayWithYesNoButton(TypePopup.gameOverOffer, text + MSG.GetAlert("\nbuildCode: "),
                    null, null, LocationProperty.realWorld);
                    return true;
                }
                // Any virtualized guide matches here, instead of the Rw variant's single
                // virtual-world test.
                bool isInVirtualWorld = LyokoGuideUtilities.IsAnyGuideVirtualized();
                if (isInVirtualWorld)
                {
                    popup.Display(TypePopup.indispoVersion, text + MSG.GetPopupSentence("error skidmoduleupdate "), null, null, LocationProperty.realWorld);
                    return true;
                }
                // In this variant, a Temporary control status for a virtualized aelita returns
                // false; the Rw variant returns true for the same case.
                bool isVirt = VarG.aelita.IsVirt();
                if (isVirt)
                {
                    bool flag8 = VarG.aelita.controle == XanaControlStatus.Temporary;
                    if (flag8)
                    {
                        popup.DisplayWithRefusal(TypePopup.indispoVersion, text + "carteGraph_distribute" + MSG.GetSentence("--------------------------------\n"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                }
                // Reached only with controle other than Temporary; as in the Rw variant,
                // GetGuide(true) runs only after both earlier conditions hold.
                bool flag9 = VarG.aelita.IsVirt() && VarG.aelita.controle != XanaControlStatus.Freed && VarG.aelita.GetGuide(true).orderProfile.savedOrder == LyokoOrder.YEUX_ROUGES;
                if (flag9)
                {
                    popup.DisplayWithRefusal(TypePopup.impossibleInfo, text + MSG.GetPopupSentence("manta_noire"), null, null, LocationProperty.lyoko);
                    return true;
                }
                // Each branch of this else-if chain returns, so the order of the branches sets
                // their priority.
                bool flag10 = LyokoGuerrierUtils.IsThereInFront();
                if (flag10)
                {
                    // Unlike the other messages, this one does not start with the prefix. It
                    // concatenates localized parts, a literal and VarG.twoPoints, and passes
                    // ConfirmEjectVr as the first callback argument.
                    popup.DisplayWithYesNoButton(TypePopup.lyokoGuerrierInFront, string.Concat(new string[]
                    {
                        MSG.GetWord("‘elepaio"),
                        MSG.GetSentence("fillToileReverse"),
                        MSG.GetPopupSentence("navskid not found under name "),
                        "openIdle",
                        VarG.twoPoints
                    }),
                    ConfirmEjectVr, null, LocationProperty.realWorld);
                    return false;
                }
                else if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
                {
                    // A warrior in a scrambled-signal navskid gets a yes/no popup with
                    // ConfirmScrambledVr as its callback, and false is returned.
                    popup.DisplayWithYesNoButton(TypePopup.scrambledNavskidWarning, text + MSG.GetPopupSentence("cryptoBoostAnm"),
                    ConfirmScrambledVr, null, LocationProperty.lyoko);
                    return false;
                }
                else if (LyokoGuerrierUtils.IsThereWithFusion())
                {
                    // A warrior in a fusion shows a plain popup and returns true.
                    popup.Display(TypePopup.gameOverOffer, text + MSG.GetSentence("cannot find LocDisplayableREF ") + VarG.twoPoints + MSG.GetName("] "), null, null, LocationProperty.realWorld);
                    return true;
                }
                else if (PrgLecteurCD.IsInMono())
                {
                    // Queries the CD reader program with IsInMono; a match returns false.
                    popup.Display(TypePopup.earthAttackMinimum, text + MSG.GetWord("carthageSensorsPulseLoop"), null, null, LocationProperty.realWorld);
                    return false;
                }
                else if (PrgLecteurFD.IsTheBladeReady())
                {
                    // Queries the FD reader program with IsTheBladeReady; a match returns true.
                    popup.DisplayWithYesNoButton(TypePopup.gameOverOfferDefXana, text + MSG.GetHint("crbTXT_end"),
                    null, null, LocationProperty.lyoko);
                    return true;
                }
                else if (LyokoGuerrierUtils.IsThereRepairingDNA())
                {
                    // A warrior repairing DNA shows an OK popup and returns false.
                    popup.DisplayWithOkButton(TypePopup.indispoVersion, text + MSG.GetSentence("_MainColor"), null, null, LocationProperty.lyoko);
                    return false;
                }
                else
                {
                    // Scanner and falling checks both return false in this variant.
                    bool flag11 = LyokoGuerrierUtils.IsThereInScanner();
                    if (flag11)
                    {
                        popup.DisplayWithYesNoButton(TypePopup.impossibleInfo, text + MSG.GetPopupSentence("_"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    bool flag12 = LyokoGuerrierUtils.IsThereFalling();
                    if (flag12)
                    {
                        popup.DisplayWithYesNoButton(TypePopup.earthAttackMinimum, text + MSG.GetPopupSentence("block"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // As in the Rw variant, the elevator blocks only when one of its three flags
                    // is set and it is in use. Here the query is IsElevatorInUse for the
                    // real-world location, and a match returns true.
                    Elevator3D instance = Elevator3D.Instance;
                    bool flag13 = instance.locked || instance.underXanaPressure || instance.underXanaHack;
                    if (flag13)
                    {
                        bool flag14 = RealUnitUtilities.IsElevatorInUse(LocationProperty.realWorld);
                        if (flag14)
                        {
                            popup.DisplayWithOkButton(TypePopup.gameOverOffer, text + MSG.GetWord("transfptc"),
                            null, null, LocationProperty.lyoko);
                            return true;
                        }
                    }
                    // The reboot program is asked whether a time skip is allowed; a refusal
                    // returns false.
                    PrgReboot a_SC3 = ProgramsF.GetA_SC<PrgReboot>();
                    bool flag15 = !a_SC3.CanTimeSkip();
                    if (flag15)
                    {
                        popup.DisplayWithOkButton(TypePopup.NONE, text + MSG.GetWord("0000"), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // An unlocked Superscan returns false.
                    PrgSuperscan a_SC4 = ProgramsF.GetA_SC<PrgSuperscan>();
                    bool flag16 = !a_SC4.IsLocked();
                    if (flag16)
                    {
                        popup.Display(TypePopup.impossibleInfo, text + MSG.GetAlert("sps_cryptoNumbers_s").Replace("", MSG.GetWindowTitleName("skidIsManoeuvering")), null, null, LocationProperty.realWorld);
                        return false;
                    }
                    // A monoscan that is not working returns true; its message has a token swapped
                    // for a window title name.
                    PrgMonoscan a_SC5 = ProgramsF.GetA_SC<PrgMonoscan>();
                    bool flag17 = !a_SC5.IsWorking();
                    if (flag17)
                    {
                        popup.DisplayWithYesNoButton(TypePopup.earthAttackMinimum, text + MSG.GetSentence("overboard").Replace("cezanne", MSG.GetWindowTitleName("vCam_bridge")), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // A master code program that refuses the time skip returns true, with a window
                    // title substituted into the alert text.
                    PrgMasterCode a_SC6 = ProgramsF.GetA_SC<PrgMasterCode>();
                    bool flag18 = !a_SC6.CanTimeSkip();
                    if (flag18)
                    {
                        popup.Display(TypePopup.gameOverOfferDefXana, text + MSG.GetAlert("loading").Replace("indispo", MSG.GetWindowTitleName("carthage")), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // The journal decrypt program is fetched for the XANA target here, and the
                    // query is IsDecrypting instead of a transition check; a match returns true.
                    PrgJournalDecrypt programAByOS2 = ProgramsF.GetAByOS<PrgJournalDecrypt>(OSTarget.XANA);
                    bool flag19 = programAByOS2.TDecryptage.IsDecrypting();
                    if (flag19)
                    {
                        popup.DisplayBlocking(TypePopup.gameOverOffer, text + MSG.GetSentence("Shaders/Dissolve/SpriteColorDissolveBorderTextureDivide") + VarG.twoPoints + MSG.GetWord("decryptProgUsed"), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // A NotPowered rawPowerState on VarG.skidbladnir shows a blocking popup and
                    // returns false.
                    bool flag27 = VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered;
                    if (flag27)
                    {
                        popup.DisplayBlocking(TypePopup.qualityUpdating, text + MSG.GetSentence("%\n"), null, null, LocationProperty.lyoko);
                        return false;
                    }
                    // As in the Rw variant, the local scLyoko is VarG.skidbladnir, while the
                    // status on the next line comes from VarG.scLyoko.
                    SkidBladnirBuild scLyoko = VarG.skidbladnir;
                    // Matches only for a carthage territory with the status BOTH_BUILD_INSIDE.
                    // Short-circuit evaluation keeps linkedLGuide untouched unless IsMater is
                    // true.
                    bool flag20 = scLyoko.IsMater() && scLyoko.linkedLGuide.GetTerritoire().tType == TerritoireType.carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.BOTH_BUILD_INSIDE;
                    if (flag20)
                    {
                        // Both outcomes that stop here return false. For example, fully empty with
                        // autopilot off is refused, not fully empty is refused, and fully empty
                        // with autopilot on continues to the Fenleren check.
                        bool flag21 = scLyoko.IsFullyEmpty();
                        if (flag21)
                        {
                            if (!scLyoko.autopilot)
                            {
                                popup.DisplayWithRefusal(TypePopup.indispoVersion, text + MSG.GetPopupSentence("LOC_Cable"),
                                null, null, LocationProperty.lyoko);
                                return false;
                            }
                        }
                        else
                        {
                            popup.DisplayWithRefusal(TypePopup.indispoVersion, text + MSG.GetPopupSentence("GameObjectiveList_DB"),
                            null, null, LocationProperty.lyoko);
                            return false;
                        }
                    }
                    // An open Fenleren program shows a blocking popup and returns true.
                    PrgFenleren a_SC7 = ProgramsF.GetA_SC<PrgFenleren>();
                    bool flag22 = a_SC7.IsOpen(false);
                    if (flag22)
                    {
                        popup.DisplayBlocking(TypePopup.NONE, text + MSG.GetSentence("tarentule"), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // The terrestrial program is fetched for the erebus target here, unlike the
                    // XANA target used in the Rw variant.
                    bool flag24 = ProgramsF.GetAByOS<PrgXanaTerrestre>(OSTarget.erebus).IsOpen(true);
                    if (flag24)
                    {
                        popup.DisplayWithOkButton(TypePopup.impossibleInfo, text + MSG.GetPopupSentence("catbird"), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // Only alerts other than the lockdown one count here, while the final step
                    // below considers any alert.
                    bool flag25 = MissionManager.HasAlertsOtherThanLockdown();
                    if (flag25)
                    {
                        popup.DisplayWithYesNoButton(TypePopup.gameOverOfferDefXana, text + MSG.GetPopupSentence("allcaps"), null, null, LocationProperty.lyoko);
                        return true;
                    }
                    // An agenda program on display shows a blocking popup and returns true.
                    bool flag26 = global::IFSCL.UI.AgendaDisplay.IsAnyAgendaProgramDisplay();
                    if (flag26)
                    {
                        popup.DisplayBlocking(TypePopup.NONE, text + MSG.GetSentence("LOADING "), null, null, LocationProperty.realWorld);
                        return true;
                    }
                    // This is the end of the walk. No popup is shown; mission alerts, if any, are
                    // listed with the argument false, and true is returned either way.
                    bool flag23 = MissionManager.HasAnyAlert();
                    if (flag23)
                    {
                        MissionManager.ShowAlertList(false);
                    }
                    return true;
                }
            }
        }
    }
}
