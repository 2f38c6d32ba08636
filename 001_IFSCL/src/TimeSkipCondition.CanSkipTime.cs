/*
 * Runs a fixed chain of game-state checks before a time skip and reports the first one that
 * matches on a popup. Each method works through its checks in order, and the first match shows its
 * message and returns at once, so the order decides which message the player sees. Both methods
 * read only shared globals and singletons (VarG, PopupManager.instance, ProgramsF,
 * Elevator3D.Instance, MissionManager) and keep no state of their own. When no check matches, they
 * hand any pending mission alerts to MissionManager and return true. The second method has the
 * same layout, but several steps test different statuses, constants and arguments.
 */
using System;
using System.Linq;
using IFSCL.Skid;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public partial class TimeSkipCondition : MonoBehaviour
	{
		/// <summary>
		/// Returns the value fixed by the first matching check, or true once every check has been
		/// passed. Some matching branches return true and others false, so the return value alone
		/// does not show whether a popup was shown. Callers must not assume that a false result
		/// always comes with a message.
		/// </summary>
		public static bool CanSkipTime()
		{
			// This test comes before the popup is chosen and before the message prefix is built,
			// so in UILocked mode none of the later checks run and only the PopupManager call is
			// made.
			if (VarG.gameMode == GameMode.UILocked)
			{
				PopupManager.__BB_OBFUSCATOR_114(null, null);
				return false;
			}
			// Every message below starts with this shared prefix. For example, the connection
			// message is twoPointsIndispo followed by the localised sentence.
			string words = VarG.twoPointsIndispo;
			Popup pop;
			// The pause state decides which popup instance every later branch writes to. Paused
			// play gets popupWarning and running play gets popupImpossible; the message text is
			// the same in both cases.
			if (VarG.modePause)
			{
				pop = PopupManager.instance.popupWarning;
			}
			else
			{
				pop = PopupManager.instance.popupImpossible;
			}
			// Any console status other than works matches here, so this catches every non-working
			// boot state, not just one.
			if (IFSCL.RealWorld.PupitreSc.instance.GetStatus() != IFSCL.RealWorld.BootStatus.works)
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.indispoVersion, (words + MSG.GetSentence("UnlockFromCommand / isMoving: ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Only CONNECTED passes. Any other connection status from PrgConnexionLyoko stops the
			// chain here.
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgConnexionLyoko>().__BB_OBFUSCATOR_25() != IFSCL.Programs.ConnexionStatus.CONNECTED)
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.qualityUpdating, (words + MSG.__BB_OBFUSCATOR_64("blue")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Matches only when Superscan is installed and its automatic mode is off. If the
			// program is not installed, this step is skipped whatever autoSuperscanEnabled holds.
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().installed && !ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().autoSuperscanEnabled)
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.NONE, (words + MSG.__BB_OBFUSCATOR_43("_OutlinePower") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_11("")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// Looks up the PrgXanaCode instance for the renard OS target, not the default one that
			// GetA_SC returns.
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgXanaCode>(OSTarget.renard).__BB_OBFUSCATOR_22())
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.indispoVersion, (words + MSG.__BB_OBFUSCATOR_64("Task_LOAD - StringValue COMPLETE: ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (((Camps)Camps.xana).__BB_OBFUSCATOR_19())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.NONE, (words + MSG.GetWord("non affichage - aucune fenêtre d'anomalie libre trouvée") + "enterPlayerName"), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// Any one of the three alert conditions is enough. Because of short-circuit
			// evaluation, the later AlertBar calls are not made once an earlier one returns true.
			if (AlertBar.GetCondition(GameplayAlertType.deactivateLyokoTower) || AlertBar.GetCondition((GameplayAlertType)68) || AlertBar.__BB_OBFUSCATOR_55((GameplayAlertType)(-43)))
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.qualityUpdating, (words + MSG.__BB_OBFUSCATOR_64(") n'est pas égales aux coordonnées Vmap (")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			if (LyokoGuideUtilities.__BB_OBFUSCATOR_59())
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.impossibleInfo, (words + MSG.__BB_OBFUSCATOR_0("reims")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Only a virtualised aelita under Temporary control matches. A virtualised aelita
			// under any other control status goes on to the next check.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.Temporary)
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.earthAttackMinimum, (words + "DESCR" + MSG.GetWord("tultrascan")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Temporary control has already returned above, so this branch is reached only for
			// other non-None control statuses. It matches when the guide's saved order equals the
			// cast constant.
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle != XanaControlStatus.None) && VarG.aelita.GetGuide(true).orderProfile.savedOrder == (LyokoOrder)(-128))
			{
				pop.Display(TypePopup.gameOverOfferDefXana, (words + MSG.GetPopupSentence("pl")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				// The message is built from six parts joined without separators: prefix, sentence,
				// VarG.twoPoints, word, a space and a popup sentence.
				Popup popup = pop;
				TypePopup popupType = (TypePopup)(-83);
				string[] array = new string[6];
				array[0] = words;
				array[1] = MSG.__BB_OBFUSCATOR_43("obj_cathedral_from_bridgeFactory");
				array[2] = VarG.twoPoints;
				array[3] = MSG.GetWord(".gpbs");
				array[4] = " ";
				array[5] = MSG.GetPopupSentence("REBOOT/ OnWaitEnd");
				// The delegate reads gameMode again when it is invoked. It can therefore find
				// UILocked even though the entry check at the top passed.
				popup.__BB_OBFUSCATOR_33(popupType, string.Concat(array), delegate
				{
					if (VarG.gameMode == GameMode.UILocked)
					{
						PopupManager.__BB_OBFUSCATOR_114(null, null);
					}
				}, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// This is the only branch whose delegate changes game state. It records a database
			// entry and completes the nav_Skid_Unfreeze mission.
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				pop.__BB_OBFUSCATOR_33((TypePopup)125, (words + MSG.__BB_OBFUSCATOR_0("GameScene.gVirtData.lg ==> ")), delegate
				{
					IFSCL.Programs.PrgDataBase.__BB_OBFUSCATOR_59(MSG.__BB_OBFUSCATOR_43("error on virtualising communicator: id #1 not found"), true);
					Mission nav_Skid_Unfreeze = MissionManager.nav_Skid_Unfreeze;
					// succeeded is set before the mission is passed to MissionManager, so that
					// call receives the mission already marked as done.
					nav_Skid_Unfreeze.succeeded = true;
					MissionManager.__BB_OBFUSCATOR_3(nav_Skid_Unfreeze);
				}, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.gameOverOfferDefXana, (words + MSG.__BB_OBFUSCATOR_11("loopWaitCodeMarker") + VarG.twoPoints + MSG.GetOptionNames("jingleBattleFail")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (IFSCL.Programs.PrgLecteurCD.__BB_OBFUSCATOR_30())
			{
				pop.Display(TypePopup.gameOverOfferDefXana, (words + MSG.GetWord("Error on changing sector for ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (IFSCL.Programs.PrgLecteurFD.__BB_OBFUSCATOR_87())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.NONE, (words + MSG.__BB_OBFUSCATOR_11("' NOT already loaded, loading...")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.indispoVersion, (words + MSG.GetWord("DROPDOWN VALUE: ")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.gameOverOffer, (words + MSG.__BB_OBFUSCATOR_0(" (")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.quitIFSCLConfirm, (words + MSG.GetPopupSentence(">>>>>>>TargetAnyAlly")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// Any of the three elevator flags opens the inner test. If the location check then
			// fails, nothing is shown and the chain goes on to the program checks.
			if (IFSCL.RealWorld.Elevator3D.Instance.locked || IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
			{
				if (IFSCL.RealWorld.RealUnitUtilities.__BB_OBFUSCATOR_20(LocationProperty.roundProtuberanceRoom))
				{
					pop.__BB_OBFUSCATOR_33(TypePopup.gameOverOffer, (words + MSG.__BB_OBFUSCATOR_11("")), null, null, LocationProperty.searchCongruentLocation);
					return false;
				}
			}
			// The program checks from here on are negated: each branch runs when the program's own
			// condition returns false.
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgReboot>().CanTimeSkip())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup._OLD4, (words + MSG.__BB_OBFUSCATOR_11("animTerreBleu")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().__BB_OBFUSCATOR_10())
			{
				// Replace swaps a token inside the localised sentence for another localised
				// string. If the token is not present, the sentence is shown unchanged.
				pop.__BB_OBFUSCATOR_47(TypePopup.qualityUpdating, (words + MSG.GetSentence("lp is ").Replace("no diary content", MSG.__BB_OBFUSCATOR_70("neuralHeadset"))), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>().__BB_OBFUSCATOR_31())
			{
				pop.Display(TypePopup.indispoVersion, (words + MSG.__BB_OBFUSCATOR_64("_ColorCurrentFresnel").Replace("AddDiariesTill ", MSG.GetWindowTitleName("OnWindowSaveDiary_Open"))), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMasterCode>().__BB_OBFUSCATOR_19())
			{
				pop.Display(TypePopup.quitIFSCLConfirm, (words + MSG.__BB_OBFUSCATOR_64("ideogrammes_idle").Replace("ON REPAIR ", MSG.__BB_OBFUSCATOR_70("sectorIsMutating"))), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			// Reads the TDecryptage member of the PrgJournalDecrypt instance for the renard OS
			// target, not the program itself.
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgJournalDecrypt>(OSTarget.renard).TDecryptage.__BB_OBFUSCATOR_29())
			{
				pop.Display(TypePopup.quitIFSCLConfirm, (words + MSG.__BB_OBFUSCATOR_11("isOnlyJeremieWarriorOnTerritoire appelé alors que le guide n'existe pas!") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_11("kankrelat2D")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			// Only the NotPowered state matches; every other raw power state passes.
			if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.impossibleInfo, (words + MSG.__BB_OBFUSCATOR_64("DelayedLaunch END")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Matches only when all three parts hold: skidbladnir satisfies IsMater, its guide's
			// territory is replika_carthage, and scLyoko is notCreated.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_78().tType == TerritoireType.replika_carthage && VarG.scLyoko.GetStatus() == VirtualBuildStatus.notCreated)
			{
				// Worked cases: a fully empty ship with autopilot off shows the first message. A
				// fully empty ship with autopilot on falls through to the next check. A ship that
				// is not fully empty always shows the second message.
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						pop.Display(TypePopup.gameOverOffer, (words + MSG.__BB_OBFUSCATOR_0("REACHED!")), null, null, LocationProperty.defaultFromAccessProgram);
						return false;
					}
				}
				else
				{
					pop.Display(TypePopup.NONE, (words + MSG.__BB_OBFUSCATOR_0("lab")), null, null, LocationProperty.searchCongruentLocation);
					return false;
				}
			}
			// Passing false to IsOpen here differs from the variant method, which passes true for
			// the PrgXanaTerrestre check.
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().IsOpen(false))
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.quitIFSCLConfirm, (words + MSG.__BB_OBFUSCATOR_43("Working position couldn't be found")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgXanaTerrestre>(OSTarget.renard).IsOpen(false))
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.earthAttackMinimum, (words + MSG.GetPopupSentence("carthageSensorsSmaller")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (MissionManager.__BB_OBFUSCATOR_21())
			{
				pop.Display(TypePopup.earthAttackMinimum, (words + MSG.GetPopupSentence("")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (AgendaDisplay.__BB_OBFUSCATOR_12())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.impossibleInfo, (words + MSG.__BB_OBFUSCATOR_64("DAMAGE received")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			// Reached only when every check has passed. Pending alerts are handed to
			// MissionManager with false before true is returned.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.__BB_OBFUSCATOR_8(false);
			}
			return true;
		}
		/// <summary>
		/// Follows the same order of checks as CanSkipTime, but many steps test different values.
		/// Code that depends on one method's exact results cannot swap in the other.
		/// </summary>
		public static bool CanSkipTimeVariant()
		{
			// Unlike the first method, this early exit tests UIEyeXana, calls a different
			// PopupManager method and returns true.
			if (VarG.gameMode == GameMode.UIEyeXana)
			{
				PopupManager.__BB_OBFUSCATOR_20(null, null);
				return true;
			}
			string words = VarG.twoPointsIndispo;
			Popup pop;
			if (VarG.modePause)
			{
				pop = PopupManager.instance.popupWarning;
			}
			else
			{
				pop = PopupManager.instance.popupImpossible;
			}
			// Only onRobot passes here, whereas CanSkipTime requires works.
			if (IFSCL.RealWorld.PupitreSc.instance.GetStatus() != IFSCL.RealWorld.BootStatus.onRobot)
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.earthAttackMinimum, (words + MSG.GetSentence("sc")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			// Only CONNECTED_LOW passes, so a plain CONNECTED status matches this branch.
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgConnexionLyoko>().__BB_OBFUSCATOR_54() != IFSCL.Programs.ConnexionStatus.CONNECTED_LOW)
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.NONE, (words + MSG.__BB_OBFUSCATOR_64("0")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().installed && !ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().autoSuperscanEnabled)
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.indispoVersion, (words + MSG.GetWord("<mspace=18>") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_43("params_default")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// This step queries PrgXanaCode for the PC_PARTIEL OS target instead of renard.
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgXanaCode>(OSTarget.PC_PARTIEL).__BB_OBFUSCATOR_30())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.qualityUpdating, (words + MSG.GetSentence("modifvoix")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (((Camps)Camps.xana).__BB_OBFUSCATOR_19())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.qualityUpdating, (words + MSG.__BB_OBFUSCATOR_11("BDD/ReadmeConfigList_DB") + "error setting _BaseMap on sharedMaterial "), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// Any one of three alert conditions matches, and each uses a different AlertBar call
			// and value from the first method.
			if (AlertBar.__BB_OBFUSCATOR_13(GameplayAlertType.repairSc) || AlertBar.__BB_OBFUSCATOR_63((GameplayAlertType)126) || AlertBar.__BB_OBFUSCATOR_55((GameplayAlertType)(-116)))
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.NONE, (words + MSG.__BB_OBFUSCATOR_64("f {0}/{0}/{0} {1}/{1}/{1} {2}/{2}/{2}\n")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (LyokoGuideUtilities.IsThereEnemies_AttackingTowerLWisIn())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.gameOverOffer, (words + MSG.__BB_OBFUSCATOR_0("), we skip current")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			// This is the reverse of the first method: here a virtualised aelita with control None
			// matches.
			if (VarG.aelita.IsVirt() && VarG.aelita.controle == XanaControlStatus.None)
			{
				pop.Display(TypePopup._OLD4, (words + "" + MSG.__BB_OBFUSCATOR_43("ms")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// The None case has already returned above, so this branch and the one before it never
			// overlap. It reads the guide with GetGuide(false) and compares the saved order to a
			// different constant.
			if (VarG.aelita.IsVirt() && (VarG.aelita.controle != XanaControlStatus.None) && VarG.aelita.GetGuide(false).orderProfile.savedOrder == (LyokoOrder)(-116))
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.qualityUpdating, (words + MSG.GetPopupSentence("Sprite/Default")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInFront())
			{
				// Unlike the array concatenation in the first method, this message is joined with
				// +. The delegate again re-reads gameMode when it runs.
				pop.__BB_OBFUSCATOR_11(TypePopup.ASTGONUT, (words + MSG.GetWord("gardien") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_43("cannot find REF ") + MSG.__BB_OBFUSCATOR_0("navskid") + "partridge"), delegate
				{
					if (VarG.gameMode == GameMode.UILocked)
					{
						PopupManager.__BB_OBFUSCATOR_114(null, null);
					}
				}, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// The delegate is identical to the first method's, so nav_Skid_Unfreeze is completed
			// the same way here.
			if (LyokoGuerrierUtils.IsThereInScrambledSignalNavskid())
			{
				pop.__BB_OBFUSCATOR_0((TypePopup)(-77), (words + MSG.GetPopupSentence("_template")), delegate
				{
					IFSCL.Programs.PrgDataBase.__BB_OBFUSCATOR_59(MSG.__BB_OBFUSCATOR_43("error on virtualising communicator: id #1 not found"), true);
					Mission nav_Skid_Unfreeze = MissionManager.nav_Skid_Unfreeze;
					nav_Skid_Unfreeze.succeeded = true;
					MissionManager.__BB_OBFUSCATOR_3(nav_Skid_Unfreeze);
				}, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (LyokoGuerrierUtils.IsThereWithFusion())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.NONE, (words + MSG.GetWord("NOTFOUND") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_71("onTeleport, collide with ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (IFSCL.Programs.PrgLecteurCD.__BB_OBFUSCATOR_91())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.indispoVersion, (words + MSG.__BB_OBFUSCATOR_43(" ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (IFSCL.Programs.PrgLecteurFD.__BB_OBFUSCATOR_34())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup._OLD4, (words + MSG.__BB_OBFUSCATOR_11("scene '")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereRepairingDNA())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.earthAttackMinimum, (words + MSG.GetWord("succeded")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereInScanner())
			{
				pop.Display(TypePopup.impossibleInfo, (words + MSG.GetPopupSentence("spawned_")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			if (LyokoGuerrierUtils.IsThereFalling())
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.quitIFSCLConfirm, (words + MSG.GetPopupSentence("Memory.TotalAllocatedMemoryInBytes")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			// The elevator flags are the same as in the first method, but the inner location test
			// checks commonGroundControlRoom through a different helper.
			if (IFSCL.RealWorld.Elevator3D.Instance.locked || IFSCL.RealWorld.Elevator3D.Instance.underXanaPressure || IFSCL.RealWorld.Elevator3D.Instance.underXanaHack)
			{
				if (IFSCL.RealWorld.RealUnitUtilities.__BB_OBFUSCATOR_40(LocationProperty.commonGroundControlRoom))
				{
					pop.__BB_OBFUSCATOR_0(TypePopup.gameOverOfferDefXana, (words + MSG.__BB_OBFUSCATOR_11("query_ReplikaShell_Co")), null, null, LocationProperty.defaultFromAccessProgram);
					return true;
				}
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgReboot>().CanTimeSkip())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup.gameOverOfferDefXana, (words + MSG.__BB_OBFUSCATOR_11("")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgSuperscan>().__BB_OBFUSCATOR_20())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup._OLD4, (words + MSG.GetSentence("|").Replace("coordonneesbipolaires", MSG.GetWindowTitleName("gameOver_lostLw"))), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMonoscan>().__BB_OBFUSCATOR_40())
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.gameOverOfferDefXana, (words + MSG.__BB_OBFUSCATOR_64("pewee").Replace("normal", MSG.GetWindowTitleName("notebook"))), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			// This step calls PrgMasterCode's CanTimeSkip directly, while the first method uses
			// another member at the same step.
			if (!ProgramsF.GetA_SC<IFSCL.Programs.PrgMasterCode>().CanTimeSkip())
			{
				pop.__BB_OBFUSCATOR_0(TypePopup._OLD4, (words + MSG.GetSentence("obj_").Replace("[PROGRAM]", MSG.GetWindowTitleName("recomp"))), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgJournalDecrypt>(OSTarget.renard).TDecryptage.__BB_OBFUSCATOR_30())
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.indispoVersion, (words + MSG.__BB_OBFUSCATOR_11("descendre") + VarG.twoPoints + MSG.__BB_OBFUSCATOR_43("MonitorMeteor_Show")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			if (VarG.skidbladnir.rawPowerState == RawPowerState.NotPowered)
			{
				pop.Display(TypePopup.impossibleInfo, (words + MSG.GetSentence("errorOnGetInsidePos ")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Matches only for a skidbladnir satisfying IsMater in a reseau territory while
			// scLyoko, cast to VirtualBuild, reports inDestruction. The nested empty and autopilot
			// cases work the same way as in the first method.
			if (VarG.skidbladnir.IsMater() && VarG.skidbladnir.linkedLGuide.__BB_OBFUSCATOR_78().tType == TerritoireType.reseau && ((VirtualBuild)VarG.scLyoko).__BB_OBFUSCATOR_5() == VirtualBuildStatus.inDestruction)
			{
				if (VarG.skidbladnir.IsFullyEmpty())
				{
					if (!VarG.skidbladnir.autopilot)
					{
						pop.__BB_OBFUSCATOR_33(TypePopup._OLD4, (words + MSG.__BB_OBFUSCATOR_0("UnlockAllPanels")), null, null, LocationProperty.defaultFromAccessProgram);
						return false;
					}
				}
				else
				{
					pop.__BB_OBFUSCATOR_47(TypePopup.gameOverOffer, (words + MSG.GetPopupSentence("")), null, null, LocationProperty.defaultFromAccessProgram);
					return false;
				}
			}
			if (ProgramsF.GetA_SC<IFSCL.Programs.PrgFenleren>().IsOpen(false))
			{
				pop.__BB_OBFUSCATOR_33(TypePopup.gameOverOfferDefXana, (words + MSG.GetWord("skidbladnir")), null, null, LocationProperty.searchCongruentLocation);
				return true;
			}
			// Passes true to IsOpen, unlike the first method's PrgXanaTerrestre check, which
			// passes false.
			if (ProgramsF.GetAByOS<IFSCL.Programs.PrgXanaTerrestre>(OSTarget.renard).IsOpen(true))
			{
				pop.__BB_OBFUSCATOR_0(TypePopup.quitIFSCLConfirm, (words + MSG.GetPopupSentence("LOC_Room")), null, null, LocationProperty.defaultFromAccessProgram);
				return true;
			}
			if (MissionManager.__BB_OBFUSCATOR_27())
			{
				pop.__BB_OBFUSCATOR_11(TypePopup._OLD4, (words + MSG.__BB_OBFUSCATOR_0("try execute/close transfer protocols")), null, null, LocationProperty.searchCongruentLocation);
				return false;
			}
			if (AgendaDisplay.__BB_OBFUSCATOR_12())
			{
				pop.__BB_OBFUSCATOR_47(TypePopup.earthAttackMinimum, (words + MSG.GetSentence("")), null, null, LocationProperty.defaultFromAccessProgram);
				return false;
			}
			// When every check passes, pending alerts go to MissionManager through a different
			// call with a true argument, and then the method returns true.
			if (MissionManager.HasAnyAlert())
			{
				MissionManager.__BB_OBFUSCATOR_22(true);
			}
			return true;
		}
	}
}
