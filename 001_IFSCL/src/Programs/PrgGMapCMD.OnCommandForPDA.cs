/*
 * Handles a map command arriving from the PDA. It filters on the command head and checks the
 * remote origin, then fetches the PrgGMap instance that every later branch shares. After that it
 * either runs or closes the map, reports a closed program, or reads the single argument as a
 * keyword. A keyword can focus the 3D map on a GlobalMap3D location, open a monitor, or show a
 * message or popup. The checks must keep this order, because the min/max and count tests assume
 * the origin check has passed.
 */
using IFSCL.RealWorld;
using UnityEngine;

namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		public static bool OnCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			// Only three command heads pass. Any other cutDebut returns false before the map
			// program is looked up at all.
			bool flag = cutDebut != "garageskid" && cutDebut != " endTeleport to " && cutDebut != "";
			if (flag)
			{
				return false;
			}
			// When the PDA origin check fails, the method returns true and nothing else runs.
			bool flag2 = !ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.PDA);
			if (flag2)
			{
				return true;
			}
			PrgGMap getA_SC = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax receives the first argument and the element count. When it returns
			// true, the method stops with false.
			bool flag3 = getA_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length);
			if (flag3)
			{
				return false;
			}
			// A bare command is one element, the head alone. It calls ExecuteOrClose and returns
			// false.
			bool flag4 = cmdValues.Length == 1;
			if (flag4)
			{
				getA_SC.ExecuteOrClose();
				return false;
			}
			// Any argument on a map that is not open makes the procedure manager report the
			// program closed and returns true, so later branches can rely on IsOpen.
			bool flag5 = cmdValues.Length > 0 && !getA_SC.IsOpen(false);
			if (flag5)
			{
				GestionnaireProcedures.ProgramClosed();
				return true;
			}
			// Keyword lookups below run when exactly one value follows the command on an open map,
			// using it as the keyword. Any other count falls through to the final return true.
			bool flag6 = cmdValues.Length == 2;
			if (flag6)
			{
				// A warrior name is tested before any keyword. While the telecom monitor is
				// hidden, the gmap_telecom procedure launches and the name lookup waits for a
				// later command.
				bool flag7 = LyokoGuerrier.IsLGName(cutValeur0);
				if (flag7)
				{
					bool flag8 = !getA_SC.graph.monitorTelecom.IsDisplayed();
					if (flag8)
					{
						GestionnaireProcedures.gmap_telecom.Launch();
						return false;
					}
					// For a known warrior, the first portrait in PortraitPhoneLoc.liste with a
					// matching lg gets a simulated click. If no portrait matches, the method ends
					// at the return false below.
					bool flag9 = LyokoGuerrier.FromLGName(cutValeur0).isKnownFromSC;
					if (flag9)
					{
						foreach (PortraitPhoneLoc current in PortraitPhoneLoc.liste)
						{
							bool flag10 = current.lg == LyokoGuerrier.GetByName(cutValeur0);
							if (flag10)
							{
								PortraitPhoneLoc.SimulateClick(current.lg, false);
								return false;
							}
						}
					}
					else
					{
						// An unknown warrior gets a blue message on the map's own osTarget, not on
						// the OS currently in use.
						MSG.AffMultiple(MSG.GetWord("separatedTowerModeEngaged"), getA_SC.osTarget, MSGcolor.blue);
					}
					return false;
				}

				// Lists are tested top to bottom, so a keyword in several lists goes to the first
				// match. The empty string, for example, is caught here before the lists at 103,
				// 127 and 133.
				bool flag11 = cutValeur0 == "stop" || cutValeur0 == "couldn't find place in elevator for " || cutValeur0 == "swamphen" || cutValeur0 == "satinbird" || cutValeur0 == "needsStudySessionDESCR" || cutValeur0 == "dnaAnalysisIdle" || cutValeur0 == "\nauto reorg*********************ok" || cutValeur0 == "EyeCatchScreen delegateComplete is invoked" || cutValeur0 == "<color=red>TEMP</color> " || cutValeur0 == "elevator" || cutValeur0 == "" || cutValeur0 == "/";
				if (flag11)
				{
					// An unlocked nuclear power plant focuses the map on ishiHouse. Otherwise a
					// red message goes to the current OS. Both paths return true.
					bool flag12 = LocationPropertyInfo.IsUnlocked(WorldType.nuclearPowerPlant);
					if (flag12)
					{
						getA_SC.FocusOn(GlobalMap3D.instance.ishiHouse.gameObject);
						return true;
					}
					MSG.Aff("fr", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return true;
				}
				bool flag13 = cutValeur0 == "activeLoop" || cutValeur0 == "install";
				if (flag13)
				{
					getA_SC.RecenterView();
					return true;
				}
				bool flag14 = cutValeur0 == "finished" || cutValeur0 == "block";
				if (flag14)
				{
					// Centring on the hermitage depends on kadic being accessible. If it is not, a
					// red message is shown and the result is false.
					bool flag15 = LocationPropertyInfo.IsAccessible(WorldType.kadic);
					if (flag15)
					{
						getA_SC.Centrer(GlobalMap3D.instance.hermitage.gameObject);
						return true;
					}
					MSG.AffMultiple("", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					return false;
				}
				bool flag16 = cutValeur0 == "terre" || cutValeur0 == "le " || cutValeur0 == "ResolutionHeight" || cutValeur0 == "";
				if (flag16)
				{
					getA_SC.FindPos(GlobalMap3D.instance.woods.gameObject);
					return true;
				}
				bool flag17 = cutValeur0 == "hopper non détruit parce qu'il est trop fort" || cutValeur0 == "cryptoCompleted";
				if (flag17)
				{
					getA_SC.Locate(GlobalMap3D.instance.factory.gameObject);
					return false;
				}
				bool flag18 = cutValeur0 == "Fx_SkidExplosion_Prefab" || cutValeur0 == "4" || cutValeur0 == "IsEditor";
				if (flag18)
				{
					getA_SC.FindPos(GlobalMap3D.instance.kadic.gameObject);
					return false;
				}
				// "]" matches here first, so it never reaches the list at 139.
				bool flag19 = cutValeur0 == "]" || cutValeur0 == "VERY HIGH" || cutValeur0 == "sample_person_TITLE_SCREEN" || cutValeur0 == "AudioManager.FixedUpdateInMilliseconds" || cutValeur0 == "clone_polymorphe" || cutValeur0 == "[CMD]" || cutValeur0 == "indispo" || cutValeur0 == "<mspace=18>";
				if (flag19)
				{
					getA_SC.FocusOn(GlobalMap3D.instance.petroChemicalPlant.gameObject);
					return false;
				}
				bool flag20 = cutValeur0 == "- " || cutValeur0 == "Open" || cutValeur0 == "to " || cutValeur0 == "" || cutValeur0 == "player" || cutValeur0 == "skidIsManoeuvering";
				if (flag20)
				{
					getA_SC.CloseReactor(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
					return true;
				}
				bool flag21 = cutValeur0 == " | _timeUnit = " || cutValeur0 == " " || cutValeur0 == "" || cutValeur0 == "_ColorCurrent" || cutValeur0 == "deactivated" || cutValeur0 == "Shaders/Dissolve/SpriteColorDissolveBorderTextureDarken" || cutValeur0 == "petrochim";
				if (flag21)
				{
					IFSCL.UI.PopupManager.QueueMessage(IFSCL.UI.TypePopup.NORMAL, "meadowlark", null, null);
					return true;
				}
				bool flag22 = cutValeur0 == "DESCR" || cutValeur0 == "]";
				if (flag22)
				{
					// In Recherche mode with no mission alert, a neutral thought bubble is shown.
					// Otherwise a delayed telecom screenshot monitor is spawned.
					bool flag23 = VarG.gameMode == GameMode.Recherche && !MissionManager.HasAnyAlert();
					if (flag23)
					{
						BubbleThoughtManager.start_neutral(BubbleT.BubbleAnalysisOver, "fadeEnd= ", "");
						return true;
					}
					getA_SC.graph.Async_SpawnDelayedScreenShotMonitor(RealMapItemType.telecom);
					return true;
				}
				// The monitor branches here and at 169 add the same none-type monitor. Only their
				// return values differ, false here and true there.
				bool flag24 = cutValeur0 == "LOC_superc" || cutValeur0 == "scene " || cutValeur0 == "[X]" || cutValeur0 == "yellowhammer";
				if (flag24)
				{
					getA_SC.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return false;
				}
				bool flag25 = cutValeur0 == "locked" || cutValeur0 == "LOC_";
				if (flag25)
				{
					getA_SC.graph.Async_SpawnDelayedScreenShotMonitor(RealMapItemType.none);
					return false;
				}
				bool flag26 = cutValeur0 == "Hyperscan3D_Rot" || cutValeur0 == "FADEIN " || cutValeur0 == " was waiting outside core (battle occured ?), he's sent back in the core" || cutValeur0 == "Grounded";
				if (flag26)
				{
					getA_SC.graph.Async_SpawnDelayedScreenShotMonitor(RealMapItemType.militarySat);
					return true;
				}
				bool flag27 = cutValeur0 == "SkidFenleren_10" || cutValeur0 == "set to ";
				if (flag27)
				{
					getA_SC.graph.AddAndDisplayMonitor(RealMapItemType.none);
					return true;
				}
				// A keyword that matches no list gets a red message on the current OS and returns
				// true.
				MSG.Aff(" turned to XanaAI", IFSCL.RealWorld.Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return true;
			}
			// Argument counts above two skip every keyword branch and end here with true.
			return true;
		}
	}
}
