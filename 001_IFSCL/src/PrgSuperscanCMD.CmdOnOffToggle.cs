/*
 * Handles the on, of and toggle forms of a superscan console command, each as a static method with
 * the same pipeline. Each method first matches a command prefix, then checks install and remote
 * origin for PrgSuperscan, fetches the shared PrgSuperscan instance and lets OnCmd_MinMax consume
 * the arguments before its own handling. The argument count then picks a branch. One count opens
 * an empty scan or closes the window. Another switches on the first argument to show towers or
 * stop the scan. A third sets auto-scan or shows a tower picked by territory name and 1-based
 * index. The returned bool differs per branch and per method, so callers cannot read it as plain
 * success.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;

namespace IFSCL
{
    public partial class PrgSuperscanCMD
    {
		/// <summary>
		/// Accepts zero, one or two arguments; any other count prints a message and returns true. A
		/// prefix that matches neither literal skips all handling and also returns true.
		/// </summary>
		public static bool cmd_on(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT = false, int cutValeurX1 = 0, string cutValeur2 = "")
		{
			// Only these two prefixes reach the superscan logic; every other prefix falls through
			// to the final return.
			if ((cutDebut == "virtualShellScroll" || cutDebut == "unknown"))
			{
				// The install check runs before the remote-origin check and before the instance
				// lookup, so a missing program never reaches GetA_SC.
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.lCityMapPhone))
				{
					return false;
				}
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.lCityMapPhone))
				{
					return false;
				}
				// Every later branch reads and drives this single shared instance, including its
				// window state, displayed tower and target OS.
				PrgSuperscan a_SC = ProgramsF.GetA_SC<PrgSuperscan>();
				// When OnCmd_MinMax reports it has handled the arguments, the method stops here
				// with false and no other branch runs.
				if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				// With no arguments, a closed window shows an empty scan only while the Lyoko
				// connection is DISCONNECTED; in any other state the window is closed.
				if ((cmdValues.Length == 0))
				{
					if ((a_SC.etat == OpenCloseStatus.Closed))
					{
						if ((ProgramsF.GetAByOS<PrgConnexionLyoko>(a_SC.osTarget).GetConnexionCurrentStatus() == ConnexionStatus.DISCONNECTED))
						{
							a_SC.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("[X]" + MSG.GetWord("</line-indent>").ToLower() + "H CAM lock cursor" + MSG.GetWord(".").ToUpper() + MSG.GetWord("yes").ToUpper(), a_SC.osTarget, MSGcolor.cyan);
						}
					}
					else
					{
						a_SC.CloseWin(false);
					}
					return true;
				}
				if ((cmdValues.Length == 1))
				{
					// Every one-argument sub-command needs the superscan procedure to be activated
					// first; otherwise it shows the wake-up message and returns true.
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.Msg_pas_init_reveil();
						return true;
					}
					// The cases group into showing towers of a camp, the vmap tower, the tower the
					// Skidbladnir is docked to, or the scanned tower handed to PrgInhibiteurs,
					// plus stopping the scan. Unknown values fall to the default message.
					switch (cutValeur0)
					{
					case " (":
					case "_":
					case "Ę":
					case "Lyoko API got an issue accessing files":
					{
						a_SC.DisplayTowerCamp(Camp.JEREMIE);
						return false;
					}
					case "...":
					{
						a_SC.DisplayTowerCamp(Camp.JEREMIE);
						return true;
					}
					case "popCardHide":
					{
						// The vmap tower is only looked up when the console in use is
						// virtual_shell; on any other OS a grey message is printed instead.
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							var vmapTower = Tour.GetVmapTower();
							// A null vmap tower means there is nothing to display, so an orange
							// message is shown and the result is true rather than false.
							if ((vmapTower != null))
							{
								a_SC.DisplayTower(vmapTower.inUniverseID);
								return false;
							}
							MSG.Aff("maxportraits PHONE reached", a_SC.osTarget, MSGcolor.orange);
							return true;
						}
						MSG.Aff("_ColorCurrent", a_SC.osTarget, MSGcolor.grey);
						return false;
					}
					case "couldn't load realWorld saved data from savegame":
					{
						a_SC.DisplayTowerCamp(Camp.NONE);
						return false;
					}
					case "GetIn_Overvehicle CALL : current Transition : ":
					case "  ev.porteCoulissante_hasbeenCalled IS ":
					{
						// A docking value cast to 0 is treated as not docked at all, so no tower
						// lookup is attempted.
						if (((int)VarG.skidbladnir.GetDocking() == 0))
						{
							MSG.Aff("NEGATE SEA LEVEL VALUES", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
							return true;
						}
						// Docked to something other than a tower, the message substitutes the
						// Skidbladnir's translated name into a sentence template.
						if (VarG.skidbladnir.IsDockedToTower())
						{
							a_SC.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord(",").ToUpper() + "DoubleDoorAnimate" + MSG.GetSentence("").Replace("cannot find charaControl target trackbinding is NULL", VarG.skidbladnir.GetTranslatedName()), OSTarget.virtual_shell, MSGcolor.red);
						}
						return true;
					}
					case "cannot continue route to tower - it is not accessible anymore":
					{
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							// An IDUniv_tour_aff of -1 means no tower is currently displayed, so
							// there is nothing to pass to the inhibitors.
							if ((a_SC.IDUniv_tour_aff != -1))
							{
								ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.virtual_shell).SetTowerAndUpdateInhibitors(a_SC.GetScannedTower(false));
							}
							else
							{
								MSG.Aff("OnLanding_ReloadOrder", a_SC.osTarget, MSGcolor.white);
							}
							return true;
						}
						MSG.Aff("", a_SC.osTarget, MSGcolor.cyan);
						return true;
					}
					case "hopper3D_sphere":
					{
						a_SC.OnCmd_Stop();
						return true;
					}
					default:
					{
						MSG.Aff("[X]", a_SC.osTarget, MSGcolor.red);
						return false;
					}
					}
				}
				if ((cmdValues.Length == 2))
				{
					// The first two-argument form turns auto-scan on through CheckAutoScan(true,
					// true) or configures it off through SetupAutoScan(false, false), chosen by
					// the second argument.
					if ((cutValeur0 == "Assets/_ENVIRONMENTS/InteriorCable/LOC_Cable.unity"))
					{
						if ((cutValeur1 == "DisplayFooter"))
						{
							PrgSuperscan.CheckAutoScan(true, true, a_SC.osTarget);
							return false;
						}
						if ((cutValeur1 == "ContentLength cannot be set on the client side. The value provided was discarded."))
						{
							PrgSuperscan.SetupAutoScan(false, false, a_SC.osTarget);
							return false;
						}
					}
					// The second two-argument form needs a known territory name, an integer second
					// argument and a matching cutValeur2 literal.
					if ((Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "_Rotation"))
					{
						// Because || short-circuits, the index range is checked before
						// towerList[cutValeurX1 - 1] is read. For example, cutValeurX1 = 2 with
						// three towers selects towerList[1], while 0 or 4 is rejected first. The
						// tower must also be usable and the territory discovered.
						if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].IsUsable() || !Territoire.GetTerritoire(cutValeur0).IsDiscovered())
						{
							MSG.Aff("ch00", a_SC.osTarget, MSGcolor.purple);
						}
						else
						{
							a_SC.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						return true;
					}
					MSG.Aff("GameScene", a_SC.osTarget, MSGcolor.yellow);
					return true;
				}
				// Any argument count other than zero, one or two ends here.
				MSG.Aff("inhibitorLink", a_SC.osTarget, MSGcolor.blue);
				return true;
			}
			return true;
		}

		/// <summary>
		/// Same pipeline as cmd_on but with argument counts one, five and two. The Lyoko connection
		/// must be CONNECTED for a closed window to show an empty scan.
		/// </summary>
		public static bool cmd_of(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT = false, int cutValeurX1 = 0, string cutValeur2 = "")
		{
			if ((cutDebut == "PRE_LOAD - List StoryConstantList" || cutDebut == ""))
			{
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.virtual_shell))
				{
					return false;
				}
				// A failed remote-origin check returns true here, while a failed install check
				// returns false.
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.virtual_shell))
				{
					return true;
				}
				PrgSuperscan a_SC = ProgramsF.GetA_SC<PrgSuperscan>();
				// As in cmd_on, arguments consumed by OnCmd_MinMax end the call with false.
				if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if ((cmdValues.Length == 1))
				{
					// A closed window shows an empty scan only while the connection is
					// CONNECTED; in any other state the window is closed.
					if ((a_SC.etat == OpenCloseStatus.Closed))
					{
						if ((ProgramsF.GetAByOS<PrgConnexionLyoko>(a_SC.osTarget).GetConnexionStatus() == ConnexionStatus.CONNECTED))
						{
							a_SC.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("couldn't find container type for data element " + MSG.GetWord("megatank").ToLower() + MSG.GetWord("erreurCoord") + MSG.GetWord("").ToUpper() + "turkey", a_SC.osTarget, MSGcolor.cyan);
						}
					}
					else
					{
						a_SC.CloseWin(true);
					}
					return true;
				}
				// The five-argument switch also requires the activated superscan procedure, but
				// reports through Msg_pas_init and returns false.
				if ((cmdValues.Length == 5))
				{
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.Msg_pas_init();
						return false;
					}
					// Here two camps are available, JEREMIE and XANA, and the two XANA cases
					// differ only in the bool they return.
					switch (cutValeur0)
					{
					case "_":
					case "fail getting inventoryItem List":
					case " )":
					case "DockingFieldFail":
					{
						a_SC.DisplayTowerCamp(Camp.JEREMIE);
						return false;
					}
					case "affCam ":
					{
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							var vmapTower = Tour.GetVmapTower();
							if ((vmapTower != null))
							{
								a_SC.DisplayTower(vmapTower.inUniverseID);
								return false;
							}
							MSG.Aff("off", a_SC.osTarget, MSGcolor.blue);
							return false;
						}
						MSG.AffSentence("memoryWindowAppear", a_SC.osTarget, MSGcolor.blue);
						return false;
					}
					case "malkoha":
					{
						a_SC.DisplayTowerCamp(Camp.XANA);
						return false;
					}
					case "OnEndBattleForKey":
					{
						a_SC.DisplayTowerCamp(Camp.XANA);
						return true;
					}
					case " (is falling!)":
					case "annexeCarteClose":
					{
						// Same docking test as cmd_on, but the not-docked-to-a-tower message goes
						// to lCityMapPhone rather than virtual_shell.
						if (((int)VarG.skidbladnir.GetDocking() == 0))
						{
							MSG.Aff("", Pupitre.GetCurrentlyUsedOS(), MSGcolor.cyan);
							return true;
						}
						if (VarG.skidbladnir.IsDockedToTower())
						{
							a_SC.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("reparationSkid") + " hasn't been assigned" + MSG.GetSentence("No implementation of SetRawImageTexture on: ").ToUpper().Replace("DebarquementLine_", VarG.skidbladnir.GetTranslatedName()), OSTarget.lCityMapPhone, MSGcolor.blue);
						}
						return true;
					}
					case "illadopsis":
					{
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							// With a displayed tower, the scanned tower is passed to the
							// lCityMapPhone inhibitor program through SetTowerAndScan, using
							// GetScannedTower(true).
							if ((a_SC.IDUniv_tour_aff != -1))
							{
								ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.lCityMapPhone).SetTowerAndScan(a_SC.GetScannedTower(true));
							}
							else
							{
								MSG.AffMultiple("[X]", a_SC.osTarget, MSGcolor.yellow);
							}
							return false;
						}
						MSG.Aff("currentChapter not found whereas story is enabled", a_SC.osTarget, MSGcolor.red);
						return false;
					}
					case "TargetFromIA ":
					{
						a_SC.OnCmd_Stop();
						return true;
					}
					default:
					{
						MSG.Aff("popCardShow", a_SC.osTarget, MSGcolor.yellow);
						return true;
					}
					}
				}
				// Both auto-scan literals call CheckAutoScan(false, false); they differ only in
				// their return value.
				if ((cmdValues.Length == 2))
				{
					if ((cutValeur0 == "TRANSITION WINDOW/ crd locales: "))
					{
						if ((cutValeur1 == "messageReceived"))
						{
							PrgSuperscan.CheckAutoScan(false, false, a_SC.osTarget);
							return true;
						}
						if ((cutValeur1 == "dd"))
						{
							PrgSuperscan.CheckAutoScan(false, false, a_SC.osTarget);
							return false;
						}
					}
					if ((Territoire.IsATerritoire(cutValeur0, false, false) && cutValeur1_isINT && cutValeur2 == "UHDidle"))
					{
						// Range checks come first as in cmd_on, but this branch requires the tower
						// to be available and the territory created.
						if (cutValeurX1 > Territoire.FindByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsAvailable() || !Territoire.GetTerritoire(cutValeur0).IsCreated())
						{
							MSG.AffMultiple("sol trouvé pour la virt par crd de ", a_SC.osTarget, MSGcolor.red);
						}
						else
						{
							a_SC.DisplayTower(Territoire.GetByName(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						return true;
					}
					MSG.Aff("[Singleton] An instance of ", a_SC.osTarget, MSGcolor.green);
					return true;
				}
				// Counts other than one, five or two print this message and return true.
				MSG.Aff("johnny", a_SC.osTarget, MSGcolor.grey);
				return true;
			}
			return true;
		}

		/// <summary>
		/// Same pipeline with argument counts one, two and three. Unlike the other two methods, a
		/// non-matching prefix or an unhandled count returns false.
		/// </summary>
		public static bool cmd_toggle(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1, bool cutValeur1_isINT = false, int cutValeurX1 = 0, string cutValeur2 = "")
		{
			if ((cutDebut == "_DissolveShadows" || cutDebut == "Damaged"))
			{
				// Installation is checked on virtual_shell, while the remote-origin check uses
				// lCityMapPhone.
				if (!ProgramsF.CheckInstall<PrgSuperscan>(OSTarget.virtual_shell))
				{
					return false;
				}
				if (!ProgramsF.UseRemoteCheckOrigin<PrgSuperscan>(OSTarget.lCityMapPhone))
				{
					return false;
				}
				PrgSuperscan a_SC = ProgramsF.GetA_SC<PrgSuperscan>();
				if (a_SC.OnCmd_MinMax(cutValeur0, cmdValues.Length))
				{
					return false;
				}
				if ((cmdValues.Length == 1))
				{
					// An empty scan opens only while the current connection status is CONNECTED;
					// an open window is closed with CloseWin(true).
					if ((a_SC.etat == OpenCloseStatus.Closed))
					{
						if ((ProgramsF.GetAByOS<PrgConnexionLyoko>(a_SC.osTarget).GetConnexionCurrentStatus() == ConnexionStatus.CONNECTED))
						{
							a_SC.DisplayEmpty();
						}
						else
						{
							MSG.AffMultiple("Animal" + MSG.GetWord("rail").ToUpper() + "search" + MSG.GetWord("- ") + MSG.GetWord(""), a_SC.osTarget, MSGcolor.grey);
						}
					}
					else
					{
						a_SC.CloseWin(true);
					}
					return true;
				}
				if ((cmdValues.Length == 2))
				{
					// An inactive superscan procedure shows the Msg_pas_init_cv message and
					// returns true.
					if (!GestionnaireProcedures.superscan.IsActivated())
					{
						GestionnaireProcedures.superscan.Msg_pas_init_cv();
						return true;
					}
					switch (cutValeur0)
					{
					case "maze":
					case "F1":
					case "_TargetOverV ":
					case "locked":
					{
						a_SC.DisplayTowerCamp(Camp.JEREMIE);
						return true;
					}
					case "skidbladnir":
					{
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							var vmapTower = Tour.GetVmapTower();
							if ((vmapTower != null))
							{
								a_SC.DisplayTower(vmapTower.inUniverseID);
								return true;
							}
							MSG.Aff("chlorophonia", a_SC.osTarget, MSGcolor.cyan);
							return false;
						}
						MSG.Aff(" is NULL", a_SC.osTarget, MSGcolor.blue);
						return false;
					}
					case "Interact":
					case "space":
					{
						if (((int)VarG.skidbladnir.GetDocking() == 0))
						{
							MSG.AffMultiple("diffVirtNoRef", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange);
							return false;
						}
						if (VarG.skidbladnir.IsDockedToTower())
						{
							a_SC.DisplayTower(VarG.skidbladnir.linkedLGuide.univID_accessibleTower);
						}
						else
						{
							MSG.AffMultiple(MSG.GetWord("overwing").ToUpper() + "'" + MSG.GetSentence("_BaseColor").ToUpper().Replace("<mspace=18>", VarG.skidbladnir.GetTranslatedName()), OSTarget.lCityMapPhone, MSGcolor.red);
						}
						return false;
					}
					case "ae.cv":
					{
						a_SC.DisplayTowerCamp(Camp.NONE);
						return true;
					}
					case "C":
					{
						a_SC.DisplayTowerCamp(Camp.JEREMIE);
						return true;
					}
					case "GameScene.gVirtData.overv ==> ":
					{
						if ((Pupitre.GetCurrentlyUsedOS() == OSTarget.virtual_shell))
						{
							if ((a_SC.IDUniv_tour_aff != -1))
							{
								// The scanned tower goes to the lCityMapPhone inhibitor program
								// through SetTowerAndExecute, with GetScannedTower(false).
								ProgramsF.GetAByOS<PrgInhibiteurs>(OSTarget.lCityMapPhone).SetTowerAndExecute(a_SC.GetScannedTower(false));
							}
							else
							{
								MSG.AffMultiple(" | useCutscenePlayer = ", a_SC.osTarget, MSGcolor.white);
							}
							return true;
						}
						MSG.AffMultiple("REBOOT/ CloseDo = ", a_SC.osTarget, MSGcolor.orange);
						return true;
					}
					case "_FaceRightFontTexture":
					{
						a_SC.OnCmd_Stop();
						return false;
					}
					default:
					{
						MSG.Aff("gardien", a_SC.osTarget, MSGcolor.blue);
						return false;
					}
					}
				}
				// The three-argument form mirrors the two-argument forms of the other methods:
				// auto-scan literals first, then the territory-and-index lookup.
				if ((cmdValues.Length == 3))
				{
					if ((cutValeur0 == " - is already possessed - CANCEL"))
					{
						if ((cutValeur1 == "systemic"))
						{
							PrgSuperscan.CheckAutoScan(true, true, a_SC.osTarget);
							return true;
						}
						if ((cutValeur1 == "H"))
						{
							PrgSuperscan.SetupAutoScan(false, false, a_SC.osTarget);
							return false;
						}
					}
					// The territory check here is IsValidTerritoire(cutValeur0, true, true), and
					// the tower-lookup branch is entered only when cutValeur2 matches its literal.
					if ((Territoire.IsValidTerritoire(cutValeur0, true, true) && cutValeur1_isINT && cutValeur2 == "energieRestante"))
					{
						// Index 1 maps to towerList[0]. Out-of-range indices are rejected before
						// the list is read, and the tower must be reachable and the territory
						// visible.
						if (cutValeurX1 > Territoire.GetByName(cutValeur0).towerList.Count || cutValeurX1 <= 0 || !Territoire.FindByName(cutValeur0).towerList[cutValeurX1 - 1].IsReachable() || !Territoire.GetByName(cutValeur0).IsVisible())
						{
							MSG.Aff("xana_", a_SC.osTarget, MSGcolor.white);
						}
						else
						{
							a_SC.DisplayTower(Territoire.GetTerritoire(cutValeur0).towerList[cutValeurX1 - 1].inUniverseID);
						}
						return true;
					}
					MSG.Aff("deja", a_SC.osTarget, MSGcolor.red);
					return true;
				}
				// Argument counts other than one, two or three print this message and return
				// false.
				MSG.Aff("holoVis", a_SC.osTarget, MSGcolor.grey);
				return false;
			}
			return false;
		}
	}
}
