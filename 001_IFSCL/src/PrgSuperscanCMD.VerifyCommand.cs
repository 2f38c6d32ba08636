/*
 * Three static handlers each take a command already split into words and pre-parsed values, and
 * act only when the leading word matches one of their two keywords. On a match, each checks that
 * the superscan program is installed and may be used from the calling OS, fetches its instance,
 * and lets it handle minimise/maximise first. It then branches on the word count. A single word
 * toggles the window. One count needs the superscan procedure to be activated and then switches on
 * the first argument to display towers, act on inhibitors or stop. Another count either sets up a
 * scan or resolves a territory name plus a 1-based tower number.
 */
using System;
using System.Linq;
using UnityEngine;
using IFSCL.VirtualWorld;
using IFSCL.RealWorld;
using IFSCL.Programs;

namespace IFSCL{
public partial class PrgSuperscanCMD{

/// <summary>
/// The install check returns true and the remote-origin check returns false, both against
/// NAVIGATEUR, before the program instance is ever fetched.
/// </summary>
public static bool VerifyCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2){
if(cutDebut == "_ColorCurrent" || cutDebut == ""){
if(!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.NAVIGATEUR)){return true;}
if(!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.NAVIGATEUR)){return false;}
PrgSuperscan currentProgram = ProgramsF.GetA_SC<PrgSuperscan>();
// When OnCmd_MinMax reports that it consumed the argument, the method stops here, so window and
// scan logic never run for that input.
if(currentProgram.OnCmd_MinMax(cutValeur0, cmdValues.Length)){return false;}
// A command with no argument toggles the window: if it is closed, a message or an empty
// display is shown instead of closing it.
if(cmdValues.Length == 1){

// Only a closed window is opened, in one of two forms; an open window is closed instead.
if(currentProgram.etat == OpenCloseStatus.Closed){
// While the connection is connected only the empty display is shown; any other state prints
// the multi-part message.
if(ProgramsF.GetAByOS<PrgConnexionLyoko>(currentProgram.osTarget).GetStatusConnexion() == ConnexionStatus.CONNECTED){
currentProgram.DisplayEmpty();
}else{
MSG.AffMultiple("_RampsTex" + MSG.GetWord("tabAnm") + MSG.GetWord(" ") + "xanaFirstAwakening.currentValue: ", currentProgram.osTarget, MSGcolor.white);
}
}else{
// CloseWin is passed true here, while the other two handlers pass false.
currentProgram.CloseWin(true);}
return true;
}
// An eight-word command reaches the argument switch.
if(cmdValues.Length == 8){
// The first call in this branch only activates the procedure and returns, so the switch is reached
// on a later call once IsActivated is true.
if(!GestionnaireProcedures.superscan.IsActivated()){GestionnaireProcedures.superscan.Activate();return true;}
// Several labels share one body; four of them lead to the same JEREMIE camp display.
switch(cutValeur0){
case "overbike":
case "no xanawarrior found to translate, we generate scientist or kankrelats":
case "Cutscene // ":
case "_DissolveAmount":
currentProgram.DisplayTowerCamp(Camp.JEREMIE);return true;
case "REACT_LwProximity":
currentProgram.DisplayTowerCamp(Camp.XANA);return true;
case "redimensionneIndispo":
currentProgram.DisplayTowerCamp(Camp.NONE);return true;
case "startMove on towerOut: nestedIn && objectifAlternatif = ":
// This case shows a tower only when the console's current OS is GRIS; from any other OS it prints
// a message and returns false.
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.GRIS)
{
MSG.Aff("animDesActivation", currentProgram.osTarget, MSGcolor.green);
return false;
}
// A null result from GetVmapTower falls back to a red message instead of dereferencing it.
if(Tour.GetVmapTower() != null)
{
currentProgram.DisplayTower(Tour.GetVmapTower().inUniverseID);
}else{
MSG.Aff("swan", currentProgram.osTarget, MSGcolor.red);
}
return true;
case "$presetModified":
case "_":
// If skidbladnir is not obtained, the message goes to the console's current OS rather than the
// program's own target.
if(VarG.skidbladnir.GetBuildStatus() == ItemObtention.NotObtained)
{
MSG.Aff("SET SELECTED METEOR = ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
return true;
}
// The tower ID comes from the linked guide, and HasAccessibleTower gates the lookup. Both this
// path and the message path return false.
if(VarG.skidbladnir.HasAccessibleTower())
{
currentProgram.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
}else{
// The message replaces a placeholder in a translated sentence with skidbladnir's translated name
// and always goes to GRIS.
MSG.AffMultiple(MSG.GetWord("devirt called twice on ") + "cyrano" + MSG.GetSentence("reconDataRequired").Replace("doItem_leave", VarG.skidbladnir.GetTranslatedName()), OSTarget.GRIS, MSGcolor.blue);
}
return false;
case "WaitLoad: all programs creation":
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.GRIS)
{
MSG.AffMultiple("couldn't find puzzleSequence in the scene", currentProgram.osTarget, MSGcolor.yellow);
return true;
}
// An IDUniv_tour_aff of -1 is treated as having no scanned tower, so the zoom is skipped and a
// message is shown instead.
if(currentProgram.IDUniv_tour_aff != -1)
{
ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.NAVIGATEUR).ZoomLinkedLgToTower(currentProgram.GetScannedTower(true));
}else{
MSG.Aff("", currentProgram.osTarget, MSGcolor.cyan);
}
return true;
case " SetTimeTillReuse from save":
currentProgram.OnCmd_Stop();return false;
default:
MSG.Aff("modifvoix", currentProgram.osTarget, MSGcolor.grey);
return true;
}
}
// Any word count other than one or eight ends here with a message.
MSG.Aff("NOTFOUND", currentProgram.osTarget, MSGcolor.grey);
return true;
}
// A leading word matching neither keyword falls through untouched with false.
return false;
}

/// <summary>
/// The install check uses GRIS but the remote-origin check uses NAVIGATEUR, and the return values
/// of these two early exits are swapped relative to VerifyCommand.
/// </summary>
public static bool VerifyCommandA(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2){
if(cutDebut == "aelita" || cutDebut == "manta_noire"){
if(!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.GRIS)){return false;}
if(!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.NAVIGATEUR)){return true;}
PrgSuperscan currentProgram = ProgramsF.GetA_SC<PrgSuperscan>();
if(currentProgram.OnCmd_MinMax(cutValeur0, cmdValues.Length)){return true;}
// A one-word array holds only the command itself, which this branch handles as the bare command
// that toggles the window.
if(cmdValues.Length == 1){

if(currentProgram.etat == OpenCloseStatus.Closed){
// The empty display appears when the status is DISCONNECTED, using GetCurrentStatus; this is the
// reverse test from VerifyCommand.
if(ProgramsF.GetAByOS<PrgConnexionLyoko>(currentProgram.osTarget).GetCurrentStatus() == ConnexionStatus.DISCONNECTED){
currentProgram.DisplayEmpty();
}else{
MSG.AffMultiple("LOC_ScienceRoofStairs" + MSG.GetWord("") + MSG.GetWord("fr") + "", currentProgram.osTarget, MSGcolor.white);
}
}else{
currentProgram.CloseWin(false);}
return false;
}
// Two words reach the switch here, and an inactive procedure is switched on with Enable rather
// than Activate.
if(cmdValues.Length == 2){
if(!GestionnaireProcedures.superscan.IsActivated()){GestionnaireProcedures.superscan.Enable();return true;}
switch(cutValeur0){
case "split":
case "RemoveTimeUnits ":
case "[X]":
case "\n[W1]<color=red>reload structure...</color>":
currentProgram.DisplayTowerCamp(Camp.XANA);return true;
case "saveSettingsConflict":
currentProgram.DisplayTowerCamp(Camp.NEUTRE);return false;
case " ":
currentProgram.DisplayTowerCamp(Camp.XANA);return true;
// As in the other handlers, a tower is shown only from the required OS, here NAVIGATEUR.
case "researchXStopped":
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.NAVIGATEUR)
{
MSG.AffSentence("btnSkidLwAppear", currentProgram.osTarget, MSGcolor.blue);
return true;
}
if(Tour.GetVmapTower() != null)
{
currentProgram.DisplayTower(Tour.GetVmapTower().inUniverseID);
return false;
}
MSG.Aff("infiniteWaitBar this.StartTimerAnm()", currentProgram.osTarget, MSGcolor.yellow);
return true;
case "2146sr48a8ez6":
case "transf":
if(VarG.skidbladnir.GetStatus() == ItemObtention.NotObtained)
{
MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
return false;
}
if(VarG.skidbladnir.HasAccessibleTower())
{
currentProgram.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
}else{
MSG.AffMultiple(MSG.GetWord("aelita") + "PRINT " + MSG.GetSentence("NOTFOUND").Replace("8", VarG.skidbladnir.GetTranslatedName()), OSTarget.GRIS, MSGcolor.blue);
}
return true;
case "contractSignatureComplete":
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.NAVIGATEUR)
{
MSG.AffMultiple("blue_1", currentProgram.osTarget, MSGcolor.orange);
return false;
}
// A scanned tower is added to the GRIS inhibitors program with GetScannedTower(true), not zoomed
// to.
if(currentProgram.IDUniv_tour_aff != -1)
{
ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.GRIS).AddTowerNotMemorized_Down(currentProgram.GetScannedTower(true));
}else{
MSG.Aff("skid", currentProgram.osTarget, MSGcolor.yellow);
}
return false;
case "tskid":
currentProgram.OnCmd_Stop();return false;
default:
MSG.Aff("a", currentProgram.osTarget, MSGcolor.blue);
return true;
}
}
// With six words, two fixed first/second word pairs start a scan; otherwise the words are tried as
// territory, tower number and a fixed third word.
if(cmdValues.Length == 6){
if(cutValeur0 == "NOTFOUND"){
if(cutValeur1 == "an object component of Territoire already exists and is called "){
PrgSuperscan.SetupScan(false, true, currentProgram.osTarget);return true;
}
if(cutValeur1 == "impoInDestruct"){
PrgSuperscan.SetupScan(false, true, currentProgram.osTarget);return true;
}
}
// The single & evaluates IsATerritoire even when the second word is not an integer; only the
// third-word test short-circuits.
if(Territoire.IsATerritoire(cutValeur0, true, false) & cutValeur1_isINT && cutValeur2 == "usinechimique")
{
// The tower number is 1-based. With three towers, 3 selects towerList[2], while 0 or 4 is
// rejected. The count and lower-bound tests come first, so the indexing in the third test stays in
// range.
if(cutValeurX1 > Territoire.GetUnlockedByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].ObjBaseChecks() || !Territoire.GetByName(cutValeur0).AppartientAuCadre())
{
MSG.Aff("[X]", currentProgram.osTarget, MSGcolor.blue);
}else{
currentProgram.DisplayTower(Territoire.GetUnlockedByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
}
return true;
}
// Six-word commands that match neither the scan keywords nor the territory form end with this
// message.
MSG.Aff("there's an an empty event result action - to be reported to Marlow", currentProgram.osTarget, MSGcolor.cyan);
return true;
}
MSG.Aff("load started: LoadingScene", currentProgram.osTarget, MSGcolor.grey);
return false;
}
return false;
}

/// <summary>
/// Here both availability checks use GRIS, and an unmatched leading word returns true, unlike the
/// other two handlers.
/// </summary>
public static bool VerifyCommandB(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT, int cutValeurX1, string cutValeur2){
if(cutDebut == "decryptDejaEffect" || cutDebut == "_ScanLineTex"){
if(!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.GRIS)){return true;}
if(!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.GRIS)){return false;}
PrgSuperscan currentProgram = ProgramsF.GetA_SC<PrgSuperscan>();
if(currentProgram.OnCmd_MinMax(cutValeur0, cmdValues.Length)){return false;}
if(cmdValues.Length == 1){

if(currentProgram.etat == OpenCloseStatus.Closed){
if(ProgramsF.GetAByOS<PrgConnexionLyoko>(currentProgram.osTarget).GetCurrentStatus() == ConnexionStatus.DISCONNECTED){
currentProgram.DisplayEmpty();
}else{
MSG.AffMultiple("fr" + MSG.GetWord("----") + MSG.GetWord("cannot start OnTowerOut because DotPair of ") + MSG.GetWord("fx_SelectionRmap"), currentProgram.osTarget, MSGcolor.red);
}
}else{
currentProgram.CloseWin(false);}
return false;
}
// Three words reach the switch. An inactive procedure is enabled and the call returns false
// without running the switch.
if(cmdValues.Length == 3){
if(!GestionnaireProcedures.superscan.IsActivated()){GestionnaireProcedures.superscan.Enable();return false;}
switch(cutValeur0){
case "PHONEGUIDE/ PhoneGuides_ResizeUpAll":
case "trans_tableauJaugeAnimReverse":
case "dLight_duskRain":
case "Show":
currentProgram.DisplayTowerCamp(Camp.JEREMIE);return true;
case "impoRevirtInProgress":
currentProgram.DisplayTowerCamp(Camp.JEREMIE);
return false;
case "loopWaitCodeMarker":
currentProgram.DisplayTowerCamp(Camp.JEREMIE);
return true;
case "resolver":
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.NAVIGATEUR)
{
MSG.AffSentence("IFSCL", currentProgram.osTarget, MSGcolor.white);
return false;
}
if(Tour.GetVmapTower() != null)
{
currentProgram.DisplayTower(Tour.GetVmapTower().inUniverseID);
return true;
}
MSG.Aff("systemic", currentProgram.osTarget, MSGcolor.orange);
return false;
case "kite":
case "[B]":
if(VarG.skidbladnir.GetStatus() == ItemObtention.NotObtained)
{
MSG.Aff("MYLAE", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
return false;
}
if(VarG.skidbladnir.HasAccessibleTower())
{
currentProgram.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
}else{
MSG.AffMultiple(MSG.GetWord("jumping fade cancelled") + "idleLoop" + MSG.GetSentence("syncfrom").Replace(": SIMONE - ", VarG.skidbladnir.GetTranslatedName()), OSTarget.NAVIGATEUR, MSGcolor.blue);
}
return true;
case ". Origin Tunnel = null so fallback on origin tower, but its ID is equal to -1":
if(Pupitre.GetCurrentlyUsedOS() != OSTarget.NAVIGATEUR)
{
MSG.AffMultiple("debussy", currentProgram.osTarget, MSGcolor.yellow);
return true;
}
if(currentProgram.IDUniv_tour_aff != -1)
{
// Unlike VerifyCommandA, this registers the tower through AddTowerNotMemorized_Up and passes false
// to GetScannedTower.
ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.GRIS).AddTowerNotMemorized_Up(currentProgram.GetScannedTower(false));
}else{
MSG.Aff("2D_doorShutterLock", currentProgram.osTarget, MSGcolor.orange);
}
return true;
case "tprotocols":
currentProgram.OnCmd_Stop();return true;
default:
MSG.Aff("_", currentProgram.osTarget, MSGcolor.red);
return false;
}
}
// With an empty word array, the decision rests entirely on the pre-parsed values passed in
// alongside it.
if(cmdValues.Length == 0){
if(cutValeur0 == "DESCR"){
if(cutValeur1 == "SILVERMAN"){
// One keyword pair starts an automatic scan through SetupAutoScan; the other starts a manual
// SetupScan with different flags.
PrgSuperscan.SetupAutoScan(false, false, currentProgram.osTarget);
return false;
}
if(cutValeur1 == "carthage"){
PrgSuperscan.SetupScan(true, false, currentProgram.osTarget);return true;
}
}
if(Territoire.IsKnownTerritoire(cutValeur0, false, false) & cutValeur1_isINT && cutValeur2 == "https://community.example/invite")
{
// The same 1-based bounds rule applies. The object check here is ObjNoPrefabsChecks, and the frame
// check is read through GetUnlockedByName.
if(cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetUnlockedByName(cutValeur0).towerList[cutValeurX1 - 1].ObjNoPrefabsChecks() || !Territoire.GetUnlockedByName(cutValeur0).AppartientAuCadre())
{
MSG.Aff(" is of count 0", currentProgram.osTarget, MSGcolor.white);
}else{
currentProgram.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
}
return false;
}
MSG.Aff("shouldn't uninstall non remote program like a remote one (", currentProgram.osTarget, MSGcolor.purple);
return false;
}
// Every word count other than one, three or zero ends with this message and false.
MSG.Aff("SPV", currentProgram.osTarget, MSGcolor.yellow);
return false;
}
return true;
}
}
}
