/*
 * Handles the global map console command and its aliases. It returns false when the first word is
 * not one of the three command names, so other parsers can try the input. Otherwise it runs the
 * remote origin check and the min/max handling, then acts on the word count. A bare command opens
 * or closes the map. With one argument, a known fighter name is located, a place name recenters
 * the map, or a layer name adds a monitor. With two arguments, only the "syncfrom tv" form is
 * handled.
 */
using IFSCL.RealWorld;
using IFSCL.UI;
using UnityEngine;
namespace IFSCL.Programs
{
	public partial class PrgGMapCMD
	{
		/// <summary>
		/// Returns true once the input is consumed, even if only an error message was shown.
		/// Returns false for a non-gmap command, for any three-word form other than "syncfrom tv",
		/// and for longer input.
		/// </summary>
		public static bool CheckCMD(string[] cmdValues, string cutDebut, string cutValeur0, string cutValeur1)
		{
			if (cutDebut != "gmap" && cutDebut != "carteglobale" && cutDebut != "globalmap") { return false; }
			// A failed origin check still counts as handled, so no other parser acts on the input.
			if (!ProgramsF.UseRemoteCheckOrigin<PrgGMap>(OSTarget.SC)) { return true; }
			PrgGMap gmap = ProgramsF.GetA_SC<PrgGMap>();
			// OnCmd_MinMax gets the first argument and the word count first; if it reports true,
			// nothing below runs.
			if (gmap.OnCmd_MinMax(cutValeur0,cmdValues.Length)) { return true; }

			// gmap
			if (cmdValues.Length == 1)
			{
				gmap.ExecuteOrClose();
				return true;
			}

			// Every form with arguments needs the map already open; otherwise a generic "not
			// initialised" message is shown.
			if (cmdValues.Length > 1 && !gmap.IsOpen(true)) { GestionnaireProcedures.Msg_pas_init_sansNom(); return true; }

			if (cmdValues.Length == 2)
			{
				//global map is now open, either has a command or prompt
				if (LyokoGuerrier.IsLyokoGuerrier(cutValeur0))
				{
					// Locating a fighter needs the telecom monitor on screen.
					if (!gmap.graph.monitorTelecom.IsDisplayed())
					{
						GestionnaireProcedures.gmap_telecom.Msg_pas_init();
						return true;
					}
					if ((LyokoGuerrier.GetByName(cutValeur0)).isKnownFromSC)
					{
						// If no portrait matches the fighter, the loop ends and the command still
						// returns true without any message.
						foreach (PortraitPhoneLoc portrait in PortraitPhoneLoc.liste) { if (portrait.lg == LyokoGuerrier.GetByName(cutValeur0)) { PortraitPhoneLoc.SimulateClick(portrait.lg, true); return true; } }
					}
					else
					{
						MSG.AffMultiple(MSG.GetWord("indispo"), gmap.osTarget, MSGcolor.blue);
                    }

					return true;
				}

				switch (cutValeur0)
				{
					case "ishiyama":
					case "ishiyamamaison":
					case "ishiyamashouse":
					case "houseishiyama":
					case "ishiama":
					case "yshiama":
					case "yumiparents":
					case "maisonyumi":
					case "yumihouse":
					case "yumishouse":
					case "yumishome":
					case "homeyumi":

						// An undiscovered house gets the same "incorrectValue" reply as an unknown
						// name.
						if (LocationPropertyInfo.IsWorldDiscovered(WorldType.ishihouse))
                        { gmap.Centrer(GlobalMap3D.instance.ishiHouse.gameObject); return true; }
						else
						{
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
						return true;
					case "quartier":
					case "district":
						gmap.CenterBackToDistrict();
						return true;
					case "hermitage":
					case "ermitage":
						if (LocationPropertyInfo.IsWorldDiscovered(WorldType.hermitage))
                        { gmap.Centrer(GlobalMap3D.instance.hermitage.gameObject); return true; }
						else
						{
							MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
                        }
						return true;
					case "forest":
					case "foret":
					case "woods":
					case "bois":
						gmap.Centrer(GlobalMap3D.instance.woods.gameObject);
						return true;
					case "factory":
					case "usine":
						gmap.Centrer(GlobalMap3D.instance.factory.gameObject);
						return true;
					case "kadik":
					case "kadick":
					case "kadic":
						gmap.Centrer(GlobalMap3D.instance.kadic.gameObject);
						return true;
					case "petrochim":
					case "petrochimique":
					case "petrochemical":
					case "chemicplant":
					case "petrochimical":
					case "petrochemicalplant":
					case "usinechimique":
					case "chimie":
						gmap.Centrer(GlobalMap3D.instance.petroChemicalPlant.gameObject);
						return true;
					case "nuclear":
					case "nuclearstation":
					case "central":
					case "centrale":
					case "powerplant":
					case "centralenucleaire":
					case "plant":

						gmap.Centrer(GlobalMap3D.instance.nuclearPowerPlant.gameObject);
						return true;
					case "phone":
					case "phones":
					case "telephone":
					case "telephones":
					case "phonesloc":
					case "phoneloc":
					case "locphone":
					case "locphones":
						// These phone aliases only show a popup and change nothing.
						PopupManager.DisplayImpossible(TypePopup.oldCommandsInfo, "");
						return true;
					case "telecom":
					case "telecoms":
						// In Story mode the telecom layer is refused with a thought bubble unless
						// a mission alert is active; other modes always add it.
						if (VarG.gameMode == GameMode.Story && !MissionManager.HasAnyAlert()) { BubbleThoughtManager.Call(BubbleT.noNeedToUse); return true; }
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.telecom);
						return true; 
					case "meteor":
					case "meteors":
					case "meteore":
					case "meteores":
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.meteor);
						return true;
					case "reseauelec":
					case "powergrid":
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.pylon);
						return true;
					case "publictransport":
					case "transportpublic":
					case "autobus":
					case "bus":
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.autobus);
						return true;
					case "railway":
					case "ferroviaire":
						gmap.graph.AddAndDisplayMonitor(RealMapItemType.train);
						return true;
					//default key not found
					default: MSG.Aff("incorrectValue", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey); return true;
				}
			}
			else if (cmdValues.Length == 3)
			{
				// Both spellings are accepted, but only with "tv" as the source.
				if ((cutValeur0 == "syncfrom" || cutValeur0 == "synqfrom") && cutValeur1 == "tv")
				{
					gmap.AskSyncInfoFrom(SyncInfoOrigin.tv);
					return true;
				}
			}
			// Reached only by unmatched three-word input or by four or more words.
			return false;
		}
	}
}
