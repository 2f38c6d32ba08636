/*
 * Handles a console command for the map program aimed at the internet target. After a
 * remote-origin check it fetches the map instance once. It then tries the min/max handler, then
 * open/close for a one-word command. A four-word command is matched against warrior names first,
 * then against keyword groups that move the camera, show monitors, a popup or a message. Some
 * paths return false and others true.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;

namespace IFSCL.Programs
{
	public class PrgGMapCMD
	{
		/// <summary>
		/// Only cmdValues.Length, cutDebut and cutValeur0 decide the outcome; cutValeur1 is never
		/// read here.
		/// </summary>
		public static bool ExecuteCommand(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			bool result;
			switch (cutDebut)
			{
			case "navskid":
			case "":
			case "CarteJeuFond_":
				{
					// If the origin check fails, the method returns false before the map is
					// fetched or any state changes.
					if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.internet))
					{
						return false;
					}
					PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
					// OnCmd_MinMax gets the first chance at the word; when it reports true,
					// nothing else runs and the result is true.
					if (gmap.OnCmd_MinMax(cutValeur0, cmdValues.Length))
					{
						result = true;
					}
					else
					{
						// A bare one-word command opens or closes the map instead of acting on
						// arguments.
						if (cmdValues.Length == 1)
						{
							gmap.ExecuteOrClose();
							return false;
						}
						// Every longer command needs the map open; otherwise the not-open
						// procedure runs and true is returned.
						if (cmdValues.Length > 0 && !gmap.IsOpen(true))
						{
							GestionnaireProcedures.ProgramNotOpen();
							return true;
						}
						// Only exactly four words reach the warrior and keyword checks. For
						// example, a three-word command falls through to the result of true at the
						// end of the else branch.
						if (cmdValues.Length == 4)
						{
							// A warrior name is checked before the keyword switch, so a name wins
							// over any keyword.
							if (LyokoGuerrier.Exists(cutValeur0))
							{
								// The telecom monitor must already be shown; if not, its procedure
								// is displayed and false returned.
								if (!gmap.graph.monitorTelecom.IsDisplayed())
								{
									GestionnaireProcedures.gmap_telecom.Show();
									return false;
								}
								if (LyokoGuerrier.GetByName(cutValeur0).isKnownFromSC)
								{
									// The first portrait tied to the named warrior gets a
									// simulated click and returns false. With no match, the loop
									// ends and true is returned.
									for (int i = 0; i < PortraitPhoneLoc.liste.Count; i++)
									{
										PortraitPhoneLoc portrait = PortraitPhoneLoc.liste[i];
										LyokoGuerrier guerrier = LyokoGuerrier.FindByName(cutValeur0);
										if (portrait.lg == guerrier)
										{
											PortraitPhoneLoc.SimulateClick(portrait.lg, true);
											return false;
										}
									}
								}
								else
								{
									MSG.AffMultiple(MSG.GetWord("DESCR"), gmap.osTarget, MSGcolor.blue);
								}
								return true;
							}
							switch (cutValeur0)
							{
							case "":
							case "displayValues":
							case "actions":
							case "Shaders/Dissolve/SpriteColorDissolveBorderColorSubtract":
							case ") ":
							case "[":
							case "impoRevirtInProgress":
							case "EnableAI":
							case "NO CODE LOADED\n**********************************************\n":
							case "ProcessFrame ":
							case "order ":
								// If the location is unknown, a cyan message is shown instead;
								// both paths return false.
								if (LocationPropertyInfo.IsKnown(WorldType.ishiHouse))
								{
									gmap.CentrerImmediat(GlobalMap3D.instance.ishiHouse.gameObject);
									return false;
								}
								MSG.AffMultiple("SAVEGAME (storyInfo) LOAD STARTED", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
								return false;
							case "IS OVERRIDEN":
							case "OperateSHIELD_ANDOR_HULL ":
								gmap.ResetView();
								return false;
							case "animDesActivation":
							case "' NOT FOUND":
								// If the location is not accessible, a yellow message is shown and
								// true returned rather than false.
								if (LocationPropertyInfo.IsAccessible(WorldType.hermitage))
								{
									gmap.CentrerAnime(GlobalMap3D.instance.hermitage.gameObject);
									return false;
								}
								MSG.AffMultiple("<color=red>instance=null</color>", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
								return true;
							case " by IA of action ":
							case "mais on attends encore":
							case "<mspace=.65em>{0:0000}</mspace>":
							case " for researchSubject ":
								gmap.CentrerZoom(GlobalMap3D.instance.woods.gameObject);
								return false;
							case "Mouse X":
							case "sbCharge_virt":
								gmap.CentrerZoom(GlobalMap3D.instance.factory.gameObject);
								return false;
							case "brassens":
							case " | ":
							case "MUTE FALSE COUNTDOWN":
								gmap.Centrer(GlobalMap3D.instance.kadic.gameObject);
								return false;
							case "back":
							case "common":
							case "couldn't find fps rot for pupitre ":
							case "aelita":
							case "SIGNAL fadeKnock":
							case "carthage":
							case "json":
							case "cannotSaveWhileLinkOpen":
								gmap.CentrerLarge(GlobalMap3D.instance.petroChemicalPlant.gameObject);
								return false;
							case " not found":
							case "save":
							case "vcam_FPS":
							case "Network.Update":
							case " | saveIndex = ":
							case "_TintColor":
							case "scCircuit":
								gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
								return false;
							case "STT_Ov_":
							case "ImpoTransporteur":
							case "VolumeMusicGroup_Safe":
							case "_StatusTex":
							case "PlaySafeMusic ":
							case "battleZone":
							case "noMethod":
							case "\n":
								PopupManager.Show(TypePopup.info, "_DissolveUVScale", null, null);
								return false;
							case "CT2D_":
							case " DISPLAY COMPLETE":
								// Custom mode with no mission alert shows a thought bubble;
								// otherwise the meteor monitor is added and true returned.
								if (VarG.gameMode == GameMode.Custom && !MissionManager.HasAnyAlert())
								{
									BubbleThoughtManager.Show(BubbleT.info, "Platform", ", fallback to Default Values");
									return false;
								}
								gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
								return true;
							case "_from_":
							case "Screenshot.EncodeToPNG":
								gmap.graph.DisplayMonitor(RealMapItemType.none);
								return false;
							case "sc_punicwars":
							case "Shaders/Dissolve/SpriteColorDissolveBorderTextureDivide":
								gmap.graph.DisplayMonitor(RealMapItemType.train);
								return false;
							// Shows the same train monitor as the group above but returns true
							// instead of false.
							case "failed":
							case "dotterel":
							case "messageNoAnswer":
								gmap.graph.DisplayMonitor(RealMapItemType.train);
								return true;
							case "transporteurDotToSector":
							case "cannotSaveWhileVbuild":
								gmap.graph.AddAndDisplayMonitor(RealMapItemType.fighterAircraft);
								return true;
							// An unmatched fourth-position word prints a red message and returns
							// true.
							default:
								MSG.AffMultiple("tps", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
								return true;
							}
						}
						result = true;
					}
					break;
				}
				// Any other first word is ignored and reported as true.
				default:
					result = true;
					break;
			}
			return result;
		}
	}
}
