/*
 * Picks a label or an action from the name of the GameObject this component sits on. The
 * text-setting methods write one of three things into TXT: a fixed string, one of the VarG.fkeys
 * F4 to F12 command strings, or a line that depends on the game mode. The executing methods do one
 * of these: show a popup, change game time, toggle fullscreen, run PrgWeb, open or close
 * PrgTerminal, or send it an F-key command. None of the methods stores anything in the component
 * itself. Each reads gameObject.name and the shared VarG values when it runs, so no call order is
 * needed among them.
 */
using IFSCL.Programs;
using IFSCL.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace IFSCL
{
    /// <summary>
    /// The object's name must match a case label character for character, including leading and
    /// trailing spaces, because C# string switches and == compare ordinally and case-sensitively.
    /// </summary>
    public class UpperButton : MonoBehaviour
    {
        /// <summary>
        /// This is the target label for the text-setting methods. Being a public field, it is
        /// assigned from outside. If it is unassigned, any matched case that writes to it throws
        /// NullReferenceException, while unmatched names never touch it.
        /// </summary>
        public TextMeshProUGUI TXT;
        public void TestPopUp()
        {
            // An unmatched name falls to the empty default and leaves TXT.text as it was, so
            // calling this on an unlisted object does nothing.
            switch (gameObject.name)
            {
                case "trying to teleport at Location null":
                    TXT.text = "_instance";
                    break;
                case "dna_exchange":
                    // Worked case: on an object named dna_exchange, TXT shows whatever
                    // VarG.fkeys.F4command holds at call time. The following cases step through F5
                    // to F12 in order, one name each.
                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "...":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case "[X]":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "ActiveSceneName":
                    TXT.text = VarG.fkeys.F7command;
                    break;
                case "ResultsScene":
                    TXT.text = VarG.fkeys.F8command;
                    break;
                case "incorrectValue":
                    TXT.text = VarG.fkeys.F9command;
                    break;
                case " ":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case "Bubble Thought":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case " - ":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                case "ae.dj":
                    // This is the only case here that depends on the game mode: Classic gets a
                    // fixed string, and every other mode gets the sentence MSG.GetSentence returns
                    // for its key.
                    if (VarG.gameMode == GameMode.Classic)
                    {
                        TXT.text = "StickToGround - successful";
                    }
                    else
                    {
                        TXT.text = MSG.GetSentence("[X]");
                    }
                    break;

                default:
                    
                    break;

            }
        }


        /// <summary>
        /// This is the acting counterpart with the same name-to-F-key pattern, but its names differ
        /// from TestPopUp's, so an object's name triggers an action here only if it is listed here.
        /// </summary>
        public void TestExecute()
        {
            switch (gameObject.name)
            {
                case "Asset for ":
                    // The popup is skipped in Build mode and shown in every other mode.
                    if (VarG.gameMode != GameMode.Build)
                    {
                        PopupManager.ShowPopup(TypePopup.animationTriggerPopup, "GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded", () => { }, null, LocationProperty.Keyboard);
                    }

                    break;

                case "PHONEGUIDE/ PhoneGuides_ResizeDownAll":
                    // This passes false to GameSceneTime.PauseIgnore and is the only case in this
                    // method that touches game time.
                    GameSceneTime.PauseIgnore(false);
                    break;

                case "Hide RkHoverFeedback":
                    // This reads the current fullscreen state and writes its inverse, so two calls
                    // return the window to where it started.
                    Screen.fullScreen = !Screen.fullScreen;
                    break;

                case "animBlobApparition":
                    // The PrgWeb component is looked up through ProgramsF.GetA_SC on each call
                    // rather than kept in a field, so this acts on whatever that lookup returns at
                    // that moment.
                    ProgramsF.GetA_SC<PrgWeb>().Execution(false, true);
                    break;

                case "F":
                    ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
                    break;

                case "seaV ne devrait pas utiliser ChangerTerritoireSuite, les lgTransitionsSkid sont faites pour ça":
                    // From here to F12, each case sends the matching VarG.fkeys command string to
                    // PrgTerminal.CallFShortcut, the same string the text-setting methods show for
                    // that key. Labels and actions therefore agree as long as both read
                    // VarG.fkeys.
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
                    break;

                case "spawned_":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
                    break;

                case "delmas":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
                    break;

                case "DisableAllTowers ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
                    break;
                case " ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
                    break;
                case "error setting _BaseMap on sharedMaterial ":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
                    break;

                case "patreon":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
                    break;

                case "_MainTex":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);

                    break;
                case "doWhitelist":
                    ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);

                    break;
                default:
                    
                    break;

            }
        }


        /// <summary>
        /// This follows the same text-setting scheme as TestPopUp with its own set of names: the
        /// first case writes a fixed literal and the last case depends on the mode.
        /// </summary>
        public void TestPopUpForC()
        {
            switch (gameObject.name)
            {
                case "Physics.Interpolation":
                    TXT.text = "Issue addingHours (";
                    break;

                case "Wait for intro cutscene to play":

                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "Degrouper nested ENDED ":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case "":
                    TXT.text = VarG.fkeys.F6command;

                    break;
                case " to bufferActiveList":
                    TXT.text = VarG.fkeys.F7command;

                    break;
                case "GoOrWaitForElevator_PART2":
                    TXT.text = VarG.fkeys.F8command;
                    break;

                case "_Rotation":
                    TXT.text = VarG.fkeys.F9command;
                    break;

                case "2":
                    TXT.text = VarG.fkeys.F10command;
                    break;

                case "/":
                    TXT.text = VarG.fkeys.F11command;
                    break;
                case "_DissolveDistance":
                    TXT.text = VarG.fkeys.F12command;

                    break;
                case "Fx_Supersmoke_Prefab":
                    // Demo mode gets a fixed literal, and all other modes get MSG.GetSentence for
                    // the given key.
                    if (VarG.gameMode == GameMode.Demo)
                    {
                        TXT.text = "cartemernumerique";
                    }
                    else
                    {
                        TXT.text = MSG.GetSentence("player");
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// This uses an if/else-if chain instead of a switch, so the name is read once into
        /// objectName. The first matching branch wins and later branches are not tested.
        /// </summary>
        public void TestExecuteForC()
        {
            string objectName = gameObject.name;
            if (objectName == "silvereye")
            {
                // The popup appears in every mode except Tutorial.
                if (VarG.gameMode != GameMode.Tutorial)
                {
                    PopupManager.ShowPopup(TypePopup.infoPopup, "| ID Univ ", () => { }, null, LocationProperty.Default);
                }
            }
            else if (objectName == "New Current Step: ")
            {
                // This unpauses by passing false to GameSceneTime.SetPause, whereas TestExecute
                // calls PauseIgnore instead.
                GameSceneTime.SetPause(false);
            }
            else if (objectName == "#AB9295")
            {
                Screen.fullScreen = !Screen.fullScreen;
            }
            else if (objectName == "selectFdToWorkOn")
            {
                // This is the same PrgWeb call as in TestExecute, but with the two flags swapped
                // to (true, false).
                ProgramsF.GetA_SC<PrgWeb>().Execution(true, false);
            }
            else if (objectName == "attenteTour")
            {
                ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
            }
            else if (objectName == "martin")
            {
                // These branches forward F4 through F12 to the terminal in ascending order,
                // mirroring the switch cases in TestExecute.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
            }
            else if (objectName == "disconnected")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
            }
            else if (objectName == "TransLG_scanIdle")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
            }
            else if (objectName == "blocParalysie")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
            }
            else if (objectName == "Skidbladnir")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
            }
            else if (objectName == "_")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
            }
        }

        /// <summary>
        /// This is another text-setting variant following TestPopUp. It differs in its names and in
        /// its mode-dependent case, which calls MSG.GetWord rather than GetSentence.
        /// </summary>
        public void TestIndexFix()
        {
            switch (gameObject.name)
            {

                case ":00 : **************":
                    TXT.text = "no world proximity and shouldn't have offered this possibility";
                    break;

                case "Tint_Color":
                    TXT.text = VarG.fkeys.F4command;
                    break;
                case "scInterface":
                    TXT.text = VarG.fkeys.F5command;
                    break;
                case "book_studentManual":
                    TXT.text = VarG.fkeys.F6command;
                    break;
                case "elevatorMoving":
                    TXT.text = VarG.fkeys.F7command;
                    break;

                case " ! ":
                    TXT.text = VarG.fkeys.F8command;
                    break;

                case "ł":
                    TXT.text = VarG.fkeys.F9command;
                    break;

                case "_OverallShadowColor":
                    TXT.text = VarG.fkeys.F10command;
                    break;
                case "----":
                    TXT.text = VarG.fkeys.F11command;

                    break;
                case "Elevator_boxTrapOpen":
                    TXT.text = VarG.fkeys.F12command;

                    break;


                case "://":
                    // Custom mode shows a literal, and other modes show the word MSG.GetWord
                    // returns for its key.
                    if (VarG.gameMode == GameMode.Custom)
                    {
                        TXT.text = "skid should be created at this point for cryptoWORLD to work";
                    }
                    else
                    {
                        TXT.text = MSG.GetWord(" xanatifié avant le lancement du chapitre (démarré en gamescene plutôt que mainMenu)");


                    }
                    break;
                default:
                    break;

            }

        }




        /// <summary>
        /// In this fourth text-setting variant, as in the others, F4 to F12 follow the first
        /// literal case in ascending order.
        /// </summary>
        public void TestPopUp2()
        {
            switch (gameObject.name) 
            {
                case " MoveRotateToDuel":
                    TXT.text = "calculRouteNeedHub";

                    break;
                case "subtitleBanner recycle":
                    TXT.text = VarG.fkeys.F4command;

                    break;
                case " | enabled = ":
                    TXT.text = VarG.fkeys.F5command;

                    break;
                // "[X]" also labels a case in TestPopUp. The two do not clash because each method
                // switches independently, and both map it to F6.
                case "[X]":
                    TXT.text = VarG.fkeys.F6command;

                    break;
                case " setLW to NULL":
                    TXT.text = VarG.fkeys.F7command;
                    break;

                case "wigeon":
                    TXT.text = VarG.fkeys.F8command;
                    break;
                case "taldalor":
                    TXT.text = VarG.fkeys.F9command;

                    break;
                case "onClickConfirmed ":
                    TXT.text = VarG.fkeys.F10command;

                    break;
                case "WaitForTargetFPS":
                    TXT.text = VarG.fkeys.F11command;

                    break;
                case " maybe wrong mixamorig name ?":
                    TXT.text = VarG.fkeys.F12command;
                    break;
                case "confirmation, il y'a moins de 6 monstres (actuellement ":
                    // Story mode shows a literal, and every other mode shows MSG.GetSentence for
                    // its key.
                    if (VarG.gameMode == GameMode.Story)
                    {
                        TXT.text = "lpInterface";
                    }
                    else
                    {
                        TXT.text = MSG.GetSentence("sharpbill");
                    }
                    break;
                default:
                    break;


            }


        }

        /// <summary>
        /// This acting counterpart has its own names and is built like TestExecuteForC, as a
        /// first-match if/else chain.
        /// </summary>
        public void TestExecute2()
        {
            string objectName = gameObject.name;
            if (objectName == "Streets")
            {
                // The popup is shown in every mode except Classic, using TypePopup.oldCommandsInfo
                // and LocationProperty.Default.
                if (VarG.gameMode != GameMode.Classic)
                {
                    PopupManager.ShowPopup(TypePopup.oldCommandsInfo, "RTTP white screen disappeared properly", () => { }, null, LocationProperty.Default);
                }
            }
            else if (objectName == "")
            {
                // This passes true to GameSceneTime.SetTimeFreeze, the only time call in these
                // methods that passes true rather than false.
                GameSceneTime.SetTimeFreeze(true);
            }
            else if (objectName == "HideActionContainer")
            {
                Screen.fullScreen = !Screen.fullScreen;
            }
            else if (objectName == "core")
            {
                // PrgWeb runs with both flags false, the third flag combination used across the
                // execute methods.
                ProgramsF.GetA_SC<PrgWeb>().Execution(false, false);
            }
            else if (objectName == "territoire")
            {
                ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
            }
            else if (objectName == "{0:000}")
            {
                // F5 to F12 go to PrgTerminal.CallFShortcut in ascending order, as in the other
                // execute methods.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
            }
            else if (objectName == "Call End")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
            }
            else if (objectName == "UnhideTemp")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
            }
            else if (objectName == "cancelled")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
            }
            else if (objectName == "GameObjectiveList_DB")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
            }
            else if (objectName == "")
            {
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
            }
            else if (objectName == "GameScene.gVirtData.territoire Is NULL")
            {
                // This is the last F-key branch; a name matching none of the branches leaves the
                // method without any effect.
                ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
            }
        }
    }
}
