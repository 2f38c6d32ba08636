/*
 * Jeremie is a Camps subclass whose public handlers each take one tower (Tour) through the same
 * chain of guards before any energy is spent on it. Every handler first turns away a tower that
 * fails a KO-style test, then one whose status is not the single VirtualBuildStatus it accepts.
 * For a tower off the surface territory, it then checks the element the tower belongs to and
 * whether the skidbladnir is docked at this tower. A tower that gets through reaches a camp check,
 * which ends in an energyProvider call with _t.energyProfile and the tour.maintien amount, or in a
 * printed system message. Refusals go through paired ShowIssue/ShowMessage helpers: these report
 * to the calling program when programOrigin is set, and otherwise print a ShowIndispo line that
 * starts with VarG.twoPointsIndispo.
 */
using System;
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
	/// <summary>
	/// All tower handlers share one signature. Because programOrigin defaults to null, a caller
	/// that leaves it out gets every refusal as a ShowIndispo console line, never as a
	/// CompositeDetailled report.
	/// </summary>
	public class Jeremie : Camps
	{
		/// <summary>
		/// Sends the text that MSG.GetAnomaly builds from query to the requesting program, with
		/// false as the third argument and a zero TimeSpan. With no program it prints the taldalor
		/// line instead, so a null programOrigin never has CompositeDetailled called on it.
		/// </summary>
		private void ShowIssueTaldalor(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoTaldalor();
			}
		}

		/// <summary>
		/// Every ShowIndispo helper has the same form: one MSG output call on VarG.twoPointsIndispo
		/// plus a looked-up word. They differ only in the lookup method, the output method, the
		/// OSTarget and the color; this one writes to EnigmeLogiqueSynthaxe in orange.
		/// </summary>
		private void ShowIndispoInit() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("Init"), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.orange);
		}

		/// <summary>
		/// Routes the same way as ShowIssueTaldalor (GetAnomaly text, false flag); only the
		/// fallback differs, which is the unknown line on the Systeme target.
		/// </summary>
		private void ShowIssueUnknown(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoUnknown();
			}
		}

		/// <summary>
		/// Unlike the Taldalor and Unknown variants, this one passes true as CompositeDetailled's
		/// third argument. The fallback is the sector line.
		/// </summary>
		private void ShowIssueSector(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoSector();
			}
		}

		private void ShowMessageInterface(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoInterface();
			}
		}

		/// <summary>
		/// Anomaly routed with the true flag; without a program it prints the type line.
		/// </summary>
		private void ShowIssueType(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoType();
			}
		}

		/// <summary>
		/// Message-style routing with the false flag; the fallback is the line-break line.
		/// </summary>
		private void ShowMessageLineBreak(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoLineBreak();
			}
		}

		public override void __BB_OBFUSCATOR_24(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoBaseMap();
				return;
			}
			// This is an exact match: any other status value, destroyed or created included, stops
			// here with the fade color line.
			if (_t.status != VirtualBuildStatus.damaged)
			{
				ShowIndispoFadeColor();
				return;
			}
			// A surface tower skips this block and goes straight to the camp check. A tower off
			// the surface reaches the camp check only when the first element check passes and the
			// skidbladnir test is false, because the else branch returns on every path.
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_72())
				{
					// The skidbladnir part is true when it is not docked or is docked at a
					// different tower. Example: docked at universe ID 4 with _t.inUniverseID 4
					// gives false and the handler goes on; docked at 7 gives true and the anomaly
					// is reported. When it is not docked, || short-circuits and GetDockedTower is
					// never called.
					if (_t.GetSuperc().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueBaseMapAlt(programOrigin, "mustBeCreatedSeparately");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.surface)
					{
						ShowMessageType(programOrigin, "</line-indent>");
						return;
					}
					// This anomaly is shown only when the check holds. When it fails nothing is
					// printed, but the return below still skips the camp stage.
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_28())
					{
						ShowIssueSeparatorAlt(programOrigin, "Turn to HideFpsPointer locked");
					}
					return;
				}
			}
			// A tower activated by XANA or HOPPER spends energy only when a virtualized aelita
			// stands in that very tower. A tower activated by any other camp goes to the else
			// branch, which calls energyProvider without any check on aelita.
			if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.HOPPER))
			{
				if (VarG.aelita.IsVirt())
				{
					// The guide must be in a tower and its univID_accessibleTower must equal
					// _t.inUniverseID. A guide standing in another tower fails this test, and only
					// a system message is printed.
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						// Within the activated branch, this is the only path that reaches
						// energyProvider; the two trailing flags are both false here.
						energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("weird issue, VMAP's StandaloneInputModuleCustom.instance.GetLastPointerEventDataPublic(-1) shouldn't return null", OSTarget.Systeme, MSGcolor.magenta);
					}
				}
				else
				{
					// When aelita is not virtualized, no energy call is made at all and the
					// handler ends after this Systeme message.
					MSG.__BB_OBFUSCATOR_17("skidbladnirVmap_Finalize", OSTarget.Systeme, MSGcolor.pink);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_28(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
			}
		}

		public virtual void __BB_OBFUSCATOR_45(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoBaseMap();
				return;
			}
			if (_t.status != VirtualBuildStatus.destroyed)
			{
				ShowIndispoNotebook();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_72())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueSeparatorAlt(programOrigin, "is a tower");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.surface)
					{
						ShowMessageLineBreakAlt(programOrigin, "' )");
						return;
					}
					// When the element is a replika, the mountain message is shown; in both cases
					// the handler returns without the camp stage.
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika())
					{
						ShowMessageMountain(programOrigin, " ");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.JEREMIE) || _t.IsActivatedBy(Camp.NEUTRE))
			{
				if (VarG.aelita.IsVirt())
				{
					// Both tests read GetGuide(false), so they describe the same guide. Energy is
					// sent only when that guide is inside this tower.
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_102(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("ResolutionRefreshRate", OSTarget.Systeme, MSGcolor.red);
					}
				}
				else
				{
					MSG.Aff("InteractiveElement action overriden", OSTarget.Systeme, MSGcolor.blue);
				}
			}
			else
			{
				// Towers with neither activation go here; this call passes true then false as its
				// trailing flags.
				energyProvider.__BB_OBFUSCATOR_7(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Accepts only a tower in creation. The KO test here is IsKo(), and the separator line
		/// reports it before the status is checked.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_55(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoSeparator();
				return;
			}
			if (_t.status != VirtualBuildStatus.inCreation)
			{
				ShowIndispoInit();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				// Whether the element is connected decides the branch. Connected goes on to the
				// skidbladnir test; not connected always ends the method, whichever message it
				// shows.
				if (_t.GetSuperc().IsShellConnected())
				{
					if (_t.GetSuperc().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueBaseMapAlt(programOrigin, "petrochemical");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.surface)
					{
						ShowIssueTower(programOrigin, "net");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_67())
					{
						ShowIssueEmpty(programOrigin, "unlock");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.JEREMIE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_73(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.pink);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("OFFLINE", OSTarget.Systeme, MSGcolor.grey);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_60(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Message-style counterpart of ShowIssueType: it uses the true flag and falls back to the
		/// type line.
		/// </summary>
		private void ShowMessageType(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoType();
			}
		}

		public override void __BB_OBFUSCATOR_23(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_71())
			{
				ShowIndispoMountain();
				return;
			}
			if (_t.status != VirtualBuildStatus.inCreation)
			{
				ShowIndispoUnknown();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_72())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueSeparator(programOrigin, "_vmap");
						return;
					}
				}
				else
				{
					// In a carthage territory the fade color message is shown and the method
					// returns before the optional interface message.
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.carthage)
					{
						ShowMessageFadeColor(programOrigin, "skidOnStartup");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_67())
					{
						ShowMessageInterface(programOrigin, "[X]");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.JEREMIE) || _t.__BB_OBFUSCATOR_96(Camp.AUCUN))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_48(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
					}
					else
					{
						MSG.Aff("SELECT TAB For upperTab monitor item Type : ", OSTarget.Systeme, MSGcolor.green);
					}
				}
				else
				{
					// Without a virtualized aelita the handler only writes to
					// EnigmeLogiqueSynthaxe and spends nothing.
					MSG.Aff("RAZbyFENLEREN_step03", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.yellow);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_12(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		private void ShowIndispoSector()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_11("DisplaySector "), OSTarget.Systeme, MSGcolor.magenta);
		}


		/// <summary>
		/// Accepts only a tower being destroyed. A KO-style tower is reported with the init line,
		/// and a wrong status with the camera line.
		/// </summary>
		public override void __BB_OBFUSCATOR_4(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoInit();
				return;
			}
			if (_t.status != VirtualBuildStatus.inDestruction)
			{
				ShowIndispoCamera();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (_t.GetSuperc().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueUnknown(programOrigin, "current locationBoundingBox found is NONE");
						return;
					}
				}
				else
				{
					// A carthage territory reports through ShowMessageSector (true flag) and
					// returns at once.
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowMessageSector(programOrigin, "obj_scannersortie_x");
						return;
					}
					if (_t.GetSuperc().__BB_OBFUSCATOR_28())
					{
						ShowIssueTaldalor(programOrigin, "\n<color=#82AFD9>// ");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.XANA) || _t.IsActivatedBy(Camp.XANA))
			{
				if (VarG.aelita.IsVirt())
				{
					// inTour comes from GetGuide(false) and the tower ID from GetGuide(true);
					// energy flows only when both tests pass.
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_102(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
					}
					else
					{
						MSG.Aff("_SpeedXY", OSTarget.Systeme, MSGcolor.red);
					}
				}
				else
				{
					MSG.Aff("askResign", OSTarget.Systeme, MSGcolor.orange);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		private void ShowIndispoType()
		{
			MSG.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_11("type"), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.cyan);
		}

		/// <summary>
		/// ShowIssueBaseMap and ShowIssueBaseMapAlt share the base map fallback; they differ only
		/// in the third CompositeDetailled argument, false here and true in the Alt form.
		/// </summary>
		private void ShowIssueBaseMap(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoBaseMap();
			}
		}

		private void ShowIssueBaseMapAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoBaseMap();
			}
		}

		/// <summary>
		/// Fade color line on the Systeme target in pink.
		/// </summary>
		private void ShowIndispoFadeColor() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("_FadeColor"), OSTarget.Systeme, MSGcolor.pink);
		}

		/// <summary>
		/// Accepts only a damaged tower. A KO-style tower gets the init line and a wrong status the
		/// manta line, in that order.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_39(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null) {
			if (_t.__BB_OBFUSCATOR_12()) {
				ShowIndispoInit();
				return;
			}
			if (_t.status != VirtualBuildStatus.damaged) {
				ShowIndispoManta();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface) {
				// Both the connection test and the refusal test go through _t.GetSuperc(); a
				// refusal is shown through ShowMessageInterface with the false flag.
				if (_t.GetSuperc().__BB_OBFUSCATOR_72()) {
					if (_t.GetSuperc().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID)) {
						ShowMessageInterface(programOrigin, "");
						return;
					}
				} else {
					if (_t.GetTerritoire().tType == TerritoireType.carthage) {
						ShowMessageSector(programOrigin, "CancelDNAOperations");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_67()) {
						ShowIssueTaldalorAlt(programOrigin, "isTurning");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.JEREMIE) || _t.IsActivatedBy(Camp.HOPPER)) {
				if (VarG.aelita.IsVirt()) {
					// GetGuide(false) supplies both tests here, so the guide read for inTour is
					// the same one whose tower ID is compared.
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID) {
						energyProvider.__BB_OBFUSCATOR_48(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					} else {
						MSG.__BB_OBFUSCATOR_59("DisplayPhoneSmsNotifier ", OSTarget.Systeme, MSGcolor.red);
					}
				} else {
					MSG.__BB_OBFUSCATOR_17(" was waiting outside core (battle occured ?), he's sent back in the core", OSTarget.Systeme, MSGcolor.pink);
				}
			} else {
				energyProvider.__BB_OBFUSCATOR_118(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
			}
		}


		public override void __BB_OBFUSCATOR_10(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoInterface();
				return;
			}
			if (_t.status != VirtualBuildStatus.incomplete)
			{
				ShowIndispoInit();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_72())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsReplika() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueInterface(programOrigin, "transfer");
						return;
					}
				}
				else
				{
					// A carthage territory shows the separator anomaly and returns; only other
					// territories reach the optional tower anomaly.
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowIssueSeparatorAlt(programOrigin, "{0:000000}");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_67())
					{
						ShowIssueTower(programOrigin, "tour");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.XANA) || _t.__BB_OBFUSCATOR_96(Camp.HOPPER))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_60(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.Aff("Prefab", OSTarget.Systeme, MSGcolor.magenta);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("IFSCL.Programs.Actions", OSTarget.Systeme, MSGcolor.pink);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_48(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
			}
		}

		/// <summary>
		/// Message-style routing with the false flag; the fallback is the camera line.
		/// </summary>
		private void ShowMessageCamera(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoCamera();
			}
		}

		/// <summary>
		/// Message-style routing with the true flag; the fallback is the sector line.
		/// </summary>
		private void ShowMessageSector(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoSector();
			}
		}

		/// <summary>
		/// Routes like ShowIssueTaldalor: GetAnomaly text, the false flag and the taldalor
		/// fallback.
		/// </summary>
		private void ShowIssueTaldalorAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoTaldalor();
			}
		}

		/// <summary>
		/// Accepts only a created tower. A wrong status shows the taldalor line, a KO-style tower
		/// the base map line.
		/// </summary>
		public override void __BB_OBFUSCATOR_22(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoBaseMap();
				return;
			}
			if (_t.status != VirtualBuildStatus.created)
			{
				ShowIndispoTaldalor();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (_t.GetSuperc().__BB_OBFUSCATOR_72())
				{
					// Both element tests use GetSuperc(). A refusal shows the tower anomaly with
					// the false flag, then returns.
					if (_t.GetSuperc().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueTowerAlt(programOrigin, "query_blockCodeInEditor");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowIssueTaldalor(programOrigin, "superscanBoxGoDown");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika())
					{
						ShowIssueSeparatorAlt(programOrigin, "white");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.JEREMIE) || _t.__BB_OBFUSCATOR_96(Camp.AUCUN))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_28(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
					}
					else
					{
						MSG.Aff("", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.blue);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_17("jumpPoint", OSTarget.Systeme, MSGcolor.magenta);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_75(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Accepts only a tower in creation. A KO-style tower is reported with the none line, a
		/// wrong status with the init line.
		/// </summary>
		public override void __BB_OBFUSCATOR_13(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoNone();
				return;
			}
			if (_t.status != VirtualBuildStatus.inCreation)
			{
				ShowIndispoInit();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsShellConnected())
				{
					if (_t.GetSuperc().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueUnknown(programOrigin, "journalfranz");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.surface)
					{
						ShowIssueEmpty(programOrigin, " dévirtualisé par la chute dans le MAZE en fermeture");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_67())
					{
						ShowIssueUnknown(programOrigin, " equals ");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.AUCUN))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("Editor GameSave", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.yellow);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("", OSTarget.Systeme, MSGcolor.magenta);
				}
			}
			else
			{
				// Every other tower is passed to energyProvider.SendTo with both trailing flags
				// false.
				energyProvider.SendTo(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
			}
		}

		public virtual void __BB_OBFUSCATOR_49(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_71())
			{
				ShowIndispoManta();
				return;
			}
			if (_t.status != VirtualBuildStatus.inDestruction)
			{
				ShowIndispoSeparator();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (_t.GetSuperc().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueUnknown(programOrigin, "");
						return;
					}
				}
				else
				{
					// A carthage territory shows the interface message and returns; any other
					// territory may show the tower anomaly, which uses the false flag.
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowMessageInterface(programOrigin, "openingHatch fade cancelled");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_67())
					{
						ShowIssueTowerAlt(programOrigin, "Pills");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.JEREMIE) || _t.__BB_OBFUSCATOR_96(Camp.XANA))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_63(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("", OSTarget.Systeme, MSGcolor.cyan);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_17("", OSTarget.Systeme, MSGcolor.yellow);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
			}
		}

		private void ShowIndispoNewLine()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_11("\n"), OSTarget.Systeme, MSGcolor.green);
		}

		/// <summary>
		/// Anomaly routing with the false flag; without a program it prints the empty line.
		/// </summary>
		private void ShowIssueEmpty(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoEmpty();
			}
		}

		/// <summary>
		/// Accepts only a tower that is not created. IsKo reports with the type line, a wrong
		/// status with the base map line.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_60(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoType();
				return;
			}
			if (_t.status != VirtualBuildStatus.notCreated)
			{
				ShowIndispoBaseMap();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsShellConnected())
				{
					// This docked test calls IsDockedToTower before GetDockedTower. Example:
					// docked at ID 2 while the tower is 2 makes the whole condition false and the
					// handler goes on to the camp stage.
					if (_t.GetSuperc().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.IsDockedToTower() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueSeparator(programOrigin, "XYZvirt: ");
						return;
					}
				}
				else
				{
					// A carthage territory shows the type message (true flag) and returns before
					// the optional line-break message.
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.carthage)
					{
						ShowMessageType(programOrigin, "HoldingCase");
						return;
					}
					if (_t.GetSuperc().__BB_OBFUSCATOR_67())
					{
						ShowMessageLineBreakAlt(programOrigin, "_");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.XANA) || _t.__BB_OBFUSCATOR_96(Camp.NEUTRE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_34(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("accessDenied", OSTarget.Systeme, MSGcolor.orange);
					}
				}
				else
				{
					MSG.Aff("skidCannotDetranslateLW", OSTarget.Systeme, MSGcolor.grey);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		private void ShowIndispoSensors()
		{
			MSG.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43("sensors"), OSTarget.Systeme, MSGcolor.blue);
		}

		private void ShowIndispoSeparator()
		{
			MSG.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43(" - "), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.grey);
		}

		/// <summary>
		/// Line-break line on Systeme in blue, using MSG.GetWord.
		/// </summary>
		private void ShowIndispoLineBreak()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("\n"), OSTarget.Systeme, MSGcolor.blue);
		}

		/// <summary>
		/// Same form, on EnigmeLogiqueSynthaxe in blue.
		/// </summary>
		private void ShowIndispoBlank() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord(""), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.blue);
		}


		/// <summary>
		/// Accepts only a tower that is not created. A KO tower and a wrong status both print the
		/// manta line, so that line alone does not tell the two refusals apart.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_27(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoManta();
				return;
			}
			if (_t.status != VirtualBuildStatus.notCreated)
			{
				ShowIndispoManta();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				// Both the connection test and the refusal test go through GetSuperc(); a refusal
				// shows ShowMessageType with the true flag.
				if (_t.GetSuperc().__BB_OBFUSCATOR_72())
				{
					if (_t.GetSuperc().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowMessageType(programOrigin, "[SPEEDVALUE]");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.surface)
					{
						ShowMessageInterface(programOrigin, "krabe");
						return;
					}
					if (_t.GetSuperc().__BB_OBFUSCATOR_67())
					{
						ShowIssueTaldalorAlt(programOrigin, " envoyé sur la map transitoire");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.JEREMIE) || _t.IsActivatedBy(Camp.MIXTE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("current locationBoundingBox found is NONE", OSTarget.Systeme, MSGcolor.grey);
					}
				}
				else
				{
					MSG.Aff("Hide", OSTarget.Systeme, MSGcolor.orange);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_73(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
			}
		}

		private void ShowIndispoMountain() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43("GetTerritoireMontagne"), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.blue);
		}

		/// <summary>
		/// Camera line on Systeme in green.
		/// </summary>
		private void ShowIndispoCamera() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("RTCam_"), OSTarget.Systeme, MSGcolor.green);
		}

		/// <summary>
		/// Anomaly routing with the true flag; the fallback is the tower line, which
		/// ShowIssueTowerAlt shares with the false flag.
		/// </summary>
		private void ShowIssueTower(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoTower();
			}
		}

		/// <summary>
		/// Anomaly routing with the false flag; the fallback is the separator line.
		/// </summary>
		private void ShowIssueSeparator(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoSeparator();
			}
		}

		private void ShowIndispoTaldalor() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_11("taldalor"), OSTarget.Systeme, MSGcolor.magenta);
		}

		/// <summary>
		/// Same check sequence for created towers, refused first with the taldalor line when KO.
		/// </summary>
		public override void __BB_OBFUSCATOR_5(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			// Because IsKo is tested before the status, a KO tower that is also not created shows
			// only the taldalor line.
			if (_t.IsKo())
			{
				ShowIndispoTaldalor();
				return;
			}
			if (_t.status != VirtualBuildStatus.created)
			{
				ShowIndispoNone();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.IsDockedToTower() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueTypeAlt(programOrigin, "");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.surface)
					{
						ShowIssueTowerAlt(programOrigin, "BitmapContent/Spritesheet/sps_tlsPortraitsS3");
						return;
					}
					// This separator anomaly is optional; the return below runs whether or not it
					// is shown.
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_28())
					{
						ShowIssueSeparatorAlt(programOrigin, "visuelAelita");
					}
					return;
				}
			}
			// XANA or HOPPER through IsActivatedBy. Energy then needs the guide from
			// GetGuide(false) to be in this tower.
			if (_t.IsActivatedBy(Camp.XANA) || _t.IsActivatedBy(Camp.HOPPER))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_34(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.blue);
					}
				}
				else
				{
					MSG.Aff("enumCombine", OSTarget.Systeme, MSGcolor.cyan);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_49(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Accepts only a destroyed tower. A KO-style tower shows the tower line, a wrong status
		/// the newline line.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_53(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoTower();
				return;
			}
			if (_t.status != VirtualBuildStatus.destroyed)
			{
				ShowIndispoNewLine();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.IsDockedToTower() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueTypeAlt(programOrigin, "sealevel");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.surface)
					{
						ShowIssueBaseMap(programOrigin, "<size=12%>");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika())
					{
						ShowIssueUnknown(programOrigin, "autopilot");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.JEREMIE) || _t.__BB_OBFUSCATOR_96(Camp.JEREMIE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_63(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("0.0", OSTarget.Systeme, MSGcolor.blue);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_17("</mspace>", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.orange);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_28(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Interface line on EnigmeLogiqueSynthaxe in blue.
		/// </summary>
		private void ShowIndispoInterface()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_11("impoInterfaceUtilisation"), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.blue);
		}


		/// <summary>
		/// Anomaly routing with the true flag; the fallback is the interface line.
		/// </summary>
		private void ShowIssueInterface(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoInterface();
			}
		}

		/// <summary>
		/// Anomaly routing with the false flag; the fallback is the tower line.
		/// </summary>
		private void ShowIssueTowerAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoTower();
			}
		}

		/// <summary>
		/// Accepts only an incomplete tower. A KO-style tower shows the init line, a wrong status
		/// the scanographe line.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_61(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_12())
			{
				ShowIndispoInit();
				return;
			}
			if (_t.status != VirtualBuildStatus.incomplete)
			{
				ShowIndispoScanographe();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_72())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsReplika() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueSeparator(programOrigin, "RT_navskidControlGrey");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.carthage)
					{
						ShowIssue(programOrigin, "unknownIdentifier");
						return;
					}
					// A replika GetSuperc() adds the sector message; in both cases the method
					// returns.
					if (_t.GetSuperc().IsReplika())
					{
						ShowMessageSector(programOrigin, "CG_carteXana_");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.XANA) || _t.IsActivatedBy(Camp.JEREMIE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_28(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
					}
					else
					{
						MSG.Aff(" cannot receive dnaState of type ", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.cyan);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_17("", OSTarget.Systeme, MSGcolor.grey);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_12(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
			}
		}

		public virtual void __BB_OBFUSCATOR_38(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_71())
			{
				ShowIndispoSensors();
				return;
			}
			if (_t.status != VirtualBuildStatus.damaged)
			{
				ShowIndispoMountain();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				// Both the connection test and the refusal test use GetSuperc(); a refusal shows
				// the taldalor anomaly.
				if (_t.GetSuperc().IsShellConnected())
				{
					if (_t.GetSuperc().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueTaldalor(programOrigin, "");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.carthage)
					{
						ShowMessageMountain(programOrigin, " | localPos = ");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_77().__BB_OBFUSCATOR_28())
					{
						ShowIssueTaldalor(programOrigin, "yumi");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.XANA) || _t.__BB_OBFUSCATOR_96(Camp.INDEFINI))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_72(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.Aff("territoireVmap", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.grey);
					}
				}
				else
				{
					MSG.Aff("", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.green);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_7(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, true);
			}
		}

		/// <summary>
		/// Anomaly routing with the false flag; the fallback is the none line.
		/// </summary>
		private void ShowIssueNone(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoNone();
			}
		}

		/// <summary>
		/// Accepts only a damaged tower. IsKo shows the empty line, a wrong status the none line.
		/// </summary>
		public virtual void __BB_OBFUSCATOR_36(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoEmpty();
				return;
			}
			if (_t.status != VirtualBuildStatus.damaged)
			{
				ShowIndispoNone();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsShellConnected())
				{
					if (_t.GetSuperc().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.IsDockedToTower() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueBaseMap(programOrigin, "noLwSelected");
						return;
					}
				}
				else
				{
					if (_t.GetTerritoire().tType == TerritoireType.surface)
					{
						ShowMessageType(programOrigin, "loadWithPreLoadedStep set to ");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsReplika())
					{
						ShowMessageLineBreak(programOrigin, "entrer");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.JEREMIE) || _t.__BB_OBFUSCATOR_96(Camp.INDEFINI))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(false).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_7(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("white", OSTarget.Systeme, MSGcolor.red);
					}
				}
				else
				{
					MSG.Aff("normal_fem", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.orange);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_102(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, true);
			}
		}

		/// <summary>
		/// Notebook line on EnigmeLogiqueSynthaxe in yellow.
		/// </summary>
		private void ShowIndispoNotebook()
		{
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43("notebook"), OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.yellow);
		}

		/// <summary>
		/// Message-style routing with the true flag; the fallback is the fade color line.
		/// </summary>
		private void ShowMessageFadeColor(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoFadeColor();
			}
		}

		public virtual void __BB_OBFUSCATOR_52(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.__BB_OBFUSCATOR_71())
			{
				ShowIndispoNotebook();
				return;
			}
			if (_t.status != VirtualBuildStatus.corrupted)
			{
				ShowIndispoBlank();
				return;
			}
			if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_77().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_28() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowIssueInterface(programOrigin, "Hide");
						return;
					}
				}
				else
				{
					// A carthage territory shows the type anomaly and returns before the optional
					// type message.
					if (_t.GetTerritoire().tType == TerritoireType.carthage)
					{
						ShowIssueType(programOrigin, "crbTXT_idle");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsReplika())
					{
						ShowMessageType(programOrigin, "_ColorCurrentFresnel");
					}
					return;
				}
			}
			if (_t.IsActivatedBy(Camp.XANA) || _t.__BB_OBFUSCATOR_96(Camp.HOPPER))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(false).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_118(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_59("incorrectValue", OSTarget.Systeme, MSGcolor.red);
					}
				}
				else
				{
					MSG.__BB_OBFUSCATOR_59("miniPopCard_ScrollItemInLocked", OSTarget.Systeme, MSGcolor.yellow);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_102(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Unknown line on Systeme in cyan.
		/// </summary>
		private void ShowIndispoUnknown() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("unknown"), OSTarget.Systeme, MSGcolor.cyan);
		}

		private void ShowIndispoEmpty() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43(""), OSTarget.Systeme, MSGcolor.red);
		}

		/// <summary>
		/// Anomaly routing with the false flag; the fallback is the type line, as in ShowIssueType,
		/// which uses the true flag.
		/// </summary>
		private void ShowIssueTypeAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoType();
			}
		}

		/// <summary>
		/// Manta line on Systeme in pink; three handlers print it directly.
		/// </summary>
		private void ShowIndispoManta() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord("manta"), OSTarget.Systeme, MSGcolor.pink);
		}

		/// <summary>
		/// Message-style routing with the true flag; it shares the line-break fallback with
		/// ShowMessageLineBreak, which uses the false flag.
		/// </summary>
		private void ShowMessageLineBreakAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoLineBreak();
			}
		}

		/// <summary>
		/// Anomaly routing with the false flag, the same as ShowIssueSeparator; the fallback is the
		/// separator line.
		/// </summary>
		private void ShowIssueSeparatorAlt(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.GetAnomaly(query), programOrigin, false, default(TimeSpan));
			} else {
				ShowIndispoSeparator();
			}
		}

		private void ShowIndispoScanographe() {
			MSG.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + MSG.__BB_OBFUSCATOR_43("issue on opening scanographe "), OSTarget.Systeme, MSGcolor.blue);
		}

		/// <summary>
		/// Message-style routing with the true flag; the fallback is the mountain line.
		/// </summary>
		private void ShowMessageMountain(ProgramsF programOrigin, string query) {
			if (programOrigin != null) {
				programOrigin.CompositeDetailled(MSG.__BB_OBFUSCATOR_19(query), programOrigin, true, default(TimeSpan));
			} else {
				ShowIndispoMountain();
			}
		}

		/// <summary>
		/// Accepts only an incomplete tower. IsKo shows the taldalor line, a wrong status the
		/// camera line.
		/// </summary>
		public override void __BB_OBFUSCATOR_14(Tour _t, bool immediat = false, TowerAttackType forcedAttaque = TowerAttackType.NONE, ProgramsF programOrigin = null)
		{
			if (_t.IsKo())
			{
				ShowIndispoTaldalor();
				return;
			}
			if (_t.status != VirtualBuildStatus.incomplete)
			{
				ShowIndispoCamera();
				return;
			}
			if (_t.GetTerritoire().tType != TerritoireType.surface)
			{
				if (((LyokoElement)_t).__BB_OBFUSCATOR_48().IsShellConnected())
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_67() && (!VarG.skidbladnir.__BB_OBFUSCATOR_21() || VarG.skidbladnir.GetDockedTower() != _t.inUniverseID))
					{
						ShowMessageSector(programOrigin, "skid");
						return;
					}
				}
				else
				{
					if (((LyokoElement)_t).__BB_OBFUSCATOR_78().tType == TerritoireType.carthage)
					{
						ShowMessageInterface(programOrigin, "grosbeak");
						return;
					}
					if (((LyokoElement)_t).__BB_OBFUSCATOR_48().__BB_OBFUSCATOR_28())
					{
						ShowIssueBaseMap(programOrigin, "skidHasNoPreviousDockedTower");
					}
					return;
				}
			}
			if (_t.__BB_OBFUSCATOR_96(Camp.JEREMIE) || _t.IsActivatedBy(Camp.AUTRE))
			{
				if (VarG.aelita.IsVirt())
				{
					if (VarG.aelita.GetGuide(true).inTour && VarG.aelita.GetGuide(true).univID_accessibleTower == _t.inUniverseID)
					{
						energyProvider.__BB_OBFUSCATOR_63(_t.energyProfile, DepensesEnergetiques.tour.maintien, false, false);
					}
					else
					{
						MSG.__BB_OBFUSCATOR_17("territoire", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.pink);
					}
				}
				else
				{
					MSG.Aff("multiple target instances found for ", OSTarget.EnigmeLogiqueSynthaxe, MSGcolor.magenta);
				}
			}
			else
			{
				energyProvider.__BB_OBFUSCATOR_28(_t.energyProfile, DepensesEnergetiques.tour.maintien, true, false);
			}
		}

		/// <summary>
		/// Writes to Systeme in magenta, using MSG.GetWord.
		/// </summary>
		private void ShowIndispoNone() {
			MSG.AffMultiple(VarG.twoPointsIndispo + MSG.GetWord(""), OSTarget.Systeme, MSGcolor.magenta);
		}

		private void ShowIndispoBaseMap() {
			MSG.__BB_OBFUSCATOR_32(VarG.twoPointsIndispo + MSG.GetWord("_BaseMap"), OSTarget.Systeme, MSGcolor.magenta);
		}
	}
}
