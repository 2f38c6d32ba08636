/*
 * Maps a single command string to an in-game effect and reports whether it was recognised. One
 * static method switches on the whole string. Most cases print one fixed line in red or blue
 * through MSG.AffMultiple_OnCurrent, and some of them send it to OSTarget.@internal. Three case
 * groups read or change shared game state: the first checks VarG.gameMode, sets VarG.cipher and
 * switches on Television3D; the second branches on a Holovis file's lock and shows or hides button
 * signs; the last calls Skidbladnir.instance. The class keeps no state of its own, so callers rely
 * only on the returned bool.
 */
using UnityEngine;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{
/// <summary>
/// The class derives from MonoBehaviour, but ExecuteCommand is static, so callers reach it through
/// the type name with no scene instance.
/// </summary>
public class CommandsOther : MonoBehaviour
{
/// <summary>
/// Matching is exact and case-sensitive, with no trimming, so a command with extra spaces or
/// different casing lands in a different case. False is returned for the start group while a game
/// is already running, and for an unmatched command.
/// </summary>
public static bool ExecuteCommand(string cmd) {
// A C# string switch compares by value, character for character. A null cmd matches no case label
// and ends at default, so null returns false.
switch (cmd) {
// These seven stacked labels share the body on the last of them, so any one of them triggers the
// same game-mode check.
case "startGame":
case "targetNotSpecified":
case "newUser":
case "SwitchPupitreCam to type '":
case "play as one exchange value is null wheareas doPlayAsOne is enabled":
case "</color>\n":
// This runs only while VarG.gameMode is GameMode.None. The steps go in order: set the cipher flag,
// switch on the shared Television3D instance, then print the blue message. If a mode is active,
// nothing here runs and control falls to the return false below.
case "CH01_MONSTER_DOT": if (VarG.gameMode==GameMode.None) {VarG.cipher=true; Television3D.Instance.SwitchOn(); MSG.AffMultiple_OnCurrent("SET focus on ",MSGcolor.blue); return true;}
return false;
// Three stacked labels share one body. It branches on whether the SuperviseurMultiple Holovis file
// is locked, and returns true on both branches.
case "Play Music of ":
case "IN DESTRUCTION":
// A locked file prints one blue internal message and returns at once, so the sign changes are
// skipped. An unlocked file prints three diary lines (red, red, blue), shows the NoxMemory and
// OpenSpawnpoints sign groups and hides the OpenServiceFiles group. Each group is looked up
// through a different LocDisplayableREF method.
case "skidModuleDamaged": if (HolovisFile.GetFile(HolovisType.SuperviseurMultiple).locked) { MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("succeded"),MSGcolor.blue,OSTarget.@internal); return true;} MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("SkidFenleren_04"),MSGcolor.red); MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(""),MSGcolor.red); MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("-"),MSGcolor.blue); LocDisplayableREF.GetREF(LocDisplayable.NoxMemoryButtonSigns).Show(); LocDisplayableREF.FindREF(LocDisplayable.OpenSpawnpointsButtonSigns).Show(); LocDisplayableREF.GetREFByName(LocDisplayable.OpenServiceFilesButtonSigns).Hide();
return true;
// From here on, each case prints one fixed text and returns true whatever the game state. Cases
// that pass OSTarget.@internal route the text there; the rest use the two-argument form of the
// call.
case "bristlebill": MSG.AffMultiple_OnCurrent("LOOSE MATER CODES",MSGcolor.red);
return true;
// Labels that look like format patterns are matched as literal text. Only the exact command ":
// {0:000}" reaches this case; an input such as ": 007" goes to default.
case ": {0:000}": MSG.AffMultiple_OnCurrent("couldn't find tab, opening a new one",MSGcolor.blue);
return true;
case "jérèmie": MSG.AffMultiple_OnCurrent("[X]",MSGcolor.blue);
return true;
case "expose": MSG.AffMultiple_OnCurrent("",MSGcolor.red);
return true;
case "goshawk": MSG.AffMultiple_OnCurrent("stint",MSGcolor.red);
return true;
case "buildSkid": MSG.AffMultiple_OnCurrent("stint",MSGcolor.red);
return true;
// The printed text carries placeholders, but this call passes no values for them.
case "GetTerritoireReplika": MSG.AffMultiple_OnCurrent("{0:00}:{1:00}",MSGcolor.red);
return true;
case "_DissolveDistance": MSG.AffMultiple_OnCurrent("{0:00}:{1:00}",MSGcolor.red);
return true;
// The empty-string label catches a blank command and reports it as handled. A null command instead
// reaches default and returns false.
case "": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "ON DESTROY ": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "limite": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "[HIDENAME]": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
// Several neighbouring labels print the same text but are written as separate cases rather than
// stacked. Editing one message leaves the others unchanged.
case "Carthage": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "sim": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "status": MSG.AffMultiple_OnCurrent("miniWindow ",MSGcolor.red);
return true;
case "GameScene": MSG.AffMultiple_OnCurrent("|",MSGcolor.blue);
return true;
case "Editor Mode >> no any attack selected >> fallback on xanaHumanXanatif": MSG.AffMultiple_OnCurrent("galilee",MSGcolor.red);
return true;
case "taldalor": MSG.AffMultiple_OnCurrent(" - parameter: ",MSGcolor.blue,OSTarget.@internal);
return true;
case "Tween skid color to ": MSG.AffMultiple_OnCurrent("battleZoneTranslated",MSGcolor.blue);
return true;
case "close": MSG.AffMultiple_OnCurrent("battleZoneTranslated",MSGcolor.blue);
return true;
case "cloneErreurInCreation": MSG.AffMultiple_OnCurrent("the chars limit must be set to 35, at 50 the following text disappears if 50 chars are added",MSGcolor.red);
return true;
case "_Saturation": MSG.AffMultiple_OnCurrent("$",MSGcolor.red,OSTarget.@internal);
return true;
case "' by : ": MSG.AffMultiple_OnCurrent("RandomDnaAelitaBug ",MSGcolor.blue);
return true;
case "createMissionTitle2": MSG.AffMultiple_OnCurrent("Hyperscan3D_Rot",MSGcolor.red);
return true;
case "WHITELENS": MSG.AffMultiple_OnCurrent("drain core empêchée: pas assez de chances: ",MSGcolor.blue);
return true;
case "query_FifthSector_Co": MSG.AffMultiple_OnCurrent("drain core empêchée: pas assez de chances: ",MSGcolor.blue);
return true;
case "#A0CACA": MSG.AffMultiple_OnCurrent("' without imageUI, SpriteColorShiftRadial disabled.",MSGcolor.blue);
return true;
// "3" matches only that single character; "03" or " 3" falls to default because nothing is trimmed
// or parsed.
case "3": MSG.AffMultiple_OnCurrent("[X]",MSGcolor.red,OSTarget.@internal);
return true;
case "Kneel": MSG.AffMultiple_OnCurrent("[X]",MSGcolor.blue,OSTarget.@internal);
return true;
case "looking for none charamodel": MSG.AffMultiple_OnCurrent("Unity",MSGcolor.blue,OSTarget.@internal);
return true;
case "_EmissionColor": MSG.AffMultiple_OnCurrent("<color=#B93E41FF>",MSGcolor.red,OSTarget.@internal);
return true;
case "TotalCheckMoveOrders: ": MSG.AffMultiple_OnCurrent("originalLwTarget NOT SET!",MSGcolor.blue);
return true;
case "selectCategory": MSG.AffMultiple_OnCurrent(" for corresponding virtualShell ",MSGcolor.blue,OSTarget.@internal);
return true;
case "{0:00000}": MSG.AffMultiple_OnCurrent("2D_doorShutterUnlock",MSGcolor.red);
return true;
// The label "[X]" is the command itself, distinct from the cases above that print "[X]" as output.
case "[X]": MSG.AffMultiple_OnCurrent("[C_AFRICA]",MSGcolor.red,OSTarget.@internal);
return true;
case "memoryCacheXlost": MSG.AffMultiple_OnCurrent("",MSGcolor.red);
return true;
case "NewMazeTarget ": MSG.AffMultiple_OnCurrent("diaryfranz",MSGcolor.red,OSTarget.@internal);
return true;
case "PRE_LOAD - List AtmospherePresetList": MSG.AffMultiple_OnCurrent("selectionAutoForEBQ",MSGcolor.red);
return true;
case "impoRevirtInProgress": MSG.AffMultiple_OnCurrent("netcontrol not opened to set from load saveData",MSGcolor.blue);
return true;
case "MainCameraName": MSG.AffMultiple_OnCurrent("noTowerSelected",MSGcolor.red,OSTarget.@internal);
return true;
// Cases that print an empty string still return true, so the caller sees the command as handled
// even though the line shows no text.
case "set closest pupitre: ": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "jeremy": MSG.AffMultiple_OnCurrent("closeIdle",MSGcolor.blue,OSTarget.@internal);
return true;
case "Task_LOAD - StringValue COMPLETE: ": MSG.AffMultiple_OnCurrent("closeIdle",MSGcolor.blue,OSTarget.@internal);
return true;
case "incorrectValue": MSG.AffMultiple_OnCurrent("southPole",MSGcolor.red);
return true;
case ")": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "tskid": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "it": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "BitmapContent/Spritesheet/carteJeuPortraitSEA": MSG.AffMultiple_OnCurrent("clone",MSGcolor.blue,OSTarget.@internal);
return true;
case "en": MSG.AffMultiple_OnCurrent("é",MSGcolor.blue);
return true;
case "mousebird": MSG.AffMultiple_OnCurrent("[SUBJECT]",MSGcolor.blue);
return true;
case "marie-stuart": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "onCollide, tpsHoveredObject is Null (most probably because blocked by an Override with RemoveINTERACTIVITY)": MSG.AffMultiple_OnCurrent("",MSGcolor.red,OSTarget.@internal);
return true;
case "virtualShellDestroying": MSG.AffMultiple_OnCurrent(" SET OPEN true",MSGcolor.red,OSTarget.@internal);
return true;
// Labels containing markup such as colour tags are plain text to the switch, so the command must
// include the tag characters exactly.
case "<color=red>": MSG.AffMultiple_OnCurrent("poitiers",MSGcolor.red);
return true;
case "dddd": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "Monitor": MSG.AffMultiple_OnCurrent("",MSGcolor.blue,OSTarget.@internal);
return true;
case "cyberSpider2D": MSG.AffMultiple_OnCurrent("this actionF doesn't have energy profile",MSGcolor.red,OSTarget.@internal);
return true;
case "Holo3D_linkWindow": MSG.AffMultiple_OnCurrent("textLangage",MSGcolor.blue);
return true;
case " etp from ": MSG.AffMultiple_OnCurrent("textLangage",MSGcolor.blue);
return true;
case "overviewMode": MSG.AffMultiple_OnCurrent(" is not AttackTarget",MSGcolor.blue,OSTarget.@internal);
return true;
case "<color=cyan>Resetting List...</color>": MSG.AffMultiple_OnCurrent(" is not AttackTarget",MSGcolor.blue,OSTarget.@internal);
return true;
case " MoveEngager": MSG.AffMultiple_OnCurrent("OnBloqueurSet call Update ActionCard",MSGcolor.blue,OSTarget.@internal);
return true;
case "none": MSG.AffMultiple_OnCurrent("OnBloqueurSet call Update ActionCard",MSGcolor.blue,OSTarget.@internal);
return true;
case "VolumeMusicGroup_Crisis": MSG.AffMultiple_OnCurrent("XanaSendEnergy issue onStartCoroutine ",MSGcolor.blue,OSTarget.@internal);
return true;
case "{0:0000} | {1:0000}": MSG.AffMultiple_OnCurrent("XanaSendEnergy issue onStartCoroutine ",MSGcolor.blue,OSTarget.@internal);
return true;
case "<color=#E75BA1>[<b>": MSG.AffMultiple_OnCurrent("player",MSGcolor.red);
return true;
case "Scenes/": MSG.AffMultiple_OnCurrent("player",MSGcolor.red);
return true;
case "Screenshots": MSG.AffMultiple_OnCurrent("SNK_Poi_",MSGcolor.blue,OSTarget.@internal);
return true;
case "ae.cv": MSG.AffMultiple_OnCurrent("N",MSGcolor.red);
return true;
case "TODO animation manquante sur la fenêtre du docking shield si elle est ouverte + fenêtre skidControl": MSG.AffMultiple_OnCurrent("affCam ",MSGcolor.red);
return true;
case "Period": MSG.AffMultiple_OnCurrent("cryptosmasher",MSGcolor.red,OSTarget.@internal);
return true;
case "Remove timeUnits value is inferior to 0 and shouldn't": MSG.AffMultiple_OnCurrent("cryptosmasher",MSGcolor.red,OSTarget.@internal);
return true;
case "lgToCarthage.count ": MSG.AffMultiple_OnCurrent("cryptosmasher",MSGcolor.red,OSTarget.@internal);
return true;
case "_UN": MSG.AffMultiple_OnCurrent("Elevator3D.Instance.doorPressure >= 100",MSGcolor.red,OSTarget.@internal);
return true;
case "---": MSG.AffMultiple_OnCurrent("<mark=#4683BC20></line-indent>",MSGcolor.red,OSTarget.@internal);
return true;
case "after appear ": MSG.AffMultiple_OnCurrent("#E75280",MSGcolor.red);
return true;
// This label matches only a command that is a single newline character. Any other text followed by
// a newline matches no label.
case "\n": MSG.AffMultiple_OnCurrent("clone",MSGcolor.blue);
return true;
case "asia": MSG.AffMultiple_OnCurrent("clone",MSGcolor.blue);
return true;
case " already existing": MSG.AffMultiple_OnCurrent("aide",MSGcolor.red,OSTarget.@internal);
return true;
case "battleTxtDisappear": MSG.AffMultiple_OnCurrent("hub_",MSGcolor.red,OSTarget.@internal);
return true;
case "locChoice": MSG.AffMultiple_OnCurrent("Cannot find MeshRenderer for ",MSGcolor.red,OSTarget.@internal);
return true;
case "IsEditor": MSG.AffMultiple_OnCurrent("osToolbarScaleDown",MSGcolor.blue);
return true;
case "</size>\n ": MSG.AffMultiple_OnCurrent("limpkin",MSGcolor.blue);
return true;
case "container has more than 1 children!": MSG.AffMultiple_OnCurrent("noinit",MSGcolor.red,OSTarget.@internal);
return true;
case "teleportout": MSG.AffMultiple_OnCurrent("SafeMusicGroup",MSGcolor.red,OSTarget.@internal);
return true;
case "_OutlinePower": MSG.AffMultiple_OnCurrent("dockField_useTransmTooltip",MSGcolor.red,OSTarget.@internal);
return true;
// Identical output text can appear under different colours and targets. Here "$" is red on the
// default target, while another case prints "$" red to internal, so both arguments matter when
// merging cases.
case "cadreTransfConfirm": MSG.AffMultiple_OnCurrent("$",MSGcolor.red);
return true;
case "ON CLICK ": MSG.AffMultiple_OnCurrent("koel",MSGcolor.blue,OSTarget.@internal);
return true;
case "dLight_day": MSG.AffMultiple_OnCurrent("material skybox_",MSGcolor.red);
return true;
case "sc_punicwars_2_place": MSG.AffMultiple_OnCurrent("xanaIsAboutToAttack",MSGcolor.red);
return true;
// These two stacked labels call IsAvailable on the shared Skidbladnir instance and ignore its
// result, so true is returned whatever it reports. Skidbladnir.instance must already be assigned
// when either command arrives.
case "skidbladnir":
case "holoVis": Skidbladnir.instance.IsAvailable();
return true;
// Every command with no matching label lands here, including null, and yields false so the caller
// can try another handler or report an unknown command.
default:
return false;
}
        }}
}
