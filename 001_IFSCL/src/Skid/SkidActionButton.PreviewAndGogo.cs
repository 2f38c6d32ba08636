/*
 * Builds the label for one Skidbladnir action button and later carries out that action. Each
 * Preview, Set or Preview_* call stores an action key in actionType, writes a label into txt, and
 * shows or hides the button. Each Gogo variant reads the same stored key and acts on
 * VarG.skidbladnir. Keys are checked in a fixed order: an LgTransitions name (Gogo variants only),
 * a tower index embedded in the key, a sector name, a program window name, a warrior name, and
 * finally a plain word looked up through MSG. A preview or set call must therefore come before the
 * matching Gogo, which has no input other than actionType.
 */
using System;
using IFSCL.Programs;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.Skid
{
	public partial class SkidActionButton : MonoBehaviour
	{
		/// <summary>
		/// Stores the key, builds the label from it and ends by activating the button, so the
		/// previewed action is visible and clickable.
		/// </summary>
		public void Preview(string _actionType)
		{
			actionType = _actionType;
			// Tower keys carry a tower index. The label shows that tower's status prefix and its
			// number, taken from the tower list of the territory of the Skidbladnir's linked
			// guide.
			if (actionType.Contains("energieCase2AnmReverse"))
			{
				// The marker text is replaced and the remainder is parsed as the index.
				// int.TryParse writes 0 when the remainder is not a number, so the -1 start value
				// is overwritten in both cases.
				string value = actionType.Replace("territoire", " SetObjectifAlternatif: ");
				int result = -1;
				int.TryParse(value, out result);
				string text = "";
				// The state check runs before the camp checks, so a knocked-out tower gets that
				// prefix whatever its activation camp. A tower matching none of the four cases
				// keeps the empty prefix.
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
				{
					text = "skidSubSystemAdded";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "theAutobusX";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.SCIPIO)
				{
					text = ",";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.JEREMIE)
				{
					text = ".";
				}
				Text obj = txt;
				// string.Concat treats null slots as empty. After all writes, the label reads:
				// prefix, "--", "[X]", the one-based tower number, the translated word, " --- ".
				// For example, index 2 is shown as 3.
				string[] obj2 = new string[9] { null, "--", null, null, null, null, null, null, null };
				obj2[0] = text;
				obj2[4] = "incorrectValue";
				obj2[5] = MSG.GetWord("CLONAGE PreSelectAndExecute ");
				obj2[2] = "[X]";
				obj2[4] = (result + 1).ToString();
				obj2[8] = " --- ";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains("hidingRelays"))
			{
				// When the sector lookup returns null, an error is logged and the method returns
				// before SetActive. The label and visibility stay as they were, but actionType
				// already holds the new key.
				Territoire byName = Territoire.FindByName(actionType.Replace("CLONAGE PreSelectAndExecute ", ":"));
				if (byName == null)
				{
					Debug.LogError("http://");
					return;
				}
				txt.text = MSG.GetWord("Create Atk: ") + "OnCutsceneStarted " + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidNavigation.ToString())
			{
				// For this program key, the label is the program's window title rather than a
				// dictionary word.
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("WHITELENS"))
			{
				// Warrior keys are reduced to a name, resolved with LyokoGuerrier.FindByName, and
				// labelled with a word, a separator and the warrior's translated name.
				string value2 = actionType.Replace("cannot find (or cannot teleport to) ", "[X]");
				txt.text = MSG.GetWord("sectorIsMutating") + "crane" + LyokoGuerrier.FindByName(value2).nomTraduit;
			}
			else
			{
				// Any other key is treated as a dictionary entry and shown through MSG.GetWord.
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Same dispatch as Preview, with different markers. Towers are checked with IsDestroyed
		/// and the CLONE camp. Sectors and warriors are resolved through GetByName and
		/// GetByShortName, and the button ends up active.
		/// </summary>
		public void Preview_SC(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains("locUnavailableOutsideAlert"))
			{
				string value = actionType.Replace("init game parameters", "- ");
				int result = -1;
				int.TryParse(value, out result);
				// Each tower branch falls back to this start value when no state or camp check
				// matches.
				string text = "all";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsDestroyed())
				{
					text = "load started: LoadingScene";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "...";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.CLONE)
				{
					text = "???";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.JEREMIE)
				{
					text = "status";
				}
				Text obj = txt;
				// After all writes, slot 0 holds the one-based tower number, followed by the fixed
				// texts in slots 1, 2, 3 and 5. Unset slots add nothing to the concatenated label.
				string[] obj2 = new string[7];
				obj2[1] = "cannot find HolovisFile";
				obj2[0] = text;
				obj2[5] = "<color=cyan>LaunchNewTurn</color> - idAttaquant: ";
				obj2[2] = MSG.GetWord("<line-indent=29>systemicload</line-indent>\n");
				obj2[2] = " | currentPlayState= ";
				obj2[0] = (result + 1).ToString();
				obj2[3] = "carthage";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains(""))
			{
				Territoire byName = Territoire.GetByName(actionType.Replace("SocialFile assets failed to load.", "memoryBrainGaugeIdle"));
				if (byName == null)
				{
					Debug.LogError("customGameTooltips");
					return;
				}
				// The label is the translated word, a fixed separator, then the sector's
				// translated name.
				txt.text = MSG.GetWord("NO MORE ATTACK, TIME BEFORE NEXT ATTACK RESETTED, REACTIVITY KEPT") + "mater" + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidControl.ToString())
			{
				// The skidControl program key shows its window title.
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("CamLocator_parent"))
			{
				string value2 = actionType.Replace(" | IsPlayingCutscene =  ", "tapaculo");
				txt.text = MSG.GetWord("buzzard") + "cannot find tunnel for skid" + LyokoGuerrier.GetByShortName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Follow variant. Towers are checked for corruption and the NEUTRE and XANA camps, sectors
		/// are found by translated name, and the method ends by hiding the button rather than
		/// showing it.
		/// </summary>
		public void Preview_Follow(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains("taldalor"))
			{
				string value = actionType.Replace(", (calculated from ", "{0:00}");
				int result = -1;
				int.TryParse(value, out result);
				string text = "listeAttaquants: ";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsCorrupted())
				{
					text = "CameraBrain of scene (";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "selection";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NEUTRE)
				{
					text = "territoireVmap";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
				{
					text = "controlLeft";
				}
				Text obj = txt;
				// Final slots are "FOUND ", the status prefix, the translated word in slot 4, a
				// fixed text in slot 6, and the tower number in slot 8. Here the number is
				// zero-based, so index 2 is shown as 2.
				string[] obj2 = new string[9] { "FOUND ", text, null, null, null, null, null, null, null };
				obj2[8] = "goingToSea";
				obj2[4] = MSG.GetWord("Call delayed EventResult (by GAINOverlay) ");
				obj2[6] = "lecteur, callOpen, currentItem = ";
				obj2[8] = result.ToString();
				obj2[6] = "one of the steps is NULL";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains(")"))
			{
				Territoire byName = Territoire.GetByTranslatedName(actionType.Replace("DiaryFolder_DB", "ReplikaFactoryBattle3D HIDE"));
				if (byName == null)
				{
					Debug.LogError("_MainTex");
					return;
				}
				txt.text = MSG.GetWord("Player") + "yes" + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidDocking.ToString())
			{
				// The skidDocking program key shows its window title.
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("objDesactiveTour"))
			{
				string value2 = actionType.Replace("ishiyamashouse", "desarrim");
				txt.text = MSG.GetWord("InitLyoko discarded, we have the load savefile informations for that") + "'" + LyokoGuerrier.FindByName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Executes the stored key. A transition name is applied and reported, then the method
		/// returns. Otherwise the key selects a tower or tunnel objective, a pilot, the
		/// docking-field window, or one of a few direct commands, and the skid control program is
		/// notified at the end.
		/// </summary>
		public void Gogo()
		{
			Debug.Log("exe" + actionType);
			LgTransitions result;
			// The return value is ignored. When the key is not an enum name, result holds the
			// default LgTransitions value, and only a result other than none takes the transition
			// path.
			Enum.TryParse<LgTransitions>(actionType, out result);
			if (result != LgTransitions.none)
			{
				// These five transitions are not applied directly. Each one makes the Skidbladnir
				// try to enter its current target instead.
				if (result == LgTransitions.tourDown || result == LgTransitions.vehiculeExit || result == LgTransitions.tourEnter || result == LgTransitions.tourExit || result == LgTransitions.skidEnter)
				{
					VarG.skidbladnir.TryEnterCurrent();
				}
				else
				{
					VarG.skidbladnir.ApplyTransition(result);
				}
				// This path notifies through OnTransitionButtonClicked and returns, so it skips
				// the OnActionButtonClicked call at the end of the method.
				ProgramsF.GetA_SC<PrgSkidControl>().OnTransitionButtonClicked();
				return;
			}
			Debug.Log("mvoix_idle" + actionType);
			if (actionType.Contains("no world proximity and shouldn't have offered this possibility"))
			{
				string value = actionType.Replace("UpdateArmsAndAxis_LockStatus", "PRE_LOAD - List GameObjectiveList");
				int result2 = -1;
				// Resets the index to -1 after a failed parse, because TryParse would otherwise
				// leave 0 there. The guard below then rejects a non-numeric key instead of
				// silently targeting tower 0.
				if (!int.TryParse(value, out result2)) result2 = -1;
				if (result2 == -1)
				{
					Debug.LogError("[X]");
					return;
				}
				// The tower comes from the territory of the guide linked to the Skidbladnir,
				// reached through its Vehicle view. It becomes the navigation objective.
				Tour towerSelected = ((Vehicle)VarG.skidbladnir).GetLinkedGuide().GetTerritoire().towerList[result2];
				VarG.skidbladnir.SetObjectif(towerSelected);
			}
			else if (actionType.Contains("(P3) Issue on CombatSceneTurnStep1 "))
			{
				Territoire byName = Territoire.GetByTranslatedName(actionType.Replace("[ICON_LOCPIN] ", "Elevator_boxTrapOpening - sub Side OPEN "));
				if (byName == null)
				{
					Debug.LogError("align");
					return;
				}
				// A sector is not targeted directly. Its Carthage tunnel element is looked up and
				// set as the objective.
				CarthageTunnelElement tunnelFromSector = CarthageTunnelElement.FindTunnelFromSector(byName);
				VarG.skidbladnir.SetObjectif(tunnelFromSector);
			}
			else if (actionType.Contains(" | isFuture= "))
			{
				string value2 = actionType.Replace("accessDenied", "no delegateIfConfirm to call");
				(LyokoGuerrier.FindByName(value2).GetGuide(true).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
				LyokoGuerrier.FindByName(value2).GetGuide(false).vehicleProfile.AssignPilot(LyokoGuerrier.FindByName(value2), Skidbladnir.instance);
			}
			else if (actionType == ProgramConfigName.skidDockingField.ToString())
			{
				// If the docking-field window is already open it is pushed to the front; otherwise
				// it is executed.
				if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false))
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
				}
				else
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(true, false);
				}
			}
			else
			{
				Debug.Log("fr" + actionType);
				// A key that matches none of these cases does nothing here but still reaches the
				// notification below.
				switch (actionType)
				{
				case "itemRetrieved":
					VarG.skidbladnir.Undock();
					break;
				case "<color=red>TEMP</color> ":
					VarG.skidbladnir.SetAutoPilot(false);
					break;
				case "drain core empêchée: pas assez de chances: ":
					VarG.skidbladnir.SetDrainCore(false);
					break;
				case "infront":
					VarG.skidbladnir.TryEnterNearest(true, false, false, true);
					break;
				}
			}
			// Every path that did not return early ends by notifying the skid control program that
			// an action button was used.
			ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
		}

		/// <summary>
		/// Uses the transition's enum name both as the key and as the dictionary word, and leaves
		/// the button hidden.
		/// </summary>
		public void Preview(LgTransitions _lgT)
		{
			actionType = _lgT.ToString();
			txt.text = MSG.GetWord(actionType);
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Same as Preview(LgTransitions), except that the button is shown.
		/// </summary>
		public void Set(LgTransitions _lgT)
		{
			actionType = _lgT.ToString();
			txt.text = MSG.GetWord(actionType);
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Stores a placeholder key, blanks the label with a newline and hides the button.
		/// </summary>
		public void Preview_Void()
		{
			actionType = "sbCharge_devirt";
			txt.text = "\n";
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Same flow as Gogo, with a different set of five transitions routed to TryEnterCurrent.
		/// The transition path reports through OnActionButtonClickedLowMemory on the program found
		/// for OSTarget.SC.
		/// </summary>
		public void Gogo_SC()
		{
			Debug.Log("_scanlinesSpeed" + actionType);
			LgTransitions result;
			Enum.TryParse<LgTransitions>(actionType, out result);
			if (result != LgTransitions.none)
			{
				if (result == LgTransitions.skidExit || result == LgTransitions.vehicule || result == LgTransitions.vehiculeEnter || result == LgTransitions.tourUp || result == LgTransitions.skidDock)
				{
					VarG.skidbladnir.TryEnterCurrent();
				}
				else
				{
					VarG.skidbladnir.ApplyTransition(result);
				}
				ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnActionButtonClickedLowMemory();
				return;
			}
			Debug.Log("LyokoGuidePrefab" + actionType);
			if (actionType.Contains("legal"))
			{
				string value = actionType.Replace(" | direct = ", "LOADING ");
				int result2 = -1;
				// As in Gogo, a failed parse is turned back into -1 so the guard below can reject
				// it.
				if (!int.TryParse(value, out result2)) result2 = -1;
				if (result2 == -1)
				{
					Debug.LogError("unload started: LoadingScene");
					return;
				}
				Tour towerSelected = ((Vehicle)VarG.skidbladnir).GetLinkedGuide().GetTerritoire().towerList[result2];
				VarG.skidbladnir.SetObjectif(towerSelected);
			}
			else if (actionType.Contains("SfxAtmosphere OnPauseDisabled"))
			{
				Territoire byName = Territoire.GetByName(actionType.Replace("bridge", "transitionActionInProgress"));
				if (byName == null)
				{
					Debug.LogError("locphone");
					return;
				}
				// The tunnel for the named sector becomes the Skidbladnir's objective.
				CarthageTunnelElement tunnelFromSector = CarthageTunnelElement.GetTunnelFromSector(byName);
				VarG.skidbladnir.SetObjectif(tunnelFromSector);
			}
			else if (actionType.Contains("[SKIN]"))
			{
				string value2 = actionType.Replace("[LW]", "reducImpo");
				(LyokoGuerrier.GetByShortName(value2).GetGuide(false).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
				// The sea driver is cleared before SetNavskid attaches the warrior to the
				// Skidbladnir.
				LyokoGuerrier.GetByName(value2).GetGuide(false).vehicleProfile.SetNavskid(LyokoGuerrier.FindByName(value2), Skidbladnir.instance);
			}
			else if (actionType == ProgramConfigName.skidDockingFieldSc.ToString())
			{
				// The open check decides between bringing the docking-field window forward and
				// executing it.
				if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(false))
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(true);
				}
				else
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, false);
				}
			}
			else
			{
				Debug.Log(" " + actionType);
				// Recognised keys dock the ship, stop the engines, turn autopilot off or try to
				// enter the nearest target. Other keys only fall through to the notification.
				switch (actionType)
				{
				case "bleu":
					VarG.skidbladnir.DoDocking();
					break;
				case "_DissolveLineWitdh":
					VarG.skidbladnir.SetEngines(false);
					break;
				case "replikacarthage":
					VarG.skidbladnir.SetAutoPilot(false);
					break;
				case "\n":
					VarG.skidbladnir.TryEnterNearest(true, false, true, true);
					break;
				}
			}
			ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
		}

		/// <summary>
		/// Follow variant for the SC side. Towers are checked with IsDestroyed and the KWARTZ and
		/// XANA camps, and the method ends with the button hidden.
		/// </summary>
		public void Preview_Follow_SC(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains(""))
			{
				string value = actionType.Replace("macrocompileSuperscanAnm", "loadingTimeUnit that is default");
				int result = -1;
				int.TryParse(value, out result);
				string text = "";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsDestroyed())
				{
					text = " ";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "totalXanaMonstersOccupied = ";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.KWARTZ)
				{
					text = "elevator2D_internalDoorOpen";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
				{
					text = "SelectFromCommand ";
				}
				Text obj = txt;
				// Final slots are the status prefix, two fixed texts, the translated word, an
				// empty text, and the zero-based tower number in the last slot.
				string[] obj2 = new string[7] { null, "alreadySyncingData", null, null, null, null, null };
				obj2[0] = text;
				obj2[2] = "president";
				obj2[3] = MSG.GetWord("purpleBarAnimReverse");
				obj2[6] = "Ƶ";
				obj2[6] = result.ToString();
				obj2[4] = "";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains("\n//\n******************************\n//LIVEMODE: ENABLED\n//LIST - "))
			{
				Territoire byName = Territoire.GetByName(actionType.Replace("DF_day4500", "navskidP"));
				if (byName == null)
				{
					Debug.LogError("abandonLW");
					return;
				}
				txt.text = MSG.GetWord("\n") + "clonageWindow_idleStart" + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidStatus.ToString())
			{
				// The skidStatus program key shows its window title.
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("tabAnm"))
			{
				string value2 = actionType.Replace(" - ", "alreadySyncingData");
				txt.text = MSG.GetWord("skidOnStartupNoDESCR") + "setStoryConstant FALSE " + LyokoGuerrier.FindByName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Target variant. Towers are checked with IsKo and the HOPPER and XANA camps, sectors are
		/// found with FindByName, and the method ends with the button shown.
		/// </summary>
		public void Preview_Target(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains("roadtower"))
			{
				string value = actionType.Replace("razBattle", "Cutscene // CameraBrain.instance.cineBrain");
				int result = -1;
				int.TryParse(value, out result);
				string text = "shortwing";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsKo())
				{
					text = "bristlefront";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "redimensionneIndispo";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.HOPPER)
				{
					text = "QuickScene";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
				{
					text = "SNK_Poi_";
				}
				Text obj = txt;
				// Final slots are a fixed colour text, the status prefix, two fixed texts, and the
				// zero-based tower number in slot 7, which replaces the word written there
				// earlier.
				string[] obj2 = new string[8] { "ASSIGN BINDINGS ", text, "ActiveSceneName", null, null, null, null, null };
				obj2[7] = MSG.GetWord("_Interpolation");
				obj2[5] = "xana_spectreAnmEnd";
				obj2[7] = result.ToString();
				obj2[0] = "#B3CFD9";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains("json"))
			{
				Territoire byName = Territoire.FindByName(actionType.Replace("Waldo", "white"));
				if (byName == null)
				{
					Debug.LogError("BEFORE OnDiaryExitEnd");
					return;
				}
				// The sector label is a translated word, a coloured line break and the sector's
				// translated name.
				txt.text = MSG.GetWord("skidHasNoPreviousDockedTower") + "\n<color=#A7BCC6>" + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidMap.ToString())
			{
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("stop"))
			{
				string value2 = actionType.Replace("", "fd_materAelita");
				txt.text = MSG.GetWord("\nVIRTUAL BUILD CODE ? :.") + ", dispo pour aller attaquer le skid sur le Replika" + LyokoGuerrier.FindByName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Sector variant. It keeps the usual branch order and shows the button at the end; the
		/// remote program key shows its window title.
		/// </summary>
		public void Preview_Sector(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains("Trying to add a time Marker for UNKNOWN programInstalled, AbstractTime possibly got corrupted"))
			{
				string value = actionType.Replace("failedOperation", "fr");
				int result = -1;
				int.TryParse(value, out result);
				string text = "fillToileReverse";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsDestroyed())
				{
					text = "[NAME]";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "tourArrivee.transform.localPosition";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.JEREMIE)
				{
					text = "playMusic: ";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
				{
					text = "not for programming, only for debugging installed or used programs";
				}
				Text obj = txt;
				// Final slots are a fixed text, the one-based tower number and a separator. For
				// example, index 0 is shown as "1".
				string[] obj2 = new string[5] { "OnNotify CommonMarker", text, null, null, null };
				obj2[0] = "GetByNavskid asked for NULL navskid";
				obj2[2] = MSG.GetWord("askResign");
				obj2[1] = "";
				obj2[1] = (result + 1).ToString();
				obj2[2] = " | ";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains("DO FOLLOW"))
			{
				Territoire byName = Territoire.FindByName(actionType.Replace("other", " on"));
				if (byName == null)
				{
					Debug.LogError("keyboardInput_Up");
					return;
				}
				// Concat with an empty middle piece, so the translated word runs straight into the
				// sector name.
				txt.text = string.Concat(MSG.GetWord("fermetureIndispo"), "", byName.GetTranslatedName());
			}
			else if (actionType == ProgramConfigName.skidRemote.ToString())
			{
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains(""))
			{
				string value2 = actionType.Replace("polymorphieAnm", "");
				txt.text = MSG.GetWord("Pause_AndRealWorldCanvas") + "head" + LyokoGuerrier.GetByShortName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Low-memory variant of Gogo with yet another set of five transitions. Its notifications
		/// are the reverse of Gogo_SC: OnActionButtonClicked on the transition path, and
		/// OnActionButtonClickedLowMemory through OSTarget.SC at the end.
		/// </summary>
		public void Gogo_LowMemory()
		{
			Debug.Log("compileFdCode" + actionType);
			LgTransitions result;
			Enum.TryParse<LgTransitions>(actionType, out result);
			if (result != LgTransitions.none)
			{
				if (result == LgTransitions.seaEnter || result == LgTransitions.seaExit || result == LgTransitions.tourLeave || result == LgTransitions.runningAway || result == LgTransitions.skidUndock)
				{
					VarG.skidbladnir.TryEnterCurrent();
				}
				else
				{
					VarG.skidbladnir.ApplyTransition(result);
				}
				ProgramsF.GetA_SC<PrgSkidControl>().OnActionButtonClicked();
				return;
			}
			Debug.Log("redimensionneIndispo" + actionType);
			if (actionType.Contains("CutAction"))
			{
				string value = actionType.Replace("#2B72B4", "now");
				int result2 = -1;
				// A failed parse is forced back to -1 so the following check can stop before any
				// tower is indexed.
				if (!int.TryParse(value, out result2)) result2 = -1;
				if (result2 == -1)
				{
					Debug.LogError("cette option ne devrait être dispo que lorsque le SC est éteint");
					return;
				}
				// The tower comes from the territory of the Skidbladnir's own GetGuide result, not
				// from its linked guide.
				Tour towerSelected = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[result2];
				VarG.skidbladnir.SetObjectif(towerSelected);
			}
			else if (actionType.Contains("mvoix_init"))
			{
				Territoire byName = Territoire.GetByName(actionType.Replace("NOTFOUND", "_Texture"));
				if (byName == null)
				{
					Debug.LogError("noTowerSelected");
					return;
				}
				CarthageTunnelElement tunnelFromSector = CarthageTunnelElement.GetTunnelFromSector(byName);
				VarG.skidbladnir.SetObjectif(tunnelFromSector);
			}
			else if (actionType.Contains("yes"))
			{
				string value2 = actionType.Replace("' UUID (", "noProfileFound");
				(LyokoGuerrier.FindByName(value2).GetGuide(false).vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
				LyokoGuerrier.GetByShortName(value2).GetGuide(true).vehicleProfile.SetNavskid(LyokoGuerrier.GetByName(value2), Skidbladnir.instance);
			}
			else if (actionType == ProgramConfigName.skidDockingFieldLowMemory.ToString())
			{
				// The open check here passes true, unlike the other two Gogo variants, before
				// choosing between PushFront and Execution.
				if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen(true))
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront(false);
				}
				else
				{
					ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, true);
				}
			}
			else
			{
				Debug.Log("</color>" + actionType);
				// Recognised keys dock, turn autopilot on, stop the engines or try to leave the
				// current target. Unknown keys only reach the notification.
				switch (actionType)
				{
				case ") is now set as Instance":
					VarG.skidbladnir.DoDocking();
					break;
				case "sps_tlsPortrait_":
					VarG.skidbladnir.SetAutoPilot(true);
					break;
				case "videoPlaybackStopped":
					VarG.skidbladnir.SetEngines(false);
					break;
				case "://":
					VarG.skidbladnir.TryLeaveCurrent(false, true, false, false);
					break;
				}
			}
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.SC).OnActionButtonClickedLowMemory();
		}

		/// <summary>
		/// Uses the transition name as key and word, and shows the button.
		/// </summary>
		public void Preview_SC(LgTransitions _lgT)
		{
			actionType = _lgT.ToString();
			txt.text = MSG.GetWord(actionType);
			base.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Same as Preview_SC(LgTransitions), except that the button is hidden.
		/// </summary>
		public void Set_SC(LgTransitions _lgT)
		{
			actionType = _lgT.ToString();
			txt.text = MSG.GetWord(actionType);
			base.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// Remote variant. Towers are checked with IsDestroyed and the NEUTRE and XANA camps,
		/// sectors are found by translated name, and the method ends by hiding the button.
		/// </summary>
		public void Preview_Remote(string _actionType)
		{
			actionType = _actionType;
			if (actionType.Contains("<size=12%>"))
			{
				string value = actionType.Replace("-1", "");
				int result = -1;
				int.TryParse(value, out result);
				string text = "incorrectValue";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].IsDestroyed())
				{
					text = "kadicAntennaDisconnected";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.LYOKO)
				{
					text = "granted";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.NEUTRE)
				{
					text = "current locationBoundingBox found is NONE";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[result].activation == Camp.XANA)
				{
					text = "\n<line-indent=58>MEM += ";
				}
				Text obj = txt;
				// Final slots are three fixed texts around the status prefix, then a fixed text in
				// slot 6, the zero-based tower number in slot 7 and the translated word in slot 8.
				string[] obj2 = new string[9] { "Shaders/Dissolve/SpriteColorDissolveBorderTextureSolid", text, "OnCutsceneShutdownMusic_Started - kill Music", null, null, null, null, null, null };
				obj2[8] = MSG.GetWord("sc_punicwars");
				obj2[7] = "reset";
				obj2[7] = result.ToString();
				obj2[6] = "superscan";
				obj.text = string.Concat(obj2);
			}
			else if (actionType.Contains(")"))
			{
				Territoire byName = Territoire.GetByTranslatedName(actionType.Replace("phone", "hasFocus"));
				if (byName == null)
				{
					Debug.LogError("_OutlinePower");
					return;
				}
				txt.text = MSG.GetWord("', cannot play '") + " FADE TYPE = " + byName.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.skidTerritoire.ToString())
			{
				// The skidTerritoire program key shows its window title.
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("buildCode"))
			{
				string value2 = actionType.Replace(" got throw himself into sea order", "MenuAudio DISPLAY");
				// Warrior keys here are resolved with LyokoGuerrier.GetByName before the
				// translated name is appended.
				txt.text = MSG.GetWord("<color=#7F98A9>") + "CodeBlockPreviewChange" + LyokoGuerrier.GetByName(value2).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}
			base.gameObject.SetActive(value: false);
		}
	}
}
