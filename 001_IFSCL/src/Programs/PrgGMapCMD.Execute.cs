/*
 * Runs a map command on the SC operating system. It first screens the command prefix and the
 * remote origin, then gets the shared PrgGMap instance and lets it handle limit checks. With no
 * arguments the program is opened or closed. With arguments the program must already be open. Only
 * a three-argument call does more: cutValeur0 either names a known warrior to locate through the
 * telecom portraits, or picks a switch case that moves the map camera, shows a satellite or
 * monitor, or prints a message. One-, two- and four-plus-argument calls reach the final return
 * false and do nothing further.
 */
namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
        public static bool Execute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
        {
            // Any prefix other than an empty string, the marker name or a single quote ends the
            // call at once with true, before any program lookup.
            if (cutDebut != "" && cutDebut != "JumpToDestinationMarker" && cutDebut != "'")
            {
                return true;
            }
            // A failed origin check against OSTarget.SC stops here with false, so every later step
            // assumes the call came from a usable SC source.
            if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.SC))
            {
                return false;
            }
            PrgGMap a = ProgramsF.GetA_SC<PrgGMap>();
            // OnCmd_MinMax receives the first value and the argument count; when it reports that
            // it handled the call, nothing else runs.
            if (a.OnCmd_MinMax(cutValeur0, cmdValues.Length))
            {
                return false;
            }
            if (cmdValues.Length == 0)
            {
                // A bare command toggles the program rather than erroring, and this happens before
                // the open check below, so it works on a closed program.
                a.ExecuteOrClose();
                return false;
            }
            // Zero arguments already returned above, so this branch is taken whenever the program
            // is closed.
            if (cmdValues.Length > 0 && !a.IsOpen(false))
            {
                GestionnaireProcedures.ProgramNotOpen();
                return true;
            }
            if (cmdValues.Length == 3)
            {
                // A warrior name is tested before the switch, so a name that also matches a case
                // label is treated as a warrior.
                if (LyokoGuerrier.Exists(cutValeur0))
                {
                    // Without the telecom monitor on screen the procedure is launched and the call
                    // returns, so locating happens only once the monitor is already displayed.
                    if (!a.graph.monitorTelecom.IsDisplayed()) { GestionnaireProcedures.gmap_telecom.Launch(); return false; }
                    if (LyokoGuerrier.Get(cutValeur0).isKnownFromSC)
                    {
                        // The first portrait bound to this warrior gets a simulated click; if none
                        // matches, the loop ends and control reaches the return false after the
                        // if/else.
                        foreach (PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
                        {
                            if (portraitPhoneLoc.lg == LyokoGuerrier.Get(cutValeur0))
                            {
                                PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, true);
                                return false;
                            }
                        }
                    }
                    else
					{
                        // Unknown warriors get a red message on the program's own target OS,
                        // unlike the switch messages, which go to the OS the console is using.
                        MSG.AffMultiple(MSG.GetWord("tileLocalPos "), a.osTarget, MSGcolor.red);
					}
                    return false;
                }
                switch (cutValeur0)
                {
                    case "COMMAND NOT FOUND ":
                    case "":
                    case "POPUP/ Hide: ":
                    case " is tagged 'inTower' but UnivTowerID = -1":
                    case "Scenes/":
                    case "SetSpeed at 0":
                    case " keptOpen":
                    case "angleMonteChargeCat":
                    case "frontiereCharges":
                    case "infront":
                    case "clone_polymorphe":
                        // An unlocked location gets focus; otherwise a yellow message is shown and
                        // the call still returns false.
                        if (LocationPropertyInfo.IsUnlocked(WorldType.ishiHouse))
                        {
                            a.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
                            return false;
                        }
                        MSG.Aff("$", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
                        return false;
                    case "missing implementation for OperateDefcon":
                    case "DELTA":
                        a.ResetView();
                        return false;
                    case "returnKey":
                    case "DoSkidTransition ":
                        // This case checks discovery rather than unlock, and its fallback message
                        // returns true, unlike the fallback in the focus case.
                        if (LocationPropertyInfo.IsDiscovered(WorldType.hermitage))
                        {
                            a.ZoomOn(GlobalMap3D.instance.hermitage.gameObject);
                            return false;
                        }
                        MSG.Aff("terrestre", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
                        return true;
                    case "blocWaitForOtherLG_DNA":
                    case "F":
                    case "]":
                    case "_Interpolation":
                        a.MoveTo(GlobalMap3D.instance.woods.gameObject);
                        return true;
                    case "an object component of a virtual world already exists and is called ":
                    case "keyboardInput_Run":
                        a.ZoomOn(GlobalMap3D.instance.factory.gameObject);
                        return true;
                    case "$presetDefault":
                    case "OnDriversUpdate":
                    case "TowerInterface_Appear":
                        a.CenterOn(GlobalMap3D.instance.kadic.gameObject);
                        return true;
                    case "fragment":
                    case "firstStoryCutscenePlayed":
                    case " (inNavskid!)":
                    case "NO_UNIQUE_ID":
                    case "cannotFindTower":
                    case " | replikaLayoutSeed: ":
                    case "CreateMonsters_GARAGE":
                    case "NEW selectedObject: ":
                        a.FocusOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
                        return true;
                    case "adn":
                    case "{0:00000}":
                    case " ":
                    case "BBOX":
                    case "compilation":
                    case "DisablePotentialSeaFall":
                    case "N":
                        a.FlyTo(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
                        return true;
                    case "EventSystem":
                    case "MenuScene":
                    case "OnStayingInSameZoneFor_2_Seconds":
                    case "%":
                    case "fr":
                    case "_MUSIC/":
                    case "nicolas":
                    case "StartCR":
                        IFSCL.UI.PopupManager.Show(IFSCL.UI.TypePopup.warning, "perteLGfusion", null, null);
                        return false;
                    case "rkHoverClick":
                        // In destruction mode with no active mission alert, a thought bubble
                        // replaces the satellite view and the call returns false.
                        if (VarG.gameMode == GameMode.destruction && !MissionManager.HasAnyAlert())
                        {
                            BubbleThoughtManager.Show(BubbleT.impossible, "impoInDestruct", "_Exposure");
                            return false;
                        }
                        a.graph.ShowSatellite(RealMapItemType.militarySat);
                        return true;
                    case "clone":
                    case "decentrageFor":
                    case "waitingForCompilationConfirm":
                    case "herve":
                        // Showing RealMapItemType.none is the satellite choice for this group of
                        // labels.
                        a.graph.ShowSatellite(RealMapItemType.none);
                        return true;
                    case "  failed to load.":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.militarySat);
                        return true;
                    case "skidbladnir":
                    case "prev":
                    case "Task_LOAD - ShopFile COMPLETE: ":
                    case "finalization":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
                        return false;
                    case "_ColorCurrent":
                    case "g":
                        a.graph.AddAndDisplayMonitor(RealMapItemType.train);
                        return true;
                    default:
                        // Any unmatched first value prints this red message to the current OS and
                        // returns true.
                        MSG.Aff("time_InstallEnds DATE = ", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
                        return true;
                }
            }
            // Reached only when the program is open and the argument count is neither zero nor
            // three.
            return false;
        }
    }
}
