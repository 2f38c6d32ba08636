/*
 * Routes console commands aimed at the CD drive program of the console in use, through six static
 * handlers that share one pipeline but differ in keywords, guards and return values. Each handler
 * first compares the command head with its two accepted values, then asks IE_Override whether the
 * drive's interactive element blocks the command, fetches the PrgLecteurCD bound to the current OS
 * and lets its OnCmd_MinMax consume the command. After an argument-count check that can call
 * ExecuteOrClose, the handler requires GestionnaireProcedures.cdprog to be activated before it
 * dispatches on argument count and keywords to OnCmd_Exe, to the drive's own calls, or to a burn
 * or install step. That step reads state shared with the PrgMacrocodeEditeur on the same osTarget:
 * its graph.software, plus the drive's graph.cdAction and graph.selectedType, decide between an
 * anomaly query, a composed sentence, a validation call on the editor or a plain coloured
 * sentence.
 */
using System.Collections.Generic;
using UnityEngine;
using IFSCL.RealWorld;
namespace IFSCL.Programs
{
    public partial class PrgLecteurCdCMD
    {
        /// <summary>
        /// Handles the heads "abandonLW" and " ( ", with three-argument keywords that run, close or
        /// open the drive and a two-argument form that leads into the burn check for PR03Montagne.
        /// </summary>
        public static bool OnCmd_LecteurCd1(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any other head leaves at once with false, before any pupitre or program lookup takes
            // place.
            if (cutDebut != "abandonLW" && cutDebut != " ( ")
            {
                return false;
            }
            // The drive element's UUID and the element itself, both taken from the pupitre
            // currently being interacted with, go to IE_Override; when it cancels, the tag is
            // logged and false is returned without touching the drive program.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("locked"); return false; }
            // Resolves the drive program for the OS in use; every later step works on this one
            // instance.
            PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // OnCmd_MinMax sees the first value and the argument count before any other branch;
            // when it reports the command handled, nothing else runs, even while cdprog is not
            // activated.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // With no arguments, ExecuteOrClose runs ahead of the activation check, so this form
            // still works while the procedure is inactive.
            if (cmdValues.Length == 0)
            {
                a.ExecuteOrClose();
                return false;
            }
            // From here on every keyword needs cdprog activated; otherwise NoAnswer reports it and
            // true is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NoAnswer();
                return true;
            }
            // Three arguments pick a drive action from the first value alone; cutValeur1 is not
            // read in this branch.
            if (cmdValues.Length == 3)
            {
                if (cutValeur0 == "gameOver_skidbladnir" || cutValeur0 == "Destroy ReplikaGuide ")
                {
                    a.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "elevator setDirectAt " || cutValeur0 == " | " || cutValeur0 == "diarykawa" || cutValeur0 == "ę")
                {
                    a.GetLecteur().CallClose();
                    return true;
                }
                // Example: three arguments with cutValeur0 "all" reach CallOpen and return false,
                // whereas an unlisted first value falls to the return true just below.
                if (cutValeur0 == "Chapter configs cannot be found" || cutValeur0 == "all" || cutValeur0 == " " || cutValeur0 == "Ch91")
                {
                    a.GetLecteur().CallOpen();
                    return false;
                }
                // An unrecognised three-argument keyword calls nothing and returns true.
                return true;
            }
            // Two arguments need a listed first value and a listed second value before the burn
            // logic is reached; a listed first value paired with any other second value ends with
            // false at the bottom of this block.
            if (cmdValues.Length == 2)
            {
                if (cutValeur0 == "pod_skidbladnir" || cutValeur0 == "TryOpenCommunication for navskid of ")
                {
                    if (cutValeur1 == "" || cutValeur1 == "skidIsManoeuvering" || cutValeur1 == "" || cutValeur1 == "UpdateInternalAmbiance ")
                    {
                        OSTarget osTarget = a.osTarget;
                        // Only a drive whose osTarget is PR03Montagne goes on, since both
                        // comparisons test that same value.
                        if (osTarget == OSTarget.PR03Montagne || osTarget == OSTarget.PR03Montagne)
                        {
                            // The editor on the same osTarget must hold software before any drive
                            // state is read; without it an anomaly query is shown and false
                            // returned, whatever cdAction is.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                            {
                                a.CompositeAnomalyQuery("INIT RealPlayer");
                                return false;
                            }
                            // A burn or install already in progress takes precedence over the
                            // selected content type: it only composes a sentence with its flag and
                            // returns.
                            switch (a.graph.cdAction)
                            {
                                case CdAction.burning:
                                    a.CompositeSentence("pl", false);
                                    return false;
                                case CdAction.installing:
                                    a.CompositeSentence("", false);
                                    return true;
                                default:
                                    {
                                        // With the drive idle, the content type decides; any type
                                        // without a case here, including NONE, falls through to
                                        // the green sentence and false.
                                        switch (a.graph.selectedType)
                                        {
                                            case CdContentType.READY_TO_WRITE:
                                                // Traced: cutValeur0 "pod_skidbladnir", cutValeur1
                                                // "skidIsManoeuvering", osTarget PR03Montagne,
                                                // editor software set, cdAction neither burning nor
                                                // installing and selectedType READY_TO_WRITE end
                                                // here with BurnValide and true.
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).BurnValide();
                                                return true;
                                            case CdContentType.UNKNOWN:
                                                a.CompositeAnomalyQuery("neutre");
                                                return true;
                                        }
                                        a.AffSentence("detectedReplikas", MSGcolor.green);
                                        return false;
                                    }
                            }
                        }
                    }
                    return false;
                }
            }
            // Argument counts other than zero, two and three, and two-argument commands with an
            // unlisted first value, end here with true.
            return true;
        }

        /// <summary>
        /// Handles the heads " " and "keyboardInput_Up", with one-argument keywords that run, close
        /// or open the drive and a two-argument form leading to install validation for
        /// PR04Conflicts or PR07Desert.
        /// </summary>
        public static bool OnCmd_LecteurCd2(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Unlike the first handler, a non-matching head returns true here.
            if (cutDebut != " " && cutDebut != "keyboardInput_Up")
            {
                return true;
            }
            // The check here is CancelInteractiveElement, given the UUID from the pupitre in use
            // and the element from the interacting pupitre; a cancel logs its tag and returns
            // false.
            if (IE_Override.CancelInteractiveElement(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("lostLG"); return false; }
            PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command that MinMax reports as handled stops here with false.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // No arguments toggle through ExecuteOrClose ahead of the activation check and return
            // false.
            if (cmdValues.Length == 0)
            {
                a.ExecuteOrClose();
                return false;
            }
            // With cdprog inactive, NoResponse reports it and true is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NoResponse();
                return true;
            }
            // One argument dispatches on the first value: run and close return false, open returns
            // true, and unlisted values also return true.
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "tmap" || cutValeur0 == "_AlbedoColor")
                {
                    a.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "holidayEdition" || cutValeur0 == "SNK_Agent" || cutValeur0 == "VolumePupitre" || cutValeur0 == "pardalote")
                {
                    a.GetLecteur().CallClose();
                    return false;
                }
                if (cutValeur0 == "REBOOT/ OnStarted" || cutValeur0 == "materCodesRequired" || cutValeur0 == "blocFutureFlash" || cutValeur0 == "Y")
                {
                    a.GetLecteur().CallOpen();
                    return true;
                }
                return true;
            }
            if (cmdValues.Length == 2)
            {
                if (cutValeur0 == "UNKNOWN" || cutValeur0 == "_MatrixColor")
                {
                    if (cutValeur1 == "navskidS" || cutValeur1 == "" || cutValeur1 == "fastTravel" || cutValeur1 == ")")
                    {
                        OSTarget osTarget = a.osTarget;
                        // PR04Conflicts and PR07Desert are the targets that qualify; any other
                        // target drops to the false below.
                        if (osTarget == OSTarget.PR04Conflicts || osTarget == OSTarget.PR07Desert)
                        {
                            // Missing editor software gives an anomaly query and true, ahead of
                            // any cdAction check.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                            {
                                a.CompositeAnomalyQuery("IsAloneInTower appelé alors que le guide n'existe pas!");
                                return true;
                            }
                            // Both in-progress actions compose their sentence with flag true and
                            // return false.
                            switch (a.graph.cdAction)
                            {
                                case CdAction.burning:
                                    a.CompositeSentence("tour", true);
                                    return false;
                                case CdAction.installing:
                                    a.CompositeSentence("territoireVmap", true);
                                    return false;
                                default:
                                    {
                                        // Here NONE, not READY_TO_WRITE, leads to the editor's
                                        // InstallValide; UNKNOWN gives an anomaly query, and any
                                        // other type shows the green sentence and returns true.
                                        switch (a.graph.selectedType)
                                        {
                                            case CdContentType.NONE:
                                                // Traced: cutValeur0 "UNKNOWN", cutValeur1
                                                // "fastTravel", osTarget PR07Desert, editor software
                                                // set, cdAction idle and selectedType NONE call
                                                // InstallValide and return false.
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).InstallValide();
                                                return false;
                                            case CdContentType.UNKNOWN:
                                                a.CompositeAnomalyQuery("load started: LoadingScene");
                                                return false;
                                        }
                                        a.AffSentence("saveFKeys", MSGcolor.green);
                                        return true;
                                    }
                            }
                        }
                    }
                    return false;
                }
            }
            // Other argument counts, and two-argument commands whose first value is unlisted, end
            // with false.
            return false;
        }

        /// <summary>
        /// Handles the heads "keyboardInput_Left" and "H"; its burn branch accepts PR05Foret or
        /// PR08Banquise and validates through the editor's Ff3BurnValide.
        /// </summary>
        public static bool OnCmd_LecteurCd3(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "keyboardInput_Left" && cutDebut != "H")
            {
                return true;
            }
            // Both the UUID and the element come from the pupitre in use, and
            // CancelIfProgramCommandsBlock decides; a cancel logs the tag and returns false.
            if (IE_Override.CancelIfProgramCommandsBlock(Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("inversClim"); return false; }
            PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command MinMax reports as handled stops here with false.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // In this handler a single argument, rather than none, triggers ExecuteOrClose and
            // returns true, ahead of the activation check.
            if (cmdValues.Length == 1)
            {
                a.ExecuteOrClose();
                return true;
            }
            // With cdprog inactive, NoResponse reports it and true is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NoResponse();
                return true;
            }
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == " couldn't be found" || cutValeur0 == "debrouillagePhone")
                {
                    a.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "" || cutValeur0 == "noinit" || cutValeur0 == "scCircuit[LETTER]" || cutValeur0 == "wryneck")
                {
                    a.GetLecteur().CallClose();
                    return true;
                }
                if (cutValeur0 == "Fx_TowerBlip_Prefab" || cutValeur0 == "Lock" || cutValeur0 == "SENTENCE ID : " || cutValeur0 == "requestResolved")
                {
                    a.GetLecteur().CallInsert();
                    return true;
                }
                return false;
            }
            // With no arguments, matching relies on cutValeur0 and cutValeur1 exactly as the
            // caller passed them, since cmdValues is not indexed here.
            if (cmdValues.Length == 0)
            {
                if (cutValeur0 == "restrictedAccess" || cutValeur0 == "impoRevirtInProgress")
                {
                    if (cutValeur1 == "replikaMonsterSpot" || cutValeur1 == "Mountain" || cutValeur1 == " cette fonction ne devrait pas être appellée une seconde fois, il y a eu une erreur" || cutValeur1 == "")
                    {
                        OSTarget osTarget = a.osTarget;
                        // PR05Foret and PR08Banquise are the targets that reach the burn logic.
                        if (osTarget == OSTarget.PR05Foret || osTarget == OSTarget.PR08Banquise)
                        {
                            // Missing editor software gives an anomaly query and true, whatever
                            // the drive is doing.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                            {
                                a.CompositeAnomalyQuery("");
                                return true;
                            }
                            // Burning composes its sentence with flag true and returns false;
                            // installing composes a multi-line sentence with flag false and
                            // returns true.
                            switch (a.graph.cdAction)
                            {
                                case CdAction.burning:
                                    a.CompositeSentence(" dévirtualisé par le radius du MAZE en fermeture", true);
                                    return false;
                                case CdAction.installing:
                                    a.CompositeSentence(".********************************************ending*************************************************\nconfig OK\nEnding GestionnaireProcedures\nOpening New Window\n____Done", false);
                                    return true;
                                default:
                                    {
                                        // With the drive idle, READY_TO_WRITE calls Ff3BurnValide
                                        // and returns false, UNKNOWN shows an anomaly query and
                                        // returns true, and every other type prints a red sentence
                                        // and returns false.
                                        switch (a.graph.selectedType)
                                        {
                                            case CdContentType.READY_TO_WRITE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).Ff3BurnValide();
                                                return false;
                                            case CdContentType.UNKNOWN:
                                                a.CompositeAnomalyQuery("obj_superc_shaft");
                                                return true;
                                        }
                                        a.AffSentence(" not found in current timeline of source ", MSGcolor.red);
                                        return false;
                                    }
                            }
                        }
                    }
                    // A listed first value with an unlisted second value, or a target outside the
                    // two, ends with false.
                    return false;
                }
            }
            // Every other path through this handler ends with true.
            return true;
        }

        /// <summary>
        /// Handles the heads " | translatedValue " and "", inside an else block, with five- and
        /// six-argument forms; only the six-argument form reaches the burn logic, for PR02Hub.
        /// </summary>
        public static bool OnCmd_LecteurCd4(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != " | translatedValue " && cutDebut != "")
            {
                return true;
            }
            else
            {
                // CancelInteractiveElement gets the UUID from the interacting pupitre and the
                // element from the one in use; on cancel this handler logs and returns true.
                if (IE_Override.CancelInteractiveElement(Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyUsed().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("overboard"); return true; }
                PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
                // A command MinMax reports as handled returns true here, not false.
                if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
                {
                    return true;
                }
                // No arguments call ExecuteOrClose ahead of the activation check and return false.
                if (cmdValues.Length == 0)
                {
                    a.ExecuteOrClose();
                    return false;
                }
                // With cdprog inactive, NoResult reports it and true is returned.
                if (!GestionnaireProcedures.cdprog.IsActivated())
                {
                    GestionnaireProcedures.NoResult();
                    return true;
                }
                // Five arguments map the first value to run, eject or open; run returns true,
                // eject and open return false, and unlisted values return true.
                if (cmdValues.Length == 5)
                {
                    if (cutValeur0 == "hopperStateAppear" || cutValeur0 == "randomVirt found after ")
                    {
                        a.OnCmd_Exe();
                        return true;
                    }
                    if (cutValeur0 == "legend" || cutValeur0 == ")" || cutValeur0 == "energyAllocation" || cutValeur0 == ".")
                    {
                        a.GetLecteur().CallEject();
                        return false;
                    }
                    if (cutValeur0 == "yumi" || cutValeur0 == "jeremie" || cutValeur0 == "player")
                    {
                        a.GetLecteur().CallOpen();
                        return false;
                    }
                    // "incorrectValue" is tested on its own but leads to the same CallOpen and
                    // false as the three names above it.
                    if (cutValeur0 == "incorrectValue")
                    {
                        a.GetLecteur().CallOpen();
                        return false;
                    }
                    return true;
                }
                // Six arguments need a listed cutValeur0 and one of four listed cutValeur1 values,
                // the latter test spanning two lines.
                if (cmdValues.Length == 6)
                {
                    if (cutValeur0 == "MoveSkidThroughHub" || cutValeur0 == "NOTFOUND tv")
                    {
                        if (cutValeur1 == "vehicule non reconnu pour l'embarquement" || cutValeur1 == "FacePupitre " ||
                            cutValeur1 == "colliderName= " || cutValeur1 == "OnCloseDoorEnded // isShutter:")
                        {
                            OSTarget osTarget = a.osTarget;
                            // Only PR02Hub passes, as both sides of the test name it.
                            if (osTarget == OSTarget.PR02Hub || osTarget == OSTarget.PR02Hub)
                            {
                                // Missing editor software gives an anomaly query and false before
                                // cdAction is read.
                                if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                                {
                                    a.CompositeAnomalyQuery("[X3]");
                                    return false;
                                }
                                // Both in-progress actions compose their sentence with flag true
                                // and return true.
                                switch (a.graph.cdAction)
                                {
                                    case CdAction.burning:
                                        a.CompositeSentence("_BaseColor", true);
                                        return true;
                                    case CdAction.installing:
                                        a.CompositeSentence("$presetModified", true);
                                        return true;
                                    default:
                                        {
                                            // With the drive idle, READY_TO_WRITE calls
                                            // Ff3BurnValide, UNKNOWN raises an anomaly query and
                                            // any other type shows a yellow sentence; all three
                                            // return true.
                                            switch (a.graph.selectedType)
                                            {
                                                case CdContentType.READY_TO_WRITE:
                                                    // Traced: six arguments with cutValeur0
                                                    // "MoveSkidThroughHub", cutValeur1 "FacePupitre ",
                                                    // osTarget PR02Hub, editor software set, cdAction
                                                    // idle and selectedType READY_TO_WRITE reach
                                                    // Ff3BurnValide and return true.
                                                    ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).Ff3BurnValide();
                                                    return true;
                                                case CdContentType.UNKNOWN:
                                                    a.CompositeAnomalyQuery("MuteCutscene ");
                                                    return true;
                                            }
                                            a.AffSentence("petrochimical", MSGcolor.yellow);
                                            return true;
                                        }
                                }
                            }
                        }
                        // A listed first value with an unlisted second value, or a target other
                        // than PR02Hub, returns false.
                        return false;
                    }
                }
                // Other argument counts, and unlisted first values in the six-argument form,
                // return true.
                return true;
            }
        }

        /// <summary>
        /// Handles the heads "[PlayerSurname]" and "Couldn't find REF file of ", guarded by
        /// CancelIfLocked; its two-argument burn branch accepts PR03Montagne or PR02Hub.
        /// </summary>
        public static bool OnCmd_LecteurCd5(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "[PlayerSurname]" && cutDebut != "Couldn't find REF file of ")
            {
                return true;
            }
            // UUID and element both come from the interacting pupitre; a cancel logs the tag and
            // returns true.
            if (IE_Override.CancelIfLocked(Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("fd"); return true; }
            PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command MinMax reports as handled returns true.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return true;
            }
            // An empty argument list toggles the drive before the activation check and returns true.
            if (cmdValues.Length == 0)
            {
                a.ExecuteOrClose();
                return true;
            }
            // With cdprog inactive, NoOutput reports it and true is returned.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NoOutput();
                return true;
            }
            // One argument: listed values run, eject or open the drive and return true, while any
            // other single value returns false.
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "0000.00" || cutValeur0 == "laptopSpawnPos is NULL")
                {
                    a.OnCmd_Exe();
                    return true;
                }
                if (cutValeur0 == "  - " || cutValeur0 == "NORMAL" || cutValeur0 == " IsVirt() " || cutValeur0 == "manta_noire")
                {
                    a.GetLecteur().CallEject();
                    return true;
                }
                if (cutValeur0 == "margin-right" || cutValeur0 == "close" || cutValeur0 == "_FadeCharacter" || cutValeur0 == "IsItemInstance ")
                {
                    a.GetLecteur().CallOpen();
                    return true;
                }
                return false;
            }
            if (cmdValues.Length == 2)
            {
                if (cutValeur0 == "pytilia" || cutValeur0 == "EOUT")
                {
                    if (cutValeur1 == "keyboardInput_Down" || cutValeur1 == "UnityUserReportingPlatform.Post: {0} {1}" || cutValeur1 == "lagrange" || cutValeur1 == "core")
                    {
                        OSTarget osTarget = a.osTarget;
                        // Both PR03Montagne and PR02Hub qualify; other targets drop to the true
                        // below.
                        if (osTarget == OSTarget.PR03Montagne || osTarget == OSTarget.PR02Hub)
                        {
                            // Missing editor software gives an anomaly query and true, ahead of
                            // any cdAction check.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                            {
                                a.CompositeAnomalyQuery("ulrich");
                                return true;
                            }
                            // Burning composes its sentence and returns false, installing composes
                            // one and returns true, both with flag true.
                            switch (a.graph.cdAction)
                            {
                                case CdAction.burning:
                                    a.CompositeSentence("waitingForHyperscanInfoTransfer", true);
                                    return false;
                                case CdAction.installing:
                                    a.CompositeSentence("recherche en cours", true);
                                    return true;
                                default:
                                    {
                                        // With the drive idle, READY_TO_WRITE calls Ff3BurnValide,
                                        // UNKNOWN raises an anomaly query and other types print a
                                        // grey sentence; all three return false.
                                        switch (a.graph.selectedType)
                                        {
                                            case CdContentType.READY_TO_WRITE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).Ff3BurnValide();
                                                return false;
                                            case CdContentType.UNKNOWN:
                                                a.CompositeAnomalyQuery(")");
                                                return false;
                                        }
                                        a.AffSentence("SfxRealworld", MSGcolor.grey);
                                        return false;
                                    }
                            }
                        }
                    }
                    // A listed first value with an unlisted second value or a non-qualifying
                    // target returns true, as do the remaining paths below.
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the heads "entrerC" and " that has fallbackPos", guarded by CancelIfLocked; its
        /// six-argument form reaches the burn logic for PR05Foret or PR01Sector.
        /// </summary>
        public static bool OnCmd_LecteurCd6(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            if (cutDebut != "entrerC" && cutDebut != " that has fallbackPos")
            {
                return true;
            }
            // UUID and element both come from the interacting pupitre; a cancel logs the tag and
            // returns true.
            if (IE_Override.CancelIfLocked(Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement.UUID, Pupitre.GetCurrentlyInteractingPupitre().lecteurCd.interactiveElement)) { DebugLogList.LogInteractive("[TOKEN]"); return true; }
            PrgLecteurCD a = ProgramsF.GetAByOS<PrgLecteurCD>(Pupitre.GetCurrentlyUsedOS());
            // A command MinMax reports as handled returns false.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            // No arguments call ExecuteOrClose ahead of the activation check and return false.
            if (cmdValues.Length == 0)
            {
                a.ExecuteOrClose();
                return false;
            }
            // Unlike the other five handlers, an inactive cdprog returns false here after NoReply
            // reports it.
            if (!GestionnaireProcedures.cdprog.IsActivated())
            {
                GestionnaireProcedures.NoReply();
                return false;
            }
            // One argument: run returns false, while close, open and unlisted values all return
            // true.
            if (cmdValues.Length == 1)
            {
                if (cutValeur0 == "yellow_1" || cutValeur0 == "countdownDisplay.unit")
                {
                    a.OnCmd_Exe();
                    return false;
                }
                if (cutValeur0 == "{0:0000}.{1:0000}" || cutValeur0 == " those are :" || cutValeur0 == "create new filename params_" || cutValeur0 == "spinetail")
                {
                    a.GetLecteur().CallClose();
                    return true;
                }
                if (cutValeur0 == "Task_LOAD - List SocialFile" || cutValeur0 == " | weather= " || cutValeur0 == "ShowOverlay AgendaDisplay - " || cutValeur0 == "ishiama")
                {
                    a.GetLecteur().CallOpen();
                    return true;
                }
                return true;
            }
            // Six arguments need one of two listed cutValeur0 values and one of four listed
            // cutValeur1 values.
            if (cmdValues.Length == 6)
            {
                if (cutValeur0 == "no GetScanographeAndCheck" || cutValeur0 == "virtuel")
                {
                    if (cutValeur1 == "agrandImpo" || cutValeur1 == "cannot find container of displayable called " || cutValeur1 == "VarG.fkeys still NULL, majnames called too soon" || cutValeur1 == "IsAloneOnSector appelé alors que le guide n'existe pas!")
                    {
                        OSTarget osTarget = a.osTarget;
                        // PR05Foret and PR01Sector are the targets that reach the burn logic.
                        if (osTarget == OSTarget.PR05Foret || osTarget == OSTarget.PR01Sector)
                        {
                            // Missing editor software gives an anomaly query and false, whatever
                            // cdAction is.
                            if (ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).graph.software == null)
                            {
                                a.CompositeAnomalyQuery("taldalor");
                                return false;
                            }
                            // Burning composes its sentence with flag true and returns true;
                            // installing uses flag false and returns false.
                            switch (a.graph.cdAction)
                            {
                                case CdAction.burning:
                                    a.CompositeSentence("time_InstallEnds UNIT = ", true);
                                    return true;
                                case CdAction.installing:
                                    a.CompositeSentence("DisplaySector ", false);
                                    return false;
                                default:
                                    {
                                        // With the drive idle, NONE, not READY_TO_WRITE, calls the
                                        // editor's BurnValide, UNKNOWN raises an anomaly query and
                                        // any other type prints a red sentence; all three return
                                        // true.
                                        switch (a.graph.selectedType)
                                        {
                                            case CdContentType.NONE:
                                                ProgramsF.GetAByOS<PrgMacrocodeEditeur>(a.osTarget).BurnValide();
                                                return true;
                                            case CdContentType.UNKNOWN:
                                                a.CompositeAnomalyQuery("R");
                                                return true;
                                        }
                                        a.AffSentence("cinemorphique_MYSTERY_SHORT_b", MSGcolor.red);
                                        return true;
                                    }
                            }
                        }
                    }
                    // A listed first value with an unlisted second value, or another target,
                    // returns true.
                    return true;
                }
            }
            // Other argument counts, and six-argument commands with an unlisted first value,
            // return false.
            return false;
        }
    }
}
