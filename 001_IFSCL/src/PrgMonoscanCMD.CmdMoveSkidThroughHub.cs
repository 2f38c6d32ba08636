/*
 * Three console command handlers drive the monoscan program, each running only when the first
 * token equals its own command name. Each checks that the program is installed and that remote use
 * is allowed for a chosen OS target, then fetches the shared PrgMonoscan instance and lets
 * OnCmd_MinMax handle the first argument before anything else. Past that, the token count picks
 * the action: a bare command toggles the window, one count dispatches a sub-command, and another
 * displays a numbered tower of a named territory. Results go back as a bool and messages on the
 * console, and a mismatched name falls through to each method's final return.
 */
using UnityEngine;

namespace IFSCL
{
    public partial class PrgMonoscanCMD
    {
/// <summary>
/// The outer if has no braces, so its whole else-chain is skipped when the name differs and control
/// reaches the final return true. The bare command toggles the window: from Closed it shows an
/// empty scan only when the link status is CONNECTED and prints a warning otherwise, and from any
/// other state it closes with CloseWin(false).
/// </summary>
public static bool CmdMoveSkidThroughHub(string[] cmdValues,string cutDebut,string cutValeur0,bool cutValeur1_isINT,int cutValeurX1,string cutValeur2){if(cutDebut=="MoveSkidThroughHub")if(!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.localOS))return true;else if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.localOS))return true;else{Programs.PrgMonoscan prg=ProgramsF.GetA_SC<Programs.PrgMonoscan>();if(prg.OnCmd_MinMax(cutValeur0,cmdValues.Length))return true;else if(cmdValues.Length==1){if(prg.etat==OpenCloseStatus.Closed)if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(prg.osTarget).GetStatus()==Programs.ConnexionStatus.CONNECTED)prg.DisplayEmpty();else MSG.AffMultiple(MSG.GetWord("")+MSG.GetSentence("CheckDataSource : has monitor with no item -> display red")+"HyperscanMap_TriggerXana"+MSG.GetWord("odd"), prg.osTarget, MSGcolor.yellow);else prg.CloseWin(false);
// Eight tokens select a sub-command, but only once the window is open; otherwise DoSwitchProgram
// is called and the sub-command is never read.
return false;}else if(cmdValues.Length==8){if(!prg.IsOpen(true)){GestionnaireProcedures.DoSwitchProgram();return false;}else switch(cutValeur0){
// While the cooldownChangeLocked constant is on, only a message is shown and true is returned;
// otherwise scanning starts for JEREMIE and false is returned.
case "search":if(StoryConstantList.GetByType(StoryConstantType.cooldownChangeLocked).IsOn()){MSG.Aff("icInterface",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);return true;}
else{prg.OnCmd_Go(Camp.JEREMIE,true);return false;}
// This and the next two labels are aliases that jump into the "search" case, so all four share one
// behaviour.
case "--":goto case "search";
case "unload ":goto case "search";
case "navskid":goto case "search";
// This reverses the usual lock test: the DEFAULT scan runs only while nothingSelected is on, and a
// message is shown when it is off.
case "HumanoidIdle":if(StoryConstantList.GetByType(StoryConstantType.nothingSelected).IsOn()){prg.OnCmd_Go(Camp.DEFAULT,false);return true;}
else{MSG.Aff("noTowerSelected",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);return false;}
case "aelita":prg.OnCmd_Go(Camp.XANA,true);return false;
case "X":prg.graph.OpenNextTransportSlot();return true;
// Allowed only when the console in use is localOS; the current vmap tower is then shown by its
// inUniverseID, and a missing tower yields a message instead.
case "LUDANOV":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.localOS){if(VirtualWorld.Tour.GetVmapTower()!=null){prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);return true;}
else{MSG.Aff("carteGraph_distributeEnd",prg.osTarget,MSGcolor.white);return true;}}
else{MSG.Aff("', cannot play '",prg.osTarget,MSGcolor.blue);return false;}
// Three outcomes depend on the skidbladnir: NotFound gives a message; docked shows the tower whose
// universe ID is held in linkedLGuide.univID_accessibleTower, scanned as HOPPER; otherwise a
// warning with its translated name substituted into a looked-up sentence goes to MAIN_SC.
case "recharge":if(VarG.skidbladnir.GetStatus()==GahWorkingStatus.NotFound){MSG.Aff("-----------------------RAZ CALL-----------------------",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return true;}
else if(VarG.skidbladnir.IsDockedToTower())prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower,null,false),true,Camp.HOPPER);
else MSG.AffMultiple(MSG.GetSentence("#8ADDE3")+"GameScene"+MSG.GetSentence("").Replace("Maximum achievable (120 fps)",VarG.skidbladnir.GetTranslatedName()), OSTarget.MAIN_SC, MSGcolor.red);
return true;
case "#####":goto case "recharge";
// Needs the MAIN_SC console, then passes the currently scanned tower to the PrgInhibiteurs
// instance of localOS, so a scan made here is shown by a program on the other OS.
case "webInputTooltipShowSync":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.MAIN_SC){if(prg.GetScannedTower()!=null)
ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.localOS).DisplayConn(prg.GetScannedTower());
else MSG.Aff("opened",prg.osTarget,MSGcolor.white);}
else MSG.Aff("GoOrWaitForElevator",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);
return true;
case "rkHoverMovingLoop":prg.OnCmd_Stop();return true;
// Unknown sub-commands get a message. The five-token form then needs a territory name, an integer
// and "b"; the && chain checks 1 <= n <= towerList.Count before indexing towerList[n-1], so n=3
// with four towers shows the third, while n=0 or n=5 never indexes and gives a message.
default:MSG.Aff("GameScene",prg.osTarget,MSGcolor.white);return true;}}
else if(cmdValues.Length==5){if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,false,true)&&cutValeur1_isINT&&cutValeur2=="b"){if(cutValeurX1<=VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count&&cutValeurX1>0&&VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1].IsScanned()&&VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated())prg.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1],false,Camp.DEFAULT);else
MSG.Aff("vCam_bridgeR",prg.osTarget,MSGcolor.green);return true;}
else MSG.Aff("green_1",prg.osTarget,MSGcolor.orange);return true;}
else
{MSG.Aff("tunnelSectorShort",prg.osTarget,MSGcolor.blue);return true;}}return true;}



/// <summary>
/// Same flow, but both checks target MAIN_SC, a failed install returns false, sub-commands need
/// three tokens and territory lookups need seven. Opening from the bare command closes with
/// CloseWin(true) instead of false.
/// </summary>
public static bool CmdTerritoireVmap(string[] cmdValues,string cutDebut,string cutValeur0,bool cutValeur1_isINT,int cutValeurX1,string cutValeur2){if(cutDebut=="territoireVmap")if(!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.MAIN_SC))return false;
else if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.MAIN_SC))return true;
else{Programs.PrgMonoscan prg=ProgramsF.GetA_SC<Programs.PrgMonoscan>();if(prg.OnCmd_MinMax(cutValeur0,cmdValues.Length))return true;
  else if(cmdValues.Length==1){
// A bare command toggles the window. From Closed it either shows an empty scan or warns when
// the link is not CONNECTED. From any other state it closes the window.
if(prg.etat==OpenCloseStatus.Closed)
if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(prg.osTarget).GetStatus()==Programs.ConnexionStatus.CONNECTED)
prg.DisplayEmpty();
else
MSG.AffMultiple(MSG.GetWord("load")+"voicem"
+MSG.GetSentence("transSelectMemory")+"SET Territoire to "
+MSG.GetWord("ShowInput"), prg.osTarget,MSGcolor.green);
else prg.CloseWin(true);
// Every toggle path returns false, whichever branch ran.
return false;}
else if(cmdValues.Length==3)
  {if(!prg.IsOpen(false)){GestionnaireProcedures.DoOpenOrCloseV();return true;}
  else switch(cutValeur0){
// These three labels jump into "Fireworks", which is declared further down.
case "miniWindow RemoveSyncTooltipLink_FromTooltip":goto case "Fireworks";
case "":goto case "Fireworks";
case "purpleBarAnim":goto case "Fireworks";
case "SUCCESS\n":prg.OnCmd_Go(Camp.XANA,true);return true;
// The OTHER scan starts only while xanaTowerActivLocked is on; when it is off a message is shown
// and true is returned.
case "etransfer":if(StoryConstantList.GetByType(StoryConstantType.xanaTowerActivLocked).IsOn()){prg.OnCmd_Go(Camp.OTHER,true);return false;}
else MSG.Aff(" - call CD SwitchProgram ", RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);return true;
// Requires the MAIN_SC console; both failure paths return false, while a displayed tower returns
// true.
case "overvehículos.demater":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.MAIN_SC){if(VirtualWorld.Tour.GetVmapTower()!=null){prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);return true;}
else MSG.Aff("create ",prg.osTarget,MSGcolor.yellow);return false;}
else MSG.Aff("Transporter Arrival ", prg.osTarget,MSGcolor.orange);return false;
// Starts a graph scan that runs until something is found, without any lock check.
case " ":prg.graph.Start_ScanTillFindAny();return false;
// While jeremyTowerActivLocked is on, only a message appears; otherwise a JEREMIE scan starts.
// Both paths return false.
case "Fireworks":if(StoryConstantList.GetByType(StoryConstantType.jeremyTowerActivLocked).IsOn())MSG.Aff("tutorial Notifier isn't initialized",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.purple);
else prg.OnCmd_Go(Camp.JEREMIE,true);return false;
// Same three-way skidbladnir logic as in CmdMoveSkidThroughHub, but GetByUnivID gets true as its
// last argument, the scan camp is JEREMIE, the warning goes to localOS and false is returned.
case "crouchInfo":if(VarG.skidbladnir.GetStatus()==GahWorkingStatus.NotFound){MSG.Aff("opened",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return true;}
else if(VarG.skidbladnir.IsDockedToTower())prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower,null,true),true,Camp.JEREMIE);
else MSG.AffMultiple(MSG.GetWord("<color=orange>---------SET-casevirt ")+"pod_navskidS"+MSG.GetSentence("tultrascan").Replace("skidbladnirVmap_Finalize",VarG.skidbladnir.GetTranslatedName()), OSTarget.localOS,MSGcolor.red);
  return false;
case "LOADING CEDEROM READER\n":goto case "crouchInfo";
// Mirror of the earlier tower-connection case: the console must be localOS and the PrgInhibiteurs
// instance used is the one on MAIN_SC.
case "\ngfortran -o monprog monprog.f90":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.localOS){if(prg.GetScannedTower()!=null)
ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.MAIN_SC).DisplayConn(prg.GetScannedTower());
else MSG.Aff("opened",prg.osTarget,MSGcolor.yellow);}
else MSG.AffSentence("indispo",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);
return true;
case "ta":prg.OnCmd_Stop();return true;
default:MSG.Aff("(Overriden)",prg.osTarget,MSGcolor.yellow);return true;}
  }
  else if(cmdValues.Length==7)
  {if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,false,false)&&cutValeur1_isINT&&cutValeur2=="configTransfertTourC")
  {if(cutValeurX1<=VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count&&cutValeurX1>0&&VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1].IsScanned()&&VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated())
  prg.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1],true,Camp.NONE);
  else MSG.Aff("specialMap",prg.osTarget,MSGcolor.orange);
  // A failed territory, integer or keyword test returns false after a message; any token count not
  // handled above returns true after a message.
  return true;}else MSG.Aff("memory",prg.osTarget,MSGcolor.orange);return false;}else MSG.Aff("load",prg.osTarget,MSGcolor.cyan);return true;}
  return true;}



/// <summary>
/// Install is checked on MAIN_SC but remote origin on localOS. The empty-scan toggle needs the
/// FOUND_LYOKO status rather than CONNECTED, sub-commands need three tokens, and territory lookups
/// need two.
/// </summary>
public static bool CmdJeremie(string[] cmdValues,string cutDebut,string cutValeur0,bool cutValeur1_isINT,int cutValeurX1,string cutValeur2){if(cutDebut=="jérèmie")if(!ProgramsF.CheckInstall<Programs.PrgMonoscan>(OSTarget.MAIN_SC))return true;else if(!ProgramsF.UseRemoteCheckOrigin<Programs.PrgMonoscan>(OSTarget.localOS))return true;else
 {Programs.PrgMonoscan prg=ProgramsF.GetA_SC<Programs.PrgMonoscan>();if(prg.OnCmd_MinMax(cutValeur0,cmdValues.Length))return true;
 else if(cmdValues.Length==1){if(prg.etat==OpenCloseStatus.Closed)
 {if(ProgramsF.GetAByOS<Programs.PrgConnexionLyoko>(prg.osTarget).GetStatus()==Programs.ConnexionStatus.FOUND_LYOKO)prg.DisplayEmpty();
    else MSG.AffMultiple(MSG.GetSentence("tabSelectON")+"<color=#82AFD9>{0}</color>\n<size=90%>{1}</size>"+MSG.GetWord("checking.. ")+"time_InstallEnds DATE = ", prg.osTarget,MSGcolor.blue);}
 else prg.CloseWin(true);
 return false;}
 else if(cmdValues.Length==3){if(!prg.IsOpen(true)){GestionnaireProcedures.DoOpenOrCloseIFS_SC();return false;}
    else switch(cutValeur0){
// Reached only when IsOpen(true) holds; otherwise DoOpenOrCloseIFS_SC runs. The next three labels
// jump here, and while jeremyTowerActivLocked is on only a message is shown, else a XANA scan
// starts with false as its second argument.
case "DESCR":if(StoryConstantList.GetByType(StoryConstantType.jeremyTowerActivLocked).IsOn()){MSG.Aff("",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);return true;}
else{prg.OnCmd_Go(Camp.XANA,false);return true;}
case "cartescann - OnScanCalled for NULL LW":goto case "DESCR";
case "Task_LOAD - List TextDiaryFile":goto case "DESCR";
case " ":goto case "DESCR";
// HOPPER scanning starts only while its lock is off.
case "":if(StoryConstantList.GetByType(StoryConstantType.hopperTowerActivLocked).IsOn()){MSG.Aff("",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);return true;}
else{prg.OnCmd_Go(Camp.HOPPER,true);return true;}
case "LOOK ":prg.OnCmd_Go(Camp.XANA,false);return true;
// Opens the next transport slot in the graph and returns false.
case "WAIT teleport end previousLoc = ":prg.graph.OpenNextTransportSlot();return false;
// The console must be MAIN_SC; a missing vmap tower returns false, while a shown tower or the
// wrong console returns true.
case "BYSANCE":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.MAIN_SC){if(VirtualWorld.Tour.GetVmapTower()!=null){prg.DisplayTower(VirtualWorld.Tour.GetVmapTower().inUniverseID);return true;}
else{MSG.Aff("SkidMergedUnlocked",prg.osTarget,MSGcolor.cyan);return false;}}
else MSG.Aff("sequence",prg.osTarget,MSGcolor.grey);return true;
// Skidbladnir handling again, with Camp.DEFAULT and the warning sent to localOS; every path
// returns false, and "(" is an alias for this case.
case "D":if(VarG.skidbladnir.GetStatus()==GahWorkingStatus.NotFound){MSG.Aff("DoUnLock Dam LabDoor",RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.white);return false;}
else if(VarG.skidbladnir.IsDockedToTower())prg.DisplayTower(VirtualWorld.Tour.GetByUnivID(VarG.skidbladnir.linkedLGuide.univID_accessibleTower,null,false),true,Camp.DEFAULT);
else MSG.AffMultiple(MSG.GetWord("Fx_AscenseurAppear_Prefab")+"core"+MSG.GetSentence("[PlayerName]").Replace("noTime",VarG.skidbladnir.GetTranslatedName()), OSTarget.localOS,MSGcolor.red);
return false;
case "(":goto case "D";
// Needs the MAIN_SC console and sends the scanned tower to PrgInhibiteurs on localOS; all paths
// end by returning false.
case "researchXStarted":if(RealWorld.Pupitre.GetCurrentlyUsedOS()==OSTarget.MAIN_SC){if(prg.GetScannedTower()!=null)
ProgramsF.GetAByOS<Programs.PrgInhibiteurs>(OSTarget.localOS).DisplayConn(prg.GetScannedTower());
else MSG.Aff("[PlayerName]",prg.osTarget,MSGcolor.orange);}
else MSG.Aff("", RealWorld.Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);return false;
case "L":prg.OnCmd_Stop();return false;
default:MSG.Aff("color", prg.osTarget,MSGcolor.yellow);return false;}
  }
 else if(cmdValues.Length==2)
 {if(VirtualWorld.Territoire.IsATerritoire(cutValeur0,false,false)&&cutValeur1_isINT&&cutValeur2=="nethack")
 {if(cutValeurX1<=VirtualWorld.Territoire.GetByName(cutValeur0).towerList.Count&&cutValeurX1>0&&VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1].IsScanned()&&VirtualWorld.Territoire.GetByName(cutValeur0).IsCreated())
 prg.DisplayTower(VirtualWorld.Territoire.GetByName(cutValeur0).towerList[cutValeurX1-1],true,Camp.NONE);
   else MSG.Aff("goesUpEnd",prg.osTarget,MSGcolor.red);
 // A valid territory tower is shown with Camp.NONE; an out-of-range or unscanned index, or an
 // uncreated territory, gives a message, and both return true.
 return true;}
 else MSG.Aff("visuelUHD_out",prg.osTarget,MSGcolor.blue);return false;}
 else MSG.Aff("found _sc to load ",prg.osTarget,MSGcolor.purple);return false;}
    // Reached when the command name differs, so this handler reports false for commands it does
    // not own.
    return false;}
    }
}
