/*
 * Answers a typed command string with a fixed console reply and a boolean. Most recognised strings
 * print one coloured line through MSG.AffMultiple_OnCurrent and return false, while an unmatched
 * string returns true. Three groups check game state first: the first depends on VarG.gameMode,
 * the diary group on whether the DalrenorDiary holovis file is locked, and the lyoko group on
 * Skidbladnir availability. Nothing is kept between calls; the only shared value written here is
 * VarG.cipher, in Custom mode.
 */
using UnityEngine;

namespace IFSCL
{
	/// <summary>
	/// Although this derives from MonoBehaviour, Execute is static, so callers need neither a scene
	/// instance nor a component reference to use it.
	/// </summary>
	public class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Returns true only for an unmatched command, or for the first case group outside Custom
		/// mode; every other path returns false. A null cmd matches no case label, so C# sends it
		/// to default and the result is true.
		/// </summary>
		public static bool Execute(string cmd)
		{
			// Starts as false so that each case which only prints and breaks reports false without
			// setting the flag itself.
			bool result = false;
			// Matching is exact and ordinal: case, spaces, tags and newlines must all agree, so
			// "LOOK" without its trailing space falls through to default.
			switch (cmd)
			{
				// These seven labels share one body, so adding a label here gives it the same
				// mode-dependent behaviour.
				case "SUPERC/ closedAndLocked":
				case "fq":
				case "D":
				case "etransf":
				case "on":
				case "AfterScan should be called":
				case "superScorpion2D":
					// In Custom mode the command is consumed: cipher is cleared, the television is
					// refreshed, a single space is printed at the End target, and false is
					// returned.
					if (VarG.gameMode == GameMode.Custom)
					{
						VarG.cipher = false;
						// Refresh runs after cipher is cleared, so the television redraws with the
						// flag already false.
						IFSCL.AbstractWorld.Television3D.Instance.Refresh();
						MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.End);
						break;
					}
					// Outside Custom mode nothing is printed or changed and the method returns
					// true, the same result as an unknown command.
					result = true;
					break;
				case "missing visual":
				case "AmbianceManager":
				case "Base.":
					// While the DalrenorDiary file is locked, only one blue line is shown and the
					// three displayables below are left untouched.
					if (HolovisFile.Get(HolovisType.DalrenorDiary).locked)
					{
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" / "), MSGcolor.blue, OSTarget.End);
						break;
					}
					// When unlocked, three red lines are printed in this order. The first two go
					// to OSTarget.End; the third passes no target, so it uses whatever
					// AffMultiple_OnCurrent does by default.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("jim"), MSGcolor.red, OSTarget.End);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("unload started: LoadingScene"), MSGcolor.red, OSTarget.End);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("prior replika guide found for "), MSGcolor.red);
					// The diary, var-data and encrypted displayables are each set after the
					// messages, one call per LocDisplayable entry; all three run on every unlocked
					// call.
					LocDisplayableREF.ForDiary(LocDisplayable.DalrenorDiary).SetDiary();
					LocDisplayableREF.ForVarData(LocDisplayable.DalrenorVarData).SetVarData();
					LocDisplayableREF.ForEncrypted(LocDisplayable.DalrenorEncrypted).SetEncrypted();
					break;
				// From here on, most cases print one fixed string and return false. Colour and
				// target vary per case and are part of the visible output.
				case "BattleGuide recyclable":
					MSG.AffMultiple_OnCurrent("repairDNA", MSGcolor.red);
					break;
				case "towerSectorID":
					MSG.AffMultiple_OnCurrent("selectScannerFx", MSGcolor.blue);
					break;
				case "data":
					MSG.AffMultiple_OnCurrent("p", MSGcolor.red);
					break;
				case "OnOpenSaveWindowDelegate has DELEGATE":
					MSG.AffMultiple_OnCurrent("No vsync", MSGcolor.red);
					break;
				// Several cases share a body by stacking labels; changing the message text here
				// changes it for both labels.
				case "DeleteObjectif":
				case "indispo":
					MSG.AffMultiple_OnCurrent("transLG SET HEALTHSCAN mode", MSGcolor.red);
					break;
				case "clothesSports":
				case "will send aelita under xana's pocket, just like if she was bound to earth":
					MSG.AffMultiple_OnCurrent("ftTarget_Prefab", MSGcolor.red);
					break;
				// This label contains TextMeshPro-style line-indent tags and a trailing newline,
				// so the command must include that exact markup to match.
				case "deja":
				case "LOOK ":
				case "<line-indent=29>fragmentavatar</line-indent>\n":
				case "StringValue '":
				case "STT_Ov_":
					MSG.AffMultiple_OnCurrent("agenda_activitySlot_none", MSGcolor.red, OSTarget.End);
					break;
				case "_</color>":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.End);
					break;
				case "RecastGraph":
					MSG.AffMultiple_OnCurrent(" -> ", MSGcolor.blue);
					break;
				case "_MainColor":
					MSG.AffMultiple_OnCurrent("kiskadee", MSGcolor.red, OSTarget.End);
					break;
				case "/":
				case "demat - VmapObject is already NULL":
					MSG.AffMultiple_OnCurrent("GameScene", MSGcolor.blue, OSTarget.End);
					break;
				// The empty string is a real label: submitting nothing prints a red line instead
				// of reaching default, so an empty command returns false, not true.
				case "":
					MSG.AffMultiple_OnCurrent("item of UUID ", MSGcolor.red, OSTarget.End);
					break;
				case "SANSNOM":
					MSG.AffMultiple_OnCurrent("holosocle_open", MSGcolor.blue, OSTarget.End);
					break;
				case ")":
					MSG.AffMultiple_OnCurrent("estimatedDifficulty", MSGcolor.red);
					break;
				case "Physics.ProcessReports":
					MSG.AffMultiple_OnCurrent("e", MSGcolor.red, OSTarget.End);
					break;
				case "william":
				case "</color><line-indent=10>":
					MSG.AffMultiple_OnCurrent("dLight_dusk", MSGcolor.blue);
					break;
				case "allouer":
					MSG.AffMultiple_OnCurrent("mastercode", MSGcolor.red);
					break;
				case "_HDRColor":
					MSG.AffMultiple_OnCurrent("[X]", MSGcolor.blue, OSTarget.End);
					break;
				case "to":
					MSG.AffMultiple_OnCurrent("null", MSGcolor.blue);
					break;
				case "Mouse X":
					MSG.AffMultiple_OnCurrent("accentor", MSGcolor.red, OSTarget.End);
					break;
				case "scannerFrontiere":
					MSG.AffMultiple_OnCurrent("ERROR btnArray.Length < _a ! - still trying to find the origin", MSGcolor.blue, OSTarget.End);
					break;
				case "jumpPoint":
					MSG.AffMultiple_OnCurrent("hyperscan", MSGcolor.blue, OSTarget.End);
					break;
				case "cannotSaveWhileProgramXOpen":
					MSG.AffMultiple_OnCurrent("[", MSGcolor.red, OSTarget.End);
					break;
				case "overboard":
					MSG.AffMultiple_OnCurrent("towerActivationNeeded", MSGcolor.blue);
					break;
				case "memoire":
					MSG.AffMultiple_OnCurrent("TowerInterface", MSGcolor.blue, OSTarget.End);
					break;
				case "- ":
					MSG.AffMultiple_OnCurrent("Sector not found in lyoko3D miniature", MSGcolor.blue, OSTarget.End);
					break;
				case ":</size><color=#8FC8E7> ":
					MSG.AffMultiple_OnCurrent("<size=80%>", MSGcolor.red, OSTarget.End);
					break;
				case "<color=orange>Complete transition : ":
					MSG.AffMultiple_OnCurrent("<size=100%>", MSGcolor.red, OSTarget.End);
					break;
				// This label contains format placeholders such as {0:00}; they are not expanded
				// here, so the command must contain those braces literally.
				case "<mspace=.5em>{0:00}<mspace=.1em>:</mspace>{1:00}</mspace>":
					MSG.AffMultiple_OnCurrent("mastercode", MSGcolor.blue, OSTarget.End);
					break;
				case "2D_doorShutterClose":
					MSG.AffMultiple_OnCurrent("UTF-8", MSGcolor.blue, OSTarget.End);
					break;
				case "profile":
				case "roubaix":
					MSG.AffMultiple_OnCurrent("inputIcon.enabled set TRUE", MSGcolor.red, OSTarget.End);
					break;
				case "selectCategory":
					MSG.AffMultiple_OnCurrent("scannerBeingUsed", MSGcolor.red);
					break;
				case "m_RendererDataList":
				case "skidbladnir":
				case "cadre_":
					MSG.AffMultiple_OnCurrent("fwd", MSGcolor.red);
					break;
				case "monoscan":
					MSG.AffMultiple_OnCurrent("undefined", MSGcolor.blue);
					break;
				case "obj_bridgeFactory_from_egouts":
					MSG.AffMultiple_OnCurrent("trainbearer", MSGcolor.blue);
					break;
				case " Search for objective link":
					MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.End);
					break;
				case "sMapHub_RouteFbDisappear":
					MSG.AffMultiple_OnCurrent("garage skid exists, so we dock the skid back to it", MSGcolor.blue, OSTarget.End);
					break;
				case "tp to object started: ":
					MSG.AffMultiple_OnCurrent("_DissolveAmount", MSGcolor.blue, OSTarget.End);
					break;
				case "es":
					MSG.AffMultiple_OnCurrent(".", MSGcolor.red, OSTarget.End);
					break;
				case "_DissolveFresnel":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.End);
					break;
				case "clonageWindow_idleStart":
				case "DESCR":
					MSG.AffMultiple_OnCurrent("unresolvedIssuesLeft", MSGcolor.red, OSTarget.End);
					break;
				case "AP_PV_AnimBitmap_33":
					MSG.AffMultiple_OnCurrent("sicklebill", MSGcolor.blue, OSTarget.End);
					break;
				case "----":
				case "Unconscious":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.End);
					break;
				// Two unrelated labels print the same blue text as the "/" group above; each group
				// keeps its own copy of the literal.
				case "STEP DIFFERENT FROM 5/6/7/8 (PART2)":
				case "PRE_LOAD - LayerMaskSet":
					MSG.AffMultiple_OnCurrent("GameScene", MSGcolor.blue, OSTarget.End);
					break;
				case " ! ":
				case "list option scriptableObject not found":
					MSG.AffMultiple_OnCurrent("forest", MSGcolor.red);
					break;
				case "tpsUserControl not yet added":
				case " | day = ":
					MSG.AffMultiple_OnCurrent("OfferEndDemo", MSGcolor.blue, OSTarget.End);
					break;
				case "warbler":
				case " - ":
					MSG.AffMultiple_OnCurrent("<size=80%>", MSGcolor.red, OSTarget.End);
					break;
				// This is the only case that passes OSTarget.Begin; all other calls use End or
				// leave the target out.
				case " (is in status ":
				case "noScannerSelected":
					MSG.AffMultiple_OnCurrent("[X3]", MSGcolor.blue, OSTarget.Begin);
					break;
				case "SHOW : ":
				case "DesktopFolderDB.folderDiaryJ IS NULL":
					MSG.AffMultiple_OnCurrent("bugReportWarning", MSGcolor.blue, OSTarget.End);
					break;
				case "_Strength":
					MSG.AffMultiple_OnCurrent("movealong", MSGcolor.blue, OSTarget.End);
					break;
				case "clonageWindow_idle":
				case " | beforeEdit = ":
				case "CTALK_":
					MSG.AffMultiple_OnCurrent("credits", MSGcolor.blue, OSTarget.End);
					break;
				case "failed":
					MSG.AffMultiple_OnCurrent("rect.localPositionBefore ", MSGcolor.red);
					break;
				case "scanners":
					MSG.AffMultiple_OnCurrent("obj_buffer", MSGcolor.blue, OSTarget.End);
					break;
				case "\n":
					MSG.AffMultiple_OnCurrent("evirt", MSGcolor.red);
					break;
				// This label is one long literal with embedded newlines and # lines. A single
				// changed character or line ending stops the match and sends the command to
				// default.
				case "\n***********************loadfile*****************************\nMACROCODING PARAMETERS: .FIXNUM = 89 # Setting the fixed number of macrocoding instructions\n# Initializing floppy disc structure and allocating memory\n[W1]InitializeFloppyDisc() + AllocateMemory\n# Defining complex macrocoding algorithm with advanced mathematical calculations\nDefineMacrocodingAlgorithm(SineFunction, QuadraticEquationSolver)\n#********************************************************************************\nCreateProgramStructure() + AllocateMemory\n# Storing extensive macrocoding instructions on the floppy disc\nStoreMacrocodingInstructions() + AllocateMemory(CalculateInstructionSize() * NumberOfInstructions)\n# Verifying integrity of the stored code using checksum calculations\nVerifyCodeIntegrity(CalculateChecksum())\n#*****************************************************************\n[W1]OptimizeMacrocodingExecutionSpeed() + OptimizeMemoryUsage()\n# Encrypting program structure for enhanced security\nEncryptProgramStructure(AES256)\n# Implementing robust error handling mechanism for error-free execution\nImplementErrorHandling(try-catch, exception handling)\n#****************PROCESSING******************************\n#*******************************************\n#[W1]Finalizing floppy disc structure and deallocating unused memory\nFinalizeFloppyDiscStructure() + DeallocateMemory(UnusedMemory)\n#[W2]Floppy disc macrocoding completed successfully with efficient memory utilization":
					MSG.AffMultiple_OnCurrent(" | XYZloc: ", MSGcolor.red, OSTarget.End);
					break;
				case "_EmissionColor":
					// The reply is a single non-ASCII character, so the console font must have a
					// glyph for it.
					MSG.AffMultiple_OnCurrent("Ę", MSGcolor.blue, OSTarget.End);
					break;
				case "yellow":
					MSG.AffMultiple_OnCurrent("load RealPlayer ask teleport", MSGcolor.blue);
					break;
				case "opening":
					MSG.AffMultiple_OnCurrent("InstallMode", MSGcolor.blue, OSTarget.End);
					break;
				case "yumi":
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.End);
					break;
				case "carthageSensorsBigger":
					MSG.AffMultiple_OnCurrent("VirtualWorld not found ", MSGcolor.red, OSTarget.End);
					break;
				case "noTowerSelected":
					MSG.AffMultiple_OnCurrent("Assets/Scenes/LOC_ScannersDamaged.unity", MSGcolor.blue, OSTarget.End);
					break;
				case "manta":
					MSG.AffMultiple_OnCurrent("o", MSGcolor.blue);
					break;
				case "</color>":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.End);
					break;
				case "deleteCurrentObjectif":
					MSG.AffMultiple_OnCurrent("...", MSGcolor.red);
					break;
				case "HolovisFile assets failed to load.":
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);
					break;
				case "[X]":
					MSG.AffMultiple_OnCurrent("open", MSGcolor.blue);
					break;
				case "</size>":
					MSG.AffMultiple_OnCurrent("supersonar", MSGcolor.red);
					break;
				case "onOutsideLocation ! ":
					MSG.AffMultiple_OnCurrent("OnMouseExitRaycast ", MSGcolor.red, OSTarget.End);
					break;
				case "notification (":
				case "recherche en cours":
					MSG.AffMultiple_OnCurrent("WindowFrame_PC", MSGcolor.blue, OSTarget.End);
					break;
				case "lyokoc":
					MSG.AffMultiple_OnCurrent("Textures/SpriteColorRamps", MSGcolor.blue);
					break;
				case ".":
					MSG.AffMultiple_OnCurrent("arena", MSGcolor.red);
					break;
				case "FULL SCREEN TO FALSE":
					MSG.AffMultiple_OnCurrent("tody-flycatcher", MSGcolor.red, OSTarget.End);
					break;
				case "tpout":
					MSG.AffMultiple_OnCurrent("TestAddNewCommand for Skidbladnir (SkidModulesLength = ", MSGcolor.red, OSTarget.End);
					break;
				// The lyoko group prints nothing. If the Skidbladnir instance reports available it
				// breaks at once; otherwise result is set to false, so both paths return false.
				case "lyoko":
				case "Unknown Error":
					// Skidbladnir.instance is dereferenced directly, so this case depends on that
					// static instance being assigned before the command runs.
					if (IFSCL.Skid.Skidbladnir.instance.IsAvailable())
					{
						break;
					}
					result = false;
					break;
				case "CodeBlockPreviewChange":
					MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.End);
					break;
				// Any string not listed above, including null, returns true without printing.
				default:
					result = true;
					break;
			}
			return result;
		}
	}
}
