/*
 * Sets up and handles one action button of the Skidbladnir control UI, whose behaviour is keyed
 * entirely by the actionType string. Init or InitItem store that string and build the label from
 * it, then show the button; OnActionButtonClicked later reads the same string to pick the action.
 * An actionType that names an LgTransitions value goes to the Skidbladnir's transition handling,
 * and other strings are matched by substring or exact text. Init and the click handler must use
 * the same string formats.
 */
using UnityEngine;
using UnityEngine.UI;
using IFSCL.VirtualWorld;
using System;
using IFSCL.Programs;

namespace IFSCL.Skid
{
	public partial class SkidActionButton : MonoBehaviour
	{
		public string actionType;

		/// <summary>
		/// Branches test with Contains in order, so a string matching several patterns takes the
		/// first one.
		/// </summary>
		public void Init(string _actionType)
		{
			actionType = _actionType;

			if (actionType.Contains("changeSkidLGTo"))
			{
				// For example, "changeSkidLGTo2" leaves "2", which selects towerList[2] of the
				// territory linked to the Skidbladnir.
				string s = actionType.Replace("changeSkidLGTo", "");
				int tourIndex = -1;
				int.TryParse(s, out tourIndex);

				string sInfo = "???";
				if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[tourIndex].IsKo())
				{
					sInfo = "Tour déjà Pénétrée";

				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[tourIndex].activation == Camp.NoAlgo)
				{
					sInfo = "Tour non active";

				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[tourIndex].activation == Camp.DELETED)
				{
					sInfo = "Tour activée!";
				}
				else if (Skidbladnir.instance.linkedLGuide.GetTerritoire().towerList[tourIndex].activation == Camp.JEREMIE)
				{
					sInfo = "Tour rendue à Xana <sprite name=\"claviercrypté\">";
				}

				// The displayed ID is one-based, so towerList[2] shows "ID = 3".
				txt.text = "Destination!<br>HP = " + sInfo + "<br>ID = " + (tourIndex + 1);
			}
			else if (actionType.Contains("fieldautopilotState_ = "))
			{
				Territoire t = Territoire.GetByName(actionType.Replace("fieldautopilotState_ = ", ""));
				// Returning here skips SetActive, so the button is not activated for an unknown
				// territory.
				if (t == null)
				{
					Debug.LogError("SekA, Can't find ");
					return;
				}
				txt.text = "<sprite name=\"cube\">" + t.GetTranslatedName();
			}
			else if (actionType == ProgramConfigName.Program_WindowTitle.ToString())
			{
				txt.text = MSG.GetWindowTitleName(actionType);
			}
			else if (actionType.Contains("KDone"))
			{
				// Removing "KDone" leaves the warrior name used for the lookup.
				string s = actionType.Replace("KDone", "");
				txt.text = MSG.GetWord("amenerProche") + " " + LyokoGuerrier.GetByName(s).nomTraduit;
			}
			else
			{
				txt.text = MSG.GetWord(actionType);
			}

			gameObject.SetActive(true);
		}

		public void InitItem(LgTransitions _lgT)
		{
			// The enum name is stored so that the Enum.TryParse in OnActionButtonClicked maps the
			// click back to this transition.
			actionType = _lgT.ToString();
			txt.text = MSG.GetWord(actionType);

			gameObject.SetActive(true);
		}

		//Utilisé lors du click sur la button
		public void OnActionButtonClicked()
		{
			Debug.Log("txt.textppp" + actionType);
			LgTransitions isTransition = LgTransitions.none;
			// When actionType is no LgTransitions name, Enum.TryParse writes the enum's zero value
			// into isTransition, overwriting the none set above.
			Enum.TryParse(actionType, out isTransition);

			switch (isTransition)
			{
				case LgTransitions.none:
					Debug.Log("jcdc bouttonCliqued sans param! OU !none trans" + actionType);

					if (actionType.Contains("DEPART"))
					{
						// For example, "DEPART3" gives index 3, and towerList[3] becomes the
						// Skidbladnir's objective.
						string s = actionType.Replace("DEPART", "");
						int index = -1;
						// A failed parse sets index to 0, so it is set back to -1 and rejected here.
						if (!int.TryParse(s, out index)) index = -1;
						if (index == -1)
						{
							Debug.LogError("Impossible de trouver l'index à partir de :" + actionType);
							return;
						}

						Tour tour = VarG.skidbladnir.GetGuide().GetTerritoire().towerList[index];
						VarG.skidbladnir.SetObjectif(tour);
					}
					else if (actionType.Contains("_instance"))
					{
						// Removing "_instance" leaves a territory name, and the objective becomes
						// that sector's tunnel element.
						Territoire t = Territoire.GetByName(actionType.Replace("_instance", ""));
						if (t == null)
						{
							Debug.LogError("Impossible de trouver le territoire correspondant a la destination du skidVR");
							return;
						}
						CarthageTunnelElement tunnelE = CarthageTunnelElement.GetTunnelFromSector(t);
						VarG.skidbladnir.SetObjectif(tunnelE);
					}
					else if (actionType.Contains("Start CC again"))
					{
						// The suffix after "Start CC again" is the warrior name; that warrior's
						// sea vehicle has its driver cleared before the warrior gets back into the
						// Skidbladnir or Navskid.
						string s = actionType.Replace("Start CC again", "");

						(LyokoGuerrier.GetByName(s).GetGuide().vehicleProfile.build as SeaVehicle).SetSeaDriver(null);
						LyokoGuerrier.GetByName(s).GetGuide().vehicleProfile.GetIn_SkidbladnirOrNavskid(LyokoGuerrier.GetByName(s), Skidbladnir.instance);
					}
					else if (actionType == ProgramConfigName.Program_WindowTitle.ToString())
					{
						// An already open docking-field program is brought to the front instead of
						// being started again.
						if (ProgramsF.GetA_SC<PrgSkidDockingField>().IsOpen())
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().PushFront();
						}
						else
						{
							ProgramsF.GetA_SC<PrgSkidDockingField>().Execution(false, true);
						}
					}
					else
					{
						Debug.Log("Actiondessous!!!" + actionType);
						switch (actionType)
						{
							case "OnDockingStartHARDCODEDTOHANDLESOMETHINGDUMBEASTER":
								VarG.skidbladnir.DoDocking();
								break;
							case "EndDocking":
								VarG.skidbladnir.SetAutoPilot(true);
								break;
							case "StartDocking":
								VarG.skidbladnir.DockInto(true);
								break;
							case "Waiting for skinnedMeshes to be loaded":
								VarG.skidbladnir.UndockFromNavskid(false, true);
								break;
						}
					}
					// The Linux control's radar buttons are refreshed after any of the none-case
					// actions.
					ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Linux).RefreshRadarActionButton();
					break;

				// These four transitions all lead to TryEnterCurrent instead of the generic
				// transition handler.
				case LgTransitions.PopupEND:
				case LgTransitions.EndOfCurrentPointUS:
				case LgTransitions.BONUS:
				case LgTransitions.validateActivation:
					VarG.skidbladnir.TryEnterCurrent();
					break;

				default:
					VarG.skidbladnir.ActionButtonClicked(isTransition);
					break;
			}

			// Every click reaches this call except the two early returns in the DEPART and
			// _instance branches.
			ProgramsF.GetAByOS<PrgSkidControl>(OSTarget.Windows).OnActionButtonClicked();
		}
	}
}
