/*
 * Maps this GameObject's name to an action for an on-screen button, so one component class serves
 * many buttons that differ only by name. The two refresh methods write a label into TXT, either
 * fixed text or the command string bound to an F-key slot in VarG.fkeys. The five click handlers
 * run the matching action: a GameSceneTime call, a fullscreen toggle, the web or terminal program,
 * an F-key command replayed through the terminal, or a popup gated by game mode. Every method
 * reads the name afresh on each call, and a name matching no case does nothing.
 */
using UnityEngine;
using IFSCL.UI;
using IFSCL.Programs;
namespace IFSCL { public partial class UpperButton : MonoBehaviour { public void RefreshLabelAlternate()
{
// The string switch compares exactly and case-sensitively, so a stray space or different capital
// falls through every case and leaves TXT unchanged.
string OBSTRING = gameObject.name; switch(OBSTRING){
case ("megatank"):
	// Fixed text, not taken from the key bindings, so rebinding F-keys never changes this label.
	TXT.text = "kolosse";
	break;
case ("en-US"):
	// The label copies the F4 binding string at the moment of the call; if VarG.fkeys changes
	// later, the text stays stale until this method runs again.
	TXT.text = VarG.fkeys.F4command;
	break;
case ("Fail to UpdateText of countdown '"):
	TXT.text = VarG.fkeys.F5command;
	break;
case ("EmbarquementCircle_Appear"):
	TXT.text = VarG.fkeys.F6command;
	break;
case ("crbTXT_idle"):
	TXT.text = VarG.fkeys.F7command;
	break;
case (" "):
	TXT.text = VarG.fkeys.F8command;
	break;
case (" on OS "):
	TXT.text = VarG.fkeys.F9command;
	break;
case ("manta"):
	TXT.text = VarG.fkeys.F10command;
	break;
case ("waytower"):
	TXT.text = VarG.fkeys.F11command;
	break;
case ("Destroy gameEvent "):
	TXT.text = VarG.fkeys.F12command;
	break;
} } public void HandleClick()
{
// tRUE is only a local copy of true, used as the argument to GameSceneTime and as the comparand in
// the fullscreen toggle below.
bool tRUE = true;string OBSTRING = gameObject.name; switch(OBSTRING){
case ("navskidR"):
	GameSceneTime.__BB_OBFUSCATOR_8(tRUE);
	break;
case ("graph grille not found"):
	// Testing for inequality with true yields the opposite value, so each click switches between
	// fullscreen and windowed.
	Screen.fullScreen = Screen.fullScreen != tRUE;
	break;
case ("carthage"):
	// Opens the web program with the flags (true, false); the handlers differ here only in which
	// pair of these two flags they pass.
	ProgramsF.GetA_SC<PrgWeb>().Execution(true,false);
	break;
case ("\n"):
	// The terminal instance is fetched through ProgramsF.GetA_SC at click time rather than cached
	// in this component.
	ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
	break;
case ("confirmDevirt of "):
	// The command is read from VarG.fkeys when clicked, so a rebinding takes effect on the next
	// click even if the label, set by RefreshLabel, still shows the older string.
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
	break;
case ("<color=#DDE3E5>"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
	break;
case ("btnBack"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
	break;
case ("_optimGenerativ"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
	break;
case ("[X]"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
	break;
case ("Cutscene // cannot find manholePark"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
	break;
case ("Grounded"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
	break;
case ("boolValue"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
	break;
case ("IFSCL "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
	break;
case ("purple_1"):
// In Demo mode the click has no effect; every other mode opens the quizAlpha_9B popup, handing it
// PopupAction.
if(VarG.gameMode != GameMode.Demo)
{
#pragma warning disable
	PopupManager.__BB_OBFUSCATOR_39 (TypePopup.quizAlpha_9B,"", PopupAction,null,LocationProperty.units);
#pragma warning restore
}
	break;
} } public void HandleClickPause()
{
bool tRUE = true;string OBSTRING = gameObject.name; switch(OBSTRING){
case ("aelitaWillTakeCare"):
	// Passes false, unlike the GameSceneTime calls in HandleClick and HandleClickSkip, which pass
	// true.
	GameSceneTime.EnablePauseAndFreeze(false);
	break;
case ("players"):
	// Testing for inequality with true yields the opposite value, so each click switches between
	// fullscreen and windowed.
	Screen.fullScreen = Screen.fullScreen != tRUE;
	break;
case ("DoFxEntry"):
	// Same web-program call as in HandleClickResume, with both flags true.
	ProgramsF.GetA_SC<PrgWeb>().Execution(true,true);
	break;
case ("errorOnCombinedActivation"):
	ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
	break;
case ("apply change, line => "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
	break;
case ("DoBlinkCartoucheRed"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
	break;
case ("-1"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
	break;
case ("OnLoadingScreenClick already called "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
	break;
case (""):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
	break;
case ("ulrich"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
	break;
case ("hummingbird"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
	break;
case ("gameOver_offer"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
	break;
case ("StoryDateREF assets failed to load."):
// Here the guard is Editor rather than Demo, so only GameMode.Editor suppresses this popup.
if(VarG.gameMode != GameMode.Editor)
{
#pragma warning disable
	// Passes the id string "idUniversel" and default(LocationProperty) rather than
	// LocationProperty.units.
	PopupManager.__BB_OBFUSCATOR_131 (TypePopup.oldCommandsInfo,"idUniversel", PopupAction,null,default(LocationProperty));
#pragma warning restore
}
	break;
} } public void HandleClickSkip()
{
bool tRUE = true;string OBSTRING = gameObject.name; switch(OBSTRING){
case ("transLG SET SCAN mode (normal)"):
	GameSceneTime.__BB_OBFUSCATOR_115(tRUE);
	break;
case ("pilotNeededForSkidbladnir"):
	// Testing for inequality with true yields the opposite value, so each click switches between
	// fullscreen and windowed.
	Screen.fullScreen = Screen.fullScreen != tRUE;
	break;
case ("SEA POINT FOUND FOR THE SKID at "):
	// Both flags are false here, the only web call in these handlers with that pair.
	ProgramsF.GetA_SC<PrgWeb>().Execution(false,false);
	break;
case ("noinit"):
	ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
	break;
case ("wishMeLuck"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
	break;
case ("]: "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
	break;
case (" - "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
	break;
case ("createCodeRecap"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
	break;
case ("atmos"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
	break;
// The empty-string case matches only a GameObject whose name is empty; a name made of spaces
// matches nothing in this switch.
case (""):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
	break;
case ("erreurCoord"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
	break;
case ("no enough towers"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
	break;
case ("lab"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
	break;
case ("), one issue per method"):
// In Scenario mode nothing happens; other modes ask a yes/no question through DisplayYesNo with
// PopupAction handed along.
if(VarG.gameMode != GameMode.Scenario)
{
#pragma warning disable
	PopupManager.DisplayYesNo (TypePopup.skipCutscene,"player", PopupAction,null,default(LocationProperty));
#pragma warning restore
}
	break;
} } public void RefreshLabel()
{
// This covers a different set of names from RefreshLabelAlternate, so the label an object gets
// depends on which of the two methods is called.
string OBSTRING = gameObject.name; switch(OBSTRING){
case ("SET COSTUME "):
	TXT.text = VarG.fkeys.F4command;
	break;
case ("Physics.FetchResultsInMilliseconds"):
	TXT.text = VarG.fkeys.F5command;
	break;
case ("hopperStateAppear"):
	TXT.text = VarG.fkeys.F6command;
	break;
case ("transporter ended, no more LW to go look for or drop"):
	TXT.text = VarG.fkeys.F7command;
	break;
case ("teamMemberAdded"):
	TXT.text = VarG.fkeys.F8command;
	break;
case (""):
	TXT.text = VarG.fkeys.F9command;
	break;
case ("Cutscene // cannot find armchair_lab"):
	TXT.text = VarG.fkeys.F12command;
	break;
case ("recherche_en_cours TO false"):
// Every mode except Scenario gets the word MSG.GetWord returns for "init"; in Scenario mode the
// label reads SILVERMAN instead.
if(VarG.gameMode != GameMode.Scenario)
TXT.text = MSG.GetWord("init");
   else
   	TXT.text = "SILVERMAN";
	break;
case (" ("):
	// Writes a fixed string, so this label never follows key bindings or game mode.
	TXT.text = "_BorderUVScale";
	break;
} } public void HandleClickResume()
{
bool tRUE = true;string OBSTRING = gameObject.name; switch(OBSTRING){
case ("SetAmbiance change to sky="):
	// Passes false to GameSceneTime, as HandleClickPause's first case does, though the method
	// called differs.
	GameSceneTime.__BB_OBFUSCATOR_11(false);
	break;
case ("LoadingScene"):
	// Testing for inequality with true yields the opposite value, so each click switches between
	// fullscreen and windowed.
	Screen.fullScreen = Screen.fullScreen != tRUE;
	break;
case (" n'est pas une loc réelle (ou chargée), on téléporte dans le buffer"):
	ProgramsF.GetA_SC<PrgWeb>().Execution(true,true);
	break;
case ("this "):
	ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
	break;
case ("OnDestroy localisateurCRD"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
	break;
case ("yellow"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
	break;
case ("Tile "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
	break;
case ("indispo"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
	break;
case ("pl"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
	break;
case ("change side to "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
	break;
// The name "manta" also appears in RefreshLabelAlternate, where it labels the button with
// F10command; clicking through this handler sends that same F10 binding.
case ("manta"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
	break;
case ("reference cannot be found for dLight named "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
	break;
case ("red"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
	break;
// Demo mode skips the prompt; other modes show a DisplayYesNo popup with LocationProperty.units.
case ("diaryf"):
if(VarG.gameMode != GameMode.Demo)
{
#pragma warning disable
	PopupManager.DisplayYesNo (TypePopup.globalState_2,"WindowFrame_SansEchec", PopupAction,null,LocationProperty.units);
#pragma warning restore
}
	break;
} } public void HandleClickToggle()
{
// There is no tRUE local here: the fullscreen case negates the flag directly, giving the same
// toggle as the != comparison in the other handlers.
string OBSTRING = gameObject.name; switch(OBSTRING){
case ("RT_navskidControl"):
	GameSceneTime.__BB_OBFUSCATOR_57(true);
	break;
case ("deactivated"):
	Screen.fullScreen = !Screen.fullScreen;
	break;
case ("NOTFOUND"):
	// Opens the web program with (false, true), a pair no other handler uses.
	ProgramsF.GetA_SC<PrgWeb>().Execution(false,true);
	break;
case ("les components de panneauCircuit ont sauter, probablement ceux des digipad de labo aussi. origine inconnue"):
	ProgramsF.GetA_SC<PrgTerminal>().ExecuteOrClose();
	break;
case ("visual_unstableSector"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F4command);
	break;
case ("GameScene"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F5command);
	break;
case ("%"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F6command);
	break;
case (" was under temporary control, it should have already been turned to definitive xanawarrior but hasn't"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F7command);
	break;
case (""):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F8command);
	break;
case ("realPlayer can't teleport, it's null"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F9command);
	break;
case ("error getting playerLog bytes "):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F10command);
	break;
case ("cinemorphique_KADIC_TWILIGHT_INT"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F11command);
	break;
case ("_"):
	ProgramsF.GetA_SC<PrgTerminal>().CallFShortcut(VarG.fkeys.F12command);
	break;
// The case label is matched as plain text, braces and tags included; the switch never formats it.
case ("<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>"):
// Same Demo guard and popup call as HandleClick's last case, differing only in the TypePopup value
// indexUnId.
if(VarG.gameMode != GameMode.Demo)
{
#pragma warning disable
	PopupManager.__BB_OBFUSCATOR_39 (TypePopup.indexUnId,"", PopupAction,null,LocationProperty.units);
#pragma warning restore
}
	break;
} } }}
