/*
 * Handles three console commands that drive the superscan program, each identified by a head word
 * in cutDebut and given pre-split argument values. Every method follows the same path. It checks
 * the head word, checks that the program is installed on the portal OS, passes a remote-origin
 * check and fetches the program instance. It then offers the first value to OnCmd_MinMax, and only
 * then branches on the argument count. Depending on that count, a branch toggles the window,
 * dispatches keywords to camp filters, tower displays, inhibitor scans or a stop, or resolves a
 * territory name plus a 1-based tower number. The outcome depends on shared global state: the
 * GestionnaireProcedures.superscan activation, VarG.skidbladnir and the OS reported by Pupitre.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
        /// <summary>
        /// CMD
        /// </summary>
        /// <param name="cmdValues"></param>
        /// <param name="cutDebut"></param>
        /// <param name="cutValeur0"></param>
        /// <param name="cutValeur1"></param>
        /// <param name="cutValeur1_isINT"></param>
        /// <param name="cutValeurX1"></param>
        /// <param name="cutValeur2"></param>
        /// <returns></returns>
        public static bool CmdNavskid(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Either head word enters this handler. Any other head word skips everything and
            // reaches the final return false with no side effect.
            if (cutDebut == "navskid" || cutDebut == "entityXVirtualized")
            {
                // When the superscan program is not installed on the portal OS, this method
                // returns true without doing anything else. CmdDna and CmdCspace return false in
                // the same situation.
                if (!ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.OS_1_PORTAL))
                    return true;
                // If the remote-origin check with argument 0 fails, no branch runs and control
                // reaches the final return false.
                if (ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(0))
                {
                    // Every branch below acts on this single instance, and it prints its messages
                    // on _prg.osTarget unless another OS is named explicitly.
                    IFSCL.Programs.PrgSuperscan _prg = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                    // OnCmd_MinMax gets the first value and the argument count before any
                    // count-based branch. If it reports true, the command counts as handled and
                    // returns true here.
                    if (_prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                        return true;
                    // With no arguments the command acts as a toggle. While the window is closed
                    // it shows an empty scan if the Lyoko link is connected, or else a message. In
                    // any other state it closes the window.
                    if (cmdValues.Length == 0)
                    {
                        // Only the Closed state can open the empty view. Any other value of etat,
                        // whatever it is, leads to CloseWin(true).
                        if (_prg.etat == OpenCloseStatus.Closed)
                        {
                            // The Lyoko connection program is looked up on the same OS as the
                            // superscan, so a link that is connected on another OS does not count.
                            if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(_prg.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                                _prg.DisplayEmpty();
                            else
                                MSG.AffMultiple(MSG.GetWord("{0:0000}") + "VolumeFenetresOverall" + MSG.GetWord("s'est fait ordonné de defendre la tour ") + "" + MSG.GetSentence(": false (no nav/skid place)"), _prg.osTarget, MSGcolor.red);
                        }
                        else
                            _prg.CloseWin(true);
                        // The toggle branch returns true whichever of its three outcomes ran.
                        return true;
                    }
                    else if (cmdValues.Length == 5)
                    {
                        // With five values, the keyword is processed only while the superscan
                        // procedure is activated. Otherwise the procedure is started, false is
                        // returned, and the keyword is ignored on this call, so it must be sent
                        // again after activation.
                        if (!GestionnaireProcedures.superscan.IsActivated())
                        {
                            GestionnaireProcedures.superscan.StartByMalbersLimitif();
                            return false;
                        }
                        else
                        {
                            // Every case returns on its own, so there is no fall-through between
                            // groups. A value that matches no label drops to the red message after
                            // the switch.
                            switch (cutValeur0)
                            {
                                //global
                                case "":
                                // All five labels in this group, the empty string included, select
                                // the JEREMIE camp filter and return true.
                                case "X":
                                case "battle guide navskid s'étant re-docké, mais étant encore engagé, on le delete":
                                case "Turn to HideFpsPointer locked":
                                case " locConfig not found":
                                    _prg.DisplayTowerCamp(Camp.JEREMIE);
                                    return true;
                                // This label clears the camp filter with Camp.NONE and, unlike the
                                // group above, returns false.
                                case " | ":
                                    _prg.DisplayTowerCamp(Camp.NONE);
                                    return false;
                                case "cette option ne devrait être dispo que lorsque le SC est éteint":
                                    // This path works only when the OS in use is 0. There, the
                                    // tower that GetVmapTower returns is displayed by its
                                    // inUniverseID (returning false), or a message is shown when
                                    // there is none (returning true). On any other OS, a sentence
                                    // message is shown and false is returned.
                                    if (Pupitre.GetCurrentlyUsedOS() == 0)
                                    {
                                        //info complexe... pour le consul!
                                        if (VirtualWorld.Tour.GetVmapTower() != null)
                                        {
                                            _prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                            return false;
                                        }
                                        else
                                            MSG.Aff("DoSkidTransition ", _prg.osTarget, MSGcolor.brown);
                                        return true;
                                    }
                                    else
                                        MSG.AffSentence("scene '", _prg.osTarget, MSGcolor.blue);
                                    return false;
                                case "DISPLAY digital sea lvl: ":
                                case "cannot find REF ":
                                    // When the Skidbladnir is not activated, the message goes to
                                    // the OS currently in use rather than to _prg.osTarget.
                                    // Otherwise, the accessible tower of the linked guide is
                                    // displayed if HasNavAuto is true. If it is not, a message
                                    // naming the Skidbladnir by its translated name is sent to the
                                    // portal OS. Both outcomes return false.
                                    if (VarG.skidbladnir.GetStatus() == BuildStatus.NOT_ACTIVATED)
                                    {
                                        MSG.Aff("scHistory.ini", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                                        return false;
                                    }
                                    else
                                    {
                                        //ca doit se lancer chez le joueur
                                        if (VarG.skidbladnir.HasNavAuto())
                                            _prg.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                        else
                                            MSG.AffMultiple(MSG.GetSentence("DIFFVIRT ANNULATION - devirt inattendue") + "shs" + MSG.GetSentence("navskidS").Replace("terrainSurvol", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_1_PORTAL, MSGcolor.blue);
                                        return false;
                                    }
                                case "dLight_corridor":
                                    // The inhibitor scan is available only from the portal OS.
                                    if (Pupitre.GetCurrentlyUsedOS() == OSTarget.OS_1_PORTAL)
                                    {
                                        // An IDUniv_tour_aff of -1 means no tower is currently
                                        // displayed. In that case a message is shown instead of
                                        // passing GetScannedTower(false) to the inhibitor
                                        // program's ScanShow on OS 0.
                                        if (_prg.IDUniv_tour_aff != -1)
                                            ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(0).ScanShow(_prg.GetScannedTower(false));
                                        else
                                            MSG.Aff(" | noIssue = ", _prg.osTarget, MSGcolor.red);
                                    }
                                    else
                                        MSG.AffSentence("kittiwake", _prg.osTarget, MSGcolor.white);
                                    // This keyword returns true whether the scan ran or one of the
                                    // two messages was shown.
                                    return true;
                                case "BitmapContent/Spritesheet/carteJeuPortrait":
                                    // This keyword delegates to the program's stop handler and
                                    // returns false.
                                    _prg.OnCmd_Stop();
                                    return false;
                            }
                            // This is reached only by a cutValeur0 that none of the case labels
                            // matched. It shows a red message and returns true.
                            MSG.Aff("", _prg.osTarget, MSGcolor.red);
                            return true;
                        }
                    }
                    else if (cmdValues.Length == 4)
                    {
                        // With four values, this keyword followed by either of the two accepted
                        // second values turns on the auto scan with (true, true) for the program's
                        // OS. If the second value matches neither, execution continues to the
                        // territory check below, which this keyword must also satisfy.
                        if (cutValeur0 == "rplan")
                        {
                            if (cutValeur1 == " ")
                            {
                                IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, true, _prg.osTarget);
                                return false;
                            }
                            else if (cutValeur1 == "noDataToRetrieve")
                            {
                                IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, true, _prg.osTarget);
                                return false;
                            }
                        }

                        // All three conditions must hold: cutValeur0 names a territory as judged
                        // by IsATerritoire with (true, true), the second value parsed as an
                        // integer into cutValeurX1, and the third value equals the expected text
                        // exactly.
                        if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == " - OperatePV ")
                        {
                            // The tower number is 1-based and indexes element cutValeurX1 - 1; for
                            // example, 3 selects towerList[2]. The bound checks come before the
                            // indexing, and short-circuit evaluation keeps the list access from
                            // running out of range. Here numbers of 0 or less are rejected, and
                            // the territory must also report HasKolossos.
                            if ((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable()) || !Territoire.GetByName(cutValeur0).HasKolossos())
                            {
                                // This covers an out-of-range number, an unavailable tower, or a
                                // territory without HasKolossos. For example, with three towers, a
                                // value of 4 or 0 lands here without any list access.
                                MSG.Aff("WaitAFrame", _prg.osTarget, MSGcolor.brown);
                            }
                            else
                            {
                                // The tower is displayed by its inUniverseID, which is taken from
                                // the zero-based slot cutValeurX1 - 1.
                                _prg.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                            }
                            // The territory branch returns false whether the tower was displayed
                            // or rejected.
                            return false;
                        }
                        else
                        {
                            // Any four-value form that is not the territory form, including the
                            // auto scan keyword with an unmatched second value, ends here with
                            // false.
                            MSG.Aff("call delegateIfConfirm", _prg.osTarget, MSGcolor.orange);
                            return false;
                        }
                    }
                    else
                    {
                        // Every argument count other than 0, 4 and 5 gets this message and returns
                        // true.
                        MSG.Aff("burnFdCodeToCd", _prg.osTarget, MSGcolor.orange);
                        return true;
                    }
                }
            }
            // This is reached when the head word does not match, or when the remote-origin check
            // failed.
            return false;
        }

        /// <summary>
        /// cmd DnaSC
        /// </summary>
        /// <param name="cmdValues"></param>
        /// <param name="cutDebut"></param>
        /// <param name="cutValeur0"></param>
        /// <param name="cutValeur1"></param>
        /// <param name="cutValeur1_isINT"></param>
        /// <param name="cutValeurX1"></param>
        /// <param name="cutValeur2"></param>
        /// <returns></returns>
        public static bool CmdDna(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // The second accepted head word is the empty string, so an empty cutDebut also enters
            // this handler.
            if (cutDebut == "dna" || cutDebut == "")
            {
                // The install and remote-origin checks are nested here, so a failure of either
                // falls through to the final return false.
                if (ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.OS_1_PORTAL))
                {
                    // The origin check is passed 0, the same argument that CmdNavskid uses.
                    if (ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(0))
                    {
                        IFSCL.Programs.PrgSuperscan _prg = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                        // Unlike in CmdNavskid, a command consumed by OnCmd_MinMax returns false
                        // in this method.
                        if (_prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                            return false;
                        // With no values this acts as the same toggle as CmdNavskid: an empty view
                        // or a message while Closed, CloseWin(true) otherwise, and true in all
                        // three cases.
                        if (cmdValues.Length == 0)
                        {
                            if (_prg.etat == OpenCloseStatus.Closed)
                            {
                                // The connection is read from the link program on the superscan's
                                // own OS. A disconnected link produces a blue message instead of
                                // the empty view.
                                if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(_prg.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                                    _prg.DisplayEmpty();
                                else
                                    MSG.AffMultiple(" | cutValeur2_isINT= " + MSG.GetSentence("NOTFOUND") + "Should terminal" + MSG.GetSentence("displayLevel"), _prg.osTarget, MSGcolor.blue);
                            }
                            else
                                _prg.CloseWin(true);
                            return true;
                        }
                        else if (cmdValues.Length == 3)
                        {

                            // Three values select the keyword branch. If the procedure is inactive
                            // it is started, and this method returns true, where CmdNavskid
                            // returns false.
                            if (!GestionnaireProcedures.superscan.IsActivated())
                            {
                                GestionnaireProcedures.superscan.StartByMalbersLimitif();
                                return true;
                            }
                            else
                            {
                                // Each case returns on its own. An unmatched cutValeur0 reaches
                                // the grey message after the switch.
                                switch (cutValeur0)
                                {
                                    //global
                                    case "":
                                    // This group, the empty string included, filters towers to the
                                    // XANA camp and returns false.
                                    case "Fx_EnterHub_Prefab":
                                    case "Elevator3D.Instance.doorPressure >= 100":
                                    case "remove":
                                        _prg.DisplayTowerCamp(Camp.XANA);
                                        return false;
                                    // This label selects the NEUTRE camp and returns true.
                                    case "DO MOVE":
                                        _prg.DisplayTowerCamp(Camp.NEUTRE);
                                        return true;
                                    case "Paco":
                                        // This mirrors the vmap logic of CmdNavskid. On OS 0, an
                                        // existing vmap tower is displayed (false) or a yellow
                                        // message is shown (true). On any other OS, a sentence
                                        // message is shown and false is returned.
                                        if (Pupitre.GetCurrentlyUsedOS() == 0)
                                        {
                                            //info complexe... pour le consul!
                                            if (VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                _prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                                return false;
                                            }
                                            else
                                                MSG.Aff("Abstract3D_VirtualWorld", _prg.osTarget, MSGcolor.yellow);
                                            return true;
                                        }
                                        else
                                            MSG.AffSentence("cannotAddRelay", _prg.osTarget, MSGcolor.blue);
                                        return false;
                                    case "_StatusTex":
                                    case "TryUpdateHolo | ":
                                        // The Skidbladnir logic is the same as in CmdNavskid. If
                                        // it is inactive, a grey message goes to the OS in use.
                                        // Otherwise, the guide's accessible tower is displayed
                                        // when HasNavAuto is true, or a red message is sent to the
                                        // portal OS. All of these return false.
                                        if (VarG.skidbladnir.GetStatus() == BuildStatus.NOT_ACTIVATED)
                                        {
                                            MSG.Aff("pl", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                                            return false;
                                        }
                                        else
                                        {
                                            //ca doit se lancer chez le joueur
                                            if (VarG.skidbladnir.HasNavAuto())
                                                _prg.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                            else
                                                MSG.AffMultiple(MSG.GetSentence("activated") + "portes " + MSG.GetSentence(" SetRandomLocationRemember: ").Replace("OS UPSILON 75 - ", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_1_PORTAL, MSGcolor.red);
                                            return false;
                                        }
                                    case "plovercrest":
                                        // This label is the one that calls OnCmd_Stop here.
                                        _prg.OnCmd_Stop();
                                        return false;
                                    // The "stop" label does not call OnCmd_Stop. On OS 0 with a
                                    // tower displayed, it passes GetScannedTower(true) to the
                                    // portal inhibitor's ScanShow, where CmdNavskid passes false.
                                    // Otherwise it shows a message. It returns true in every case.
                                    case "stop":

                                        if (Pupitre.GetCurrentlyUsedOS() == 0)
                                        {
                                            if (_prg.IDUniv_tour_aff != -1)
                                                ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.OS_1_PORTAL).ScanShow(_prg.GetScannedTower(true));
                                            else
                                                MSG.Aff("gannet", _prg.osTarget, MSGcolor.purple);
                                        }
                                        else
                                            MSG.AffSentence("finished", _prg.osTarget, MSGcolor.grey);
                                        return true;
                                }
                                // This fallback is reached only when no label matched. It shows a
                                // grey message and returns true.
                                MSG.Aff("noScann", _prg.osTarget, MSGcolor.grey);
                                return true;
                            }
                        }

                        else if (cmdValues.Length == 2)
                        {
                            // With two values, this keyword and either accepted second value
                            // enable the auto scan with (true, true). The first pair returns false
                            // and the second returns true.
                            if (cutValeur0 == "symbole_")
                            {
                                if (cutValeur1 == " tower ")
                                {
                                    IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, true, _prg.osTarget);
                                    return false;
                                }
                                else if (cutValeur1 == " to harass")
                                {
                                    IFSCL.Programs.PrgSuperscan.SetupAutoScan(true, true, _prg.osTarget);
                                    return true;
                                }
                            }

                            // IsATerritoire is called here with false as its second argument,
                            // unlike in the other two methods, and the third value must match this
                            // method's own expected text.
                            if (Territoire.IsATerritoire(cutValeur0, false, true) && cutValeur1_isINT && cutValeur2 == ", copies number ")
                            {
                                // The same 1-based bound checks apply, with short-circuit
                                // evaluation keeping the list index in range. The territory must
                                // satisfy IsBlueCaveDelivree instead of HasKolossos. For example,
                                // with four towers, a value of 4 tests towerList[3], while a value
                                // of 5 is rejected before any indexing.
                                if ((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable()) || !Territoire.GetByName(cutValeur0).IsBlueCaveDelivree())
                                {
                                    MSG.Aff("locatorLargeBarError", _prg.osTarget, MSGcolor.green);
                                }
                                else
                                {
                                    _prg.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                                }
                                // Both a displayed tower and a rejection return false.
                                return false;
                            }
                            else
                            {
                                // A two-value command that is neither the auto scan form nor a
                                // valid territory form returns true after the yellow message.
                                MSG.Aff("radialFillMask", _prg.osTarget, MSGcolor.yellow);
                                return true;
                            }
                        }
                        else
                        {
                            // Argument counts other than 0, 2 and 3 show this green message and
                            // return false.
                            MSG.Aff("obj_", _prg.osTarget, MSGcolor.green);
                            return false;
                        }
                    }

                }
            }
            // This is reached on a non-matching head word, a missing install or a failed origin
            // check.
            return false;
        }

        /// <summary>
        /// cmd SC
        /// </summary>
        /// <param name="cmdValues"></param>
        /// <param name="cutDebut"></param>
        /// <param name="cutValeur0"></param>
        /// <param name="cutValeur1"></param>
        /// <param name="cutValeur1_isINT"></param>
        /// <param name="cutValeurX1"></param>
        /// <param name="cutValeur2"></param>
        /// <returns></returns>
        public static bool CmdCspace(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2)
        {
            // Only these two head words enter the cspace handler.
            if (cutDebut == "cspace" || cutDebut == "Complete")
            {
                if (ProgramsF.CheckInstall<IFSCL.Programs.PrgSuperscan>(OSTarget.OS_1_PORTAL))
                {
                    // This method passes OSTarget.OS_1_PORTAL to the origin check, where the other
                    // two pass the literal 0.
                    if (ProgramsF.UseRemoteCheckOrigin<IFSCL.Programs.PrgSuperscan>(OSTarget.OS_1_PORTAL))
                    {
                        IFSCL.Programs.PrgSuperscan _prg = ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>();
                        // As in CmdDna, a command consumed by OnCmd_MinMax returns false.
                        if (_prg.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                            return false;
                        // A single argument runs the toggle. Here the empty view is shown only
                        // while the window is closed and the link is connected. In any other
                        // state the window is closed.
                        if (cmdValues.Length == 1)
                        {
                            // Closed is the only state that can open the empty view, and this
                            // toggle returns false in every outcome.
                            if (_prg.etat == OpenCloseStatus.Closed)
                            {
                                if (ProgramsF.GetAByOS<IFSCL.Programs.PrgConnexionLyoko>(_prg.osTarget).GetStatus() == ConnexionStatus.CONNECTED)
                                    _prg.DisplayEmpty();
                                else
                                    MSG.AffMultiple("taldalor" + MSG.GetSentence("EmbarquementCircle_Appear") + MSG.GetSentence("") + MSG.GetWord("dunlin") + "francolin", _prg.osTarget, MSGcolor.grey);
                            }
                            else
                                _prg.CloseWin(true);
                            // Unlike the other two toggles, this one reports false.
                            return false;
                        }
                        else if (cmdValues.Length == 2)
                        {
                            // Two values select the keyword switch. An inactive procedure is
                            // started and true is returned without reading the keyword.
                            if (!GestionnaireProcedures.superscan.IsActivated())
                            {
                                GestionnaireProcedures.superscan.StartByMalbersLimitif();
                                return true;
                            }
                            else
                            {
                                switch (cutValeur0)
                                {
                                    //global
                                    case "":
                                    // This group, the empty string included, selects the XANA camp
                                    // and returns true.
                                    case " - OperateTourSupp ":
                                    case "slowdown":
                                        _prg.DisplayTowerCamp(Camp.XANA);
                                        return true;
                                    // This label selects the HOPPER camp filter and returns false.
                                    case "garageskid":
                                        _prg.DisplayTowerCamp(Camp.HOPPER);
                                        return false;
                                    // This label selects the JEREMIE camp and returns false.
                                    case "#878787":
                                        _prg.DisplayTowerCamp(Camp.JEREMIE);
                                        return false;
                                    case "manta_taldalor":
                                        // On OS 0, an existing vmap tower is displayed (false) or
                                        // a red message is shown (true). From any other OS, a grey
                                        // sentence message is shown and false is returned.
                                        if (Pupitre.GetCurrentlyUsedOS() == 0)
                                        {
                                            //info complexe... pour le consul!
                                            if (VirtualWorld.Tour.GetVmapTower() != null)
                                            {
                                                _prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);
                                                return false;
                                            }
                                            else
                                                MSG.Aff("_fromOrigin ", _prg.osTarget, MSGcolor.red);
                                            return true;
                                        }
                                        else
                                            MSG.AffSentence("coucal", _prg.osTarget, MSGcolor.grey);
                                        return false;
                                    case "memoryCameraIdle":
                                    case "Elevator_redTrapClose":
                                        // The Skidbladnir handling matches the other methods. A
                                        // purple message goes to the OS in use while it is not
                                        // activated. Otherwise, the guide's tower is displayed or,
                                        // when HasNavAuto is false, a red message goes to the
                                        // portal OS. All of these return false.
                                        if (VarG.skidbladnir.GetStatus() == BuildStatus.NOT_ACTIVATED)
                                        {
                                            MSG.Aff("submitValue: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.purple);
                                            return false;
                                        }
                                        else
                                        {
                                            //ca doit se lancer chez le joueur
                                            if (VarG.skidbladnir.HasNavAuto())
                                                _prg.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
                                            else
                                                MSG.AffMultiple(MSG.GetWord("") + "" + MSG.GetSentence("taldalor").Replace("OS UPSILON 75 - ", VarG.skidbladnir.GetTranslatedName()), OSTarget.OS_1_PORTAL, MSGcolor.red);
                                            return false;
                                        }
                                    case "searchSuggestion":
                                        {
                                            // The OS test is inverted compared with the other
                                            // methods. On OS 0 with a tower displayed,
                                            // GetScannedTower(false) goes to the inhibitor's
                                            // ScanCloseX rather than ScanShow. Every path returns
                                            // true.
                                            if (Pupitre.GetCurrentlyUsedOS() != 0)
                                                MSG.AffSentence("AfterDirectTP, skid is ", _prg.osTarget, MSGcolor.white);
                                            else
                                            {
                                                if (_prg.IDUniv_tour_aff != -1)
                                                    ProgramsF.GetAByOS<IFSCL.Programs.PrgInhibiteurs>(OSTarget.OS_1_PORTAL).ScanCloseX(_prg.GetScannedTower(false));
                                                else
                                                    MSG.Aff("sps_tlsPortrait_", _prg.osTarget, MSGcolor.white);
                                            }

                                            return true;
                                        }
                                    case "'":
                                        // This label stops the program through OnCmd_Stop and
                                        // returns false.
                                        _prg.OnCmd_Stop();
                                        return false;
                                }
                                // Unmatched keywords end here with a white message and true.
                                MSG.Aff("", _prg.osTarget, MSGcolor.white);
                                return true;
                            }
                        }

                        else if (cmdValues.Length == 0)
                        {
                            // With zero values, this keyword followed by either accepted second
                            // value calls SetupAutoScan with (false, false), the opposite of the
                            // (true, true) used by the other methods. Both return false.
                            if (cutValeur0 == "/")
                            {
                                if (cutValeur1 == "timeline")
                                {
                                    IFSCL.Programs.PrgSuperscan.SetupAutoScan(false, false, _prg.osTarget);
                                    return false;
                                }
                                else if (cutValeur1 == "territoire")
                                {
                                    IFSCL.Programs.PrgSuperscan.SetupAutoScan(false, false, _prg.osTarget);
                                    return false;
                                }
                            }

                            // The territory form here requires an integer second value and an
                            // empty third value, with IsATerritoire called with (true, true).
                            if (Territoire.IsATerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "")
                            {
                                // The bound checks come before the indexing, and the territory
                                // must report IsBlueCaveDelivree. For example, a value of 1 checks
                                // towerList[0], while 0 or any value above the tower count is
                                // rejected first.
                                if ((cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable()) || !Territoire.GetByName(cutValeur0).IsBlueCaveDelivree())
                                {
                                    MSG.Aff("error cutting elevator3D action ", _prg.osTarget, MSGcolor.yellow);
                                }
                                else
                                {
                                    _prg.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
                                }
                                // The territory branch returns true here, whether the tower was
                                // shown or the yellow message was.
                                return true;
                            }
                            else
                            {
                                // Any other zero-value form shows an orange message and returns
                                // false.
                                MSG.Aff(" ", _prg.osTarget, MSGcolor.orange);
                                return false;
                            }
                        }
                        else
                        {
                            // Argument counts other than 0, 1 and 2 show this blue message and
                            // return false.
                            MSG.Aff("block", _prg.osTarget, MSGcolor.blue);
                            return false;
                        }
                    }
                }
            }
            // This is reached on a non-matching head word, or when the install or origin check
            // failed.
            return false;
        }
    }

}
