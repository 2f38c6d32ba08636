/*
 * Routes one console command to the map program. It rejects the command on its prefix or its
 * remote origin check, lets the program's min/max handler take it, toggles the program when there
 * are no arguments, and otherwise requires the program to be open. Six-token commands either act
 * on a named character or switch on the first argument to move the map camera, show or hide
 * monitors, open a popup or print a message. A four-token form requests sync info.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using VarE = IFSCL.Programs.PrgGMap.VarE;
using VarP = IFSCL.Programs.PrgGMap.VarP;
using LyokoAPI;
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine.Serialization;
namespace IFSCL.Programs
{
public class PrgGMapCMD
{
/// <summary>
/// Only the count of cmdValues is read. cutValeur0 is matched against character names and case
/// labels, and cutValeur1 is checked only in the four-token form.
/// </summary>
public static bool TryExecute(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
{
// Only the prefixes "fq", "taldalor" or no prefix reach this program; anything else is left to other
// handlers.
if(cutDebut != "fq" && cutDebut != "taldalor" && cutDebut != "")
{
return false;
}
// A failed origin check for OSTarget.MP2 stops the command before the program instance is fetched.
if(!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.MP2))
{
return false;
}
PrgGMap prgGMap = ProgramsF.GetA_SC<PrgGMap>();
// When OnCmd_MinMax returns true, that handler has taken the command and nothing below runs.
if(prgGMap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
{
return false;
}
// A count of 0 or 1 means no arguments, so the program toggles without needing to be open.
if(cmdValues.Length <= 1)
{
prgGMap.ExecuteOrClose();
return true;
}
// From here the count is at least 2, so the open state alone decides this check.
if(cmdValues.Length > 0 && !prgGMap.IsOpen(false))
{
GestionnaireProcedures.ShowProgramNotOpen();
return false;
}
if(cmdValues.Length == 6)
{
if(LyokoGuerrier.Exists(cutValeur0))
{
// While the telecom monitor is hidden, the command only shows it. The character lookup happens on
// a later command, once the monitor is displayed.
if(!prgGMap.graph.monitorTelecom.IsDisplayed())
{
GestionnaireProcedures.gmap_telecom.Show();
return true;
}
if(LyokoGuerrier.FindByName(cutValeur0).isKnownFromSC)
{
// Clicks the first portrait bound to this character. With no match, the method falls through to
// false.
foreach(PortraitPhoneLoc portraitPhoneLoc in PortraitPhoneLoc.liste)
{
if(portraitPhoneLoc.lg == LyokoGuerrier.GetByName(cutValeur0))
{
PortraitPhoneLoc.SimulateClick(portraitPhoneLoc.lg, false);
return false;
}
}
}
else
{
MSG.AffMultiple(MSG.GetWord("kolosse"), prgGMap.osTarget, MSGcolor.blue);
}
return false;
}
else
{
string text;
// Each group of labels triggers one map action. For example, "macro" resets the view and returns
// false.
switch(text = cutValeur0)
{
case "T":
case "restore submits seaVehicle":
case " called before it got fully spawned":
case "gardien":
case "SET_MACRO":
case "_Texture":
case "supersonar":
case "navskid":
case "CreateMonsters_GARAGE":
case "aelita":
case "over":
case "agrandImpo":
// The zoom needs the country to be known. Otherwise a yellow message is shown and the method
// returns true.
if(LocationPropertyInfo.IsCountryKnown(WorldType.winNG))
{
prgGMap.ZoomTo(GlobalMap3D.instance.ishiHouse.gameObject);
return false;
}
MSG.Aff("NEOROMA", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
return true;
case "macro":
case ".json":
prgGMap.ResetView();
return false;
case "obj_":
case "objectifLastReached =  of ":
if(LocationPropertyInfo.IsCountryVisited(WorldType.LOCA))
{
prgGMap.FlyTo(GlobalMap3D.instance.hermitage.gameObject);
return false;
}
MSG.Aff("TrySetLGcontrol ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
return false;
case "MonitorMeteor_Show":
case "GetOntoChair":
case "not found":
case "VolumeVoix":
prgGMap.MoveTo(GlobalMap3D.instance.woods.gameObject);
return false;
case "List Device":
case " to bufferInactiveList":
prgGMap.Select(GlobalMap3D.instance.factory.gameObject);
return true;
case "woodcreeper":
case "NEOROMA":
case "all":
prgGMap.ZoomTo(GlobalMap3D.instance.kadic.gameObject);
return false;
case "sourcecodepaste ==========\n":
case "waitingAgendaAnim":
case "cinemorphique_KADIC_RAINY_DAY":
case "ask":
case "{0:00}":
case "skid":
case "clear latest exchange":
case "0":
prgGMap.Centrer(GlobalMap3D.instance.petroChemicalPlant.gameObject);
return false;
case "alert_":
case "macroCompile SUCCESS ! bytes: ":
case "skidIsUnderAttack":
case "profile":
case "yellow":
case "masterVolume":
case "WaitEndTeleport_ToFadeOut from ":
prgGMap.Highlight(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
return false;
case "SELECT TAB For upperTab monitor item Type : ":
case "reset":
case "_3D":
case "towerBeingTakenByXana":
case "sheartail":
case "vcam_TempleMain":
case "sentenceTranslation_":
case "0000":
PopupManager.Open(TypePopup.MacroType, "towerrange", null, null);
return true;
case "N":
case "skidHull":
// In OPEN_SONAR mode with no alert, a thought bubble replaces the pylon monitor.
if(VarG.gameMode == GameMode.OPEN_SONAR && !MissionManager.HasAnyAlert())
{
BubbleThoughtManager.Show(BubbleT.SONAR_WARNING_Shrink, "Shrink", "SIGNAL fadeKnock");
}
else
{
prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
}
return true;
case "social":
case "ShowPointer":
case "bipolarCoordinates":
case "!= GetLyokoDirection().y: ":
prgGMap.graph.AddAndDisplayMonitor(RealMapItemType.none);
return false;
case "ruby":
case "0.0":
prgGMap.graph.HideMonitor(RealMapItemType.telecom);
return true;
case "tryBatchInSkid: ":
case "LOC_Cable":
case "towerrange":
case "meteore":
prgGMap.graph.HideMonitor(RealMapItemType.none);
return true;
case "persoInput.tip":
prgGMap.graph.HideMonitor(RealMapItemType.none);
return false;
// Any unmatched token gets a red message and returns true.
default:
MSG.Aff("connected", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
return true;
}
}
}
// This is reached with 2–5 or 7+ tokens. Only four tokens with matching arguments request the
// sync.
if(cmdValues.Length == 4 && (cutValeur0 == "T" || cutValeur0 == "macrocodeCompiler_Fold") && cutValeur1 == "\"")
{
prgGMap.AskSyncInfoFrom(SyncInfoOrigin.SC);
return true;
}
// Other counts do nothing and return true.
return true;
}
}
}
