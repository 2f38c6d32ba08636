/*
 * Matches a console command against a long if/else-if chain of exact string tests and sends a
 * reply through MSG.AffMultiple_OnCurrent to OSTarget.primary or OSTarget.secondary. A few
 * branches also change shared state. The first sets VarG.cipher and refreshes Television3D when no
 * game mode is active, the inverse of the Execute group that clears cipher and turns the display
 * off. The stepB branch reveals LocDisplayableREF elements once that holovis file is unlocked.
 * Tests run top to bottom, so where a label appears in more than one branch, only the earliest one
 * answers. The return value marks unmatched input, which lets a caller fall through to other
 * handlers.
 */
using UnityEngine;
using DG.Tweening;
using IFSCL.Programs;
using IFSCL.AbstractWorld;
using IFSCL.Skid;

namespace IFSCL
{ 
public partial class CommandsOther : MonoBehaviour
{

	/// <summary>
	/// Returns true only when no branch matches cmd, and false when a branch handles it. The flag
	/// starts false, and the last else is the only place it becomes true.
	/// </summary>
	public static bool HandleCommand(string cmd)
	{
		// Every matched branch leaves this false, including the branches that do nothing visible.
		// So a known command whose precondition fails still counts as handled.
		bool flag = false;
		// "all" also appears in a later branch of its own, but the chain stops at the first match,
		// so that later message is never reached for "all".
		if (cmd == "Speed" || cmd == "doWhitelist" || cmd == "SetUpperTabType (step2) " || cmd == "container" || cmd == " not found" || cmd == "all" || cmd == "TotalTEP_EnemyGuides ")
		{
			// The cipher switch applies only when no game mode is active. In any other mode the
			// command is swallowed with no message.
			if (VarG.gameMode == GameMode.None)
			{
				// The cipher flag is set before the refresh so that Television3D redraws with the
				// new state.
				VarG.cipher = true;
				// This uses Refresh, whereas the matching Execute group calls Display_TurnOff;
				// both run after the cipher flag changes.
				IFSCL.AbstractWorld.Television3D.Instance.Refresh();
				// This method only uses the primary and secondary targets, never the Web or
				// Application targets that Execute uses.
				MSG.AffMultiple_OnCurrent("territoire", MSGcolor.blue, OSTarget.secondary);
			}
			else
			{
				// This assignment keeps the initial false. The command is still reported as
				// handled even though nothing happened.
				flag = false;
			}
		}
		else if (cmd == "usine" || cmd == " from " || cmd == "tour")
		{
			// The diary output depends on whether the stepB holovis file is locked. A locked file
			// gives a single primary line, and an unlocked one gives the full sequence plus the
			// scene reveals.
			if (HolovisFile.GetFile(HolovisType.stepB).locked)
			{
				// On the locked path only one blue primary line is sent and nothing else changes.
				// The method still returns false, so the caller cannot tell locked from unlocked.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("U"), MSGcolor.blue, OSTarget.primary);
			}
			else
			{
				// Each key is passed through GetDalrenorDiary before display. The three lines go
				// to secondary, primary and primary, in blue, red and blue.
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("fr"), MSGcolor.blue, OSTarget.secondary);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("vCam_outPupitreRef"), MSGcolor.red, OSTarget.primary);
				MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("step: "), MSGcolor.blue, OSTarget.primary);
				// The VFX, object and toponym reveals run only on the unlocked path and after the
				// three diary lines. They run again each time the command is typed.
				LocDisplayableREF.GetVfx(LocDisplayable.headMenuVFX_Mechasniper).Play();
				// Each reveal uses its own accessor (GetVfx, GetObject, GetToponym) and its own
				// action (Play, Show, Display). Keep each LocDisplayable value paired with both.
				LocDisplayableREF.GetObject(LocDisplayable.shelfs_towards_t1).Show();
				LocDisplayableREF.GetToponym(LocDisplayable.dalliance_barToponome).Display();
			}
		}
		else if (cmd == "")
		{
			// Empty input stops at this branch, the first that tests it, and gets this red primary
			// reply. Branch order decides this, because other branches below also list the empty
			// string.
			MSG.AffMultiple_OnCurrent("identifiant", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "")
		{
			MSG.AffMultiple_OnCurrent("relayXAdded", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "")
		{
			MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "recherche_en_cours TO true")
		{
			// The label contains spaces and an upper-case TO, all of which must match exactly.
			MSG.AffMultiple_OnCurrent("IFSCL.Programs.Actions", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "burning" || cmd == "vmodif")
		{
			MSG.AffMultiple_OnCurrent(" completed", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "tui" || cmd == "HU")
		{
			MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "territoireVmap" || cmd == "AndKillLocation" || cmd == "\n" || cmd == "xanaIsAboutToAttack" || cmd == "NotificationGraph" || cmd == "_Color" || cmd == "")
		{
			// Because this branch comes first, a lone newline, "_Color" and the empty string get
			// this reply rather than the replies of later branches that list them again.
			MSG.AffMultiple_OnCurrent("devirt_ended", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "megatank")
		{
			MSG.AffMultiple_OnCurrent("FinLoc2 : CRDLOC_Extract (not a vehicle, not a lw, not a tower): ", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "flufftail")
		{
			// The reply " not found" is also a label of the first branch, but printing it does not
			// run that branch.
			MSG.AffMultiple_OnCurrent(" not found", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "procDevirtImpo")
		{
			MSG.AffMultiple_OnCurrent("_content", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "Assets/Scenes/LOC_CathedralDamaged.unity" || cmd == "stop")
		{
			// Both the full scene path and the word "stop" give the same reply. The path must
			// include its folders and the .unity extension.
			MSG.AffMultiple_OnCurrent("LOC_CathedralDamaged", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "virtualShellAccess")
		{
			MSG.AffMultiple_OnCurrent("with r & n removal, line => ", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "meduse")
		{
			MSG.AffMultiple_OnCurrent("</color>", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "notfound")
		{
			MSG.AffMultiple_OnCurrent("try execute/close transfer protocols", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "\nauto reorg*********************ok")
		{
			// The label begins with a newline and includes the run of asterisks exactly as
			// written.
			MSG.AffMultiple_OnCurrent("portes ", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == " error" || cmd == "obj_dormBoys_from_dormGF")
		{
			MSG.AffMultiple_OnCurrent("eraseentries", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "ShowOverlay AgendaDisplay - ")
		{
			// "ShowOverlay AgendaDisplay - " needs its trailing hyphen and space to match.
			MSG.AffMultiple_OnCurrent("Look At NULL", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "</line-indent>")
		{
			MSG.AffMultiple_OnCurrent("Joystick_Y", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "saveStory")
		{
			MSG.AffMultiple_OnCurrent(" has been seen as empty, autofixing...", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == " is NULL")
		{
			MSG.AffMultiple_OnCurrent("hasTowerAtkOnce = ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "save")
		{
			// "save" and "saveStory" are separate branches, and matching is exact, so one is never
			// taken for the other.
			MSG.AffMultiple_OnCurrent("GAIN AP POUR ", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "5")
		{
			MSG.AffMultiple_OnCurrent("verdin", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "protectionInhib")
		{
			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "cg of ")
		{
			MSG.AffMultiple_OnCurrent("cannot manage to return : ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == ")")
		{
			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "_Exposure")
		{
			MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "' (eventCaller=")
		{
			MSG.AffMultiple_OnCurrent("SaveConflictPrefab", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "prinia")
		{
			MSG.AffMultiple_OnCurrent("blue_1", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "skidbladnir")
		{
			MSG.AffMultiple_OnCurrent("maze status has changed while entering it (closed is already managed, but we force also 'if resolved' here)", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "")
		{
			MSG.AffMultiple_OnCurrent("Shaders/Dissolve/SpriteColorDissolveBorderTextureMultiply", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "")
		{
			MSG.AffMultiple_OnCurrent("pas de monstres dispo pour harceler", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "manta")
		{
			MSG.AffMultiple_OnCurrent("\n<color=orange> - NoContextMusic DISABLED -</color> ", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "Fx_TowerAnalyzedOn_Prefab")
		{
			MSG.AffMultiple_OnCurrent("logrunner", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "Sprites/Default")
		{
			MSG.AffMultiple_OnCurrent("Show", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "lyoko" || cmd == "energieCase2Anm")
		{
			// "lyoko" is tested here and is also handled by Execute, which gives it a separate
			// reply on the Application target.
			MSG.AffMultiple_OnCurrent("action", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "560")
		{
			// "560" is compared as text, so "0560" or " 560" falls through to the final else.
			MSG.AffMultiple_OnCurrent("somasard", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "virt" || cmd == "no more lw translated xana stops its attack as he was trying to take control of the tower" || cmd == "NoVirtZone_Prefab" || cmd == "")
		{
			MSG.AffMultiple_OnCurrent("SCHAEFFER", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "Display Tooltip ")
		{
			MSG.AffMultiple_OnCurrent("' not found for subtitle: ", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "pas assez d'énergie pour renforcer l'activation de la tour")
		{
			// The label is a full French sentence with accents, and every accented character must
			// match exactly.
			MSG.AffMultiple_OnCurrent("<mspace=18>", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "Look At ")
		{
			MSG.AffMultiple_OnCurrent("_ColorNewFresnel", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "No implementation of CryptoComplete on: ")
		{
			MSG.AffMultiple_OnCurrent(" try to engage battle but shouldn't be called in the first place, because already in battle", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "_")
		{
			MSG.AffMultiple_OnCurrent(" ne bouge pas car près d'une tour activée ou à déjà pour ordre d'en attaquer une", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "DESCR")
		{
			MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "SfxRealworld")
		{
			MSG.AffMultiple_OnCurrent(" on gameobject", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "AP_PV_AnimBitmap_")
		{
			MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "ShowPointer" || cmd == "")
		{
			MSG.AffMultiple_OnCurrent("terrainSurvol", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "00:00")
		{
			MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "no" || cmd == "_")
		{
			// The reply text ends with its own newline escape, which is passed along as part of
			// the message.
			MSG.AffMultiple_OnCurrent("UniversalRenderPipelineUtils reflection cache build failed. Maybe the API has changed? \n", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "" || cmd == "this ")
		{
			MSG.AffMultiple_OnCurrent("william", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "valuesError" || cmd == "/100 \nAUDIO - SFX SavedFile: ")
		{
			MSG.AffMultiple_OnCurrent("catbird", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "CT2D_" || cmd == "SetTpsHoveredObject ")
		{
			// Two labels share this blue secondary reply, and "SetTpsHoveredObject " needs its
			// trailing space.
			MSG.AffMultiple_OnCurrent("Player.log file does not exists", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "stopInterface" || cmd == "_ColorCurrent")
		{
			MSG.AffMultiple_OnCurrent("transBarreFill", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "visual_needsAlone" || cmd == "_BaseMap")
		{
			MSG.AffMultiple_OnCurrent("Open", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "_OverDrawColor" || cmd == "skidCannotDetranslateLW")
		{
			MSG.AffMultiple_OnCurrent("sentenceTranslation_", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "towerField_BackToLoop")
		{
			MSG.AffMultiple_OnCurrent("V = ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == " [<color=white>" || cmd == "restauration" || cmd == " ( current pos :")
		{
			// Three labels share this reply, and two of them begin with a space that is part of
			// the match.
			MSG.AffMultiple_OnCurrent("researchXInProgress", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "shortcut7")
		{
			MSG.AffMultiple_OnCurrent("confirmCalibrationRequired Set to true", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "dna_")
		{
			MSG.AffMultiple_OnCurrent("missing btnCom in list", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "all")
		{
			MSG.AffMultiple_OnCurrent("vmap", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "playableAsset " || cmd == "idUniversel")
		{
			MSG.AffMultiple_OnCurrent(" | direct = ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "D")
		{
			MSG.AffMultiple_OnCurrent("aucun point disponible proche de ", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "skidbladnir")
		{
			MSG.AffMultiple_OnCurrent("jérémie", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "\n<line-indent=58>")
		{
			MSG.AffMultiple_OnCurrent("[X]", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "CodeGlyphList_DB")
		{
			MSG.AffMultiple_OnCurrent(" AGsn", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "")
		{
			MSG.AffMultiple_OnCurrent("GoOrWaitForElevator_PART2", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "displayReadmeShallPauseGame")
		{
			MSG.AffMultiple_OnCurrent("gymLocker", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "Fail autofix of chapterConfig of overscene ")
		{
			// The reply repeats the command text exactly.
			MSG.AffMultiple_OnCurrent("Fail autofix of chapterConfig of overscene ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "navskid")
		{
			// "navskid" replies with a single newline character.
			MSG.AffMultiple_OnCurrent("\n", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "CameraBrain")
		{
			MSG.AffMultiple_OnCurrent("symbole_", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "_TargetLGuerrier ")
		{
			MSG.AffMultiple_OnCurrent("vehicleAppearPoints_South - ID: ", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "antixanaMk13")
		{
			MSG.AffMultiple_OnCurrent("tultrascan", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "\n")
		{
			MSG.AffMultiple_OnCurrent("callToActionManager couldn't find Room of ", MSGcolor.blue, OSTarget.primary);
		}
		else if (cmd == "_")
		{
			MSG.AffMultiple_OnCurrent(" TimeUnits", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "aelita" || cmd == "_Color")
		{
			// "aelita" gets the same reply text as "CameraBrain" above, but in red rather than
			// blue, on the same primary target.
			MSG.AffMultiple_OnCurrent("symbole_", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "mousebird")
		{
			MSG.AffMultiple_OnCurrent("carthageCoreCardDisappear", MSGcolor.red, OSTarget.primary);
		}
		else if (cmd == "temporaryAlly")
		{
			MSG.AffMultiple_OnCurrent("adnOff", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "StopRepairAllModules")
		{
			MSG.AffMultiple_OnCurrent(" ", MSGcolor.red, OSTarget.secondary);
		}
		else if (cmd == "_EmissionColor")
		{
			MSG.AffMultiple_OnCurrent("Dam", MSGcolor.blue, OSTarget.secondary);
		}
		else if (cmd == "OnPupitreEvent " || cmd == "hspeed")
		{
			// IsReady is queried, but both outcomes leave flag false and print nothing, so these
			// two labels always count as handled.
			if (!IFSCL.Skid.Skidbladnir.instance.IsReady())
			{
				flag = false;
			}
		}
		else
		{
			// Reached for any unmatched text, including null, since each == test against a literal
			// is false for null. This is the only path that returns true.
			flag = true;
		}
		// Callers can chain other handlers on a true result, since only unknown input returns
		// true.
		return flag;
	}

}
}
