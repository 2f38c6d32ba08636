/*
 * Handles one set of typed console commands by matching the command string and answering with
 * on-screen messages, and for a few commands by changing game or world state. Most labels print
 * one fixed message through MSG.AffMultiple_OnCurrent in red or blue, some of them to
 * OSTarget.feedbackDisplay. One group runs only outside a game mode: it sets VarG.cipher and then
 * calls into the Television3D singleton. Another group checks whether the Diary holovis file is
 * locked, then either prints one diary line or prints three lines and updates three location
 * entries. The boolean result tells the caller whether the command was taken here.
 */
using UnityEngine;

namespace IFSCL
{
	public partial class CommandsOther : MonoBehaviour
	{
		/// <summary>
		/// Matches the typed command exactly against each case label, which is case-sensitive with
		/// no trimming. It returns false when a first-group command arrives while a game mode
		/// is active, and for an unknown command; every other path returns true.
		/// </summary>
		public static bool __BB_OBFUSCATOR_38(string cmd)
		{
			// Starts as true so that every case which does not touch it counts as handled.
			bool result = true;

			// Labels stacked with no statements between them share the body that follows. C# does
			// not let one non-empty body fall into the next, so each body ends in break.
			switch(cmd)
			{
				// Rich-text tags and other markup in a label are matched as literal characters, so
				// a command must contain exactly those characters to reach this group.
				case "<color=#82AFD9>{0}</color>\n<size=90%>{1}</size>":
				case "reconEnabled":
				case "energieCase1Anm":
				case "Base Layer":
				case " _sc.cachedVmapObject of ":
				case "bulbul":
				case "fragment":
				{
					// The change happens only when no game mode is running. The flag is set before
					// the Television3D call and the message, so if that call throws, cipher has
					// already changed and no message is shown.
					if (VarG.gameMode == GameMode.None)
					{
						VarG.cipher = true;
						IFSCL.AbstractWorld.Television3D.Instance.__BB_OBFUSCATOR_3();
						MSG.AffMultiple_OnCurrent("tps_", MSGcolor.red);
					}
					else
					{
						// During any game mode nothing is changed or printed, and the false result
						// lets the caller treat the command as not taken here.
						result = false;
					}

					break;
				}
				case "":
				case "taldalor":
				{
					if (HolovisFile.__BB_OBFUSCATOR_19(HolovisType.Diary).locked)
					{
						MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("health issue"), MSGcolor.red, OSTarget.feedbackDisplay);
						break;
					}

					// With the diary unlocked, three diary lines are printed in blue, red, blue
					// order. None of them passes an OSTarget argument.
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("elevator"), MSGcolor.blue);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary(" "), MSGcolor.red);
					MSG.AffMultiple_OnCurrent(MSG.GetDalrenorDiary("LOC_ScienceRoofStairs"), MSGcolor.blue);
					LocDisplayableREF.__BB_OBFUSCATOR_11(LocDisplayable.Infirmary).__BB_OBFUSCATOR_21();
					LocDisplayableREF.__BB_OBFUSCATOR_9(LocDisplayable.Elevator).__BB_OBFUSCATOR_21();
					LocDisplayableREF.GetREFByName(LocDisplayable.ScienceRoofStairs).__BB_OBFUSCATOR_24();

					break;
				}
				// From here on, each case prints one fixed string and changes nothing else. Only
				// the text, the colour and whether OSTarget.feedbackDisplay is passed differ, and
				// the result stays true.
				case "MenuAudio DISPLAY":
				{
					MSG.AffMultiple_OnCurrent("e", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				// The braces and format specifiers in this label are compared as plain text, and
				// no formatting is applied, so the command must contain them exactly as written.
				case "{0:0}:{1:00}:<size=20>{2:00}</size>":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "profile":
				{
					MSG.AffMultiple_OnCurrent("query_DataTunnel_Open", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "startMissionAlone":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);

					break;
				}
				case "save and load previous camera Type to do":
				{
					MSG.AffMultiple_OnCurrent("green_1", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				// Both labels lead to the same red message on the default output.
				case "d":
				case "navskidY":
				{
					MSG.AffMultiple_OnCurrent(" est remonté à la surface", MSGcolor.red);

					break;
				}
				// Seven labels share this one red feedback-display message, so adding a label here
				// adds it to the same response.
				case "cooldown":
				case "remotestatus":
				case "-1":
				case "<code>":
				case "odd":
				case "gigaSaurien2D":
				case "PupitreInfos_":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "NO SECTOR FOUND (even destroyed one) TO EMERGE from":
				{
					MSG.AffMultiple_OnCurrent("t_", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case " from ":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "_RimColor":
				{
					MSG.AffMultiple_OnCurrent(" / ", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "II_":
				case "RTCam_":
				{
					MSG.AffMultiple_OnCurrent("redimensionneIndispo", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "tour":
				{
					MSG.AffMultiple_OnCurrent("it", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "ms":
				{
					MSG.AffMultiple_OnCurrent("KeyRoomBridge_SetPosition", MSGcolor.blue);

					break;
				}
				case "lark":
				{
					MSG.AffMultiple_OnCurrent("3 error on elevator SetDirectAt ", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "reload force sittingChair bool":
				{
					MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.red);

					break;
				}
				// Both labels print the same red line with no OSTarget argument.
				case "ice":
				case "UNKNOWN DATA":
				{
					MSG.AffMultiple_OnCurrent("antwren", MSGcolor.red);

					break;
				}
				case "Targetting, battleG_targetCount = ":
				{
					MSG.AffMultiple_OnCurrent("pcInterface", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "carthageSensors3d_Enable":
				{
					MSG.AffMultiple_OnCurrent("_Contrast", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "no":
				{
					MSG.AffMultiple_OnCurrent("play as one COMPLETE", MSGcolor.red);

					break;
				}
				case "ascenseurGarage_ToSecondary":
				{
					MSG.AffMultiple_OnCurrent("navskidS", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "common":
				{
					MSG.AffMultiple_OnCurrent("{", MSGcolor.red);

					break;
				}
				case "noType":
				{
					MSG.AffMultiple_OnCurrent("symbole_navskid", MSGcolor.red);

					break;
				}
				case "<color=#ECDA73>":
				{
					MSG.AffMultiple_OnCurrent("Icon", MSGcolor.red);

					break;
				}
				case "emplacements":
				{
					MSG.AffMultiple_OnCurrent("videor", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "Grounded":
				{
					MSG.AffMultiple_OnCurrent("_DissolveFresnel", MSGcolor.red);

					break;
				}
				case "PRE_LOAD - List GameObjectiveList":
				{
					MSG.AffMultiple_OnCurrent("falconet", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "MazeEntry":
				{
					MSG.AffMultiple_OnCurrent("U", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "[X]":
				{
					MSG.AffMultiple_OnCurrent("Remove programs TimeUnits", MSGcolor.red);

					break;
				}
				case "SNK_Poi_":
				{
					MSG.AffMultiple_OnCurrent("finfoot", MSGcolor.red);

					break;
				}
				case "Cam_View1":
				{
					MSG.AffMultiple_OnCurrent("scCircuit[LETTER]", MSGcolor.blue);

					break;
				}
				case "ravel":
				{
					MSG.AffMultiple_OnCurrent("found destinationComplete", MSGcolor.red);

					break;
				}
				case "cannot enter the world, grips aren't opened and shouldn't have offered this possibility":
				{
					MSG.AffMultiple_OnCurrent("crd", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				// These two labels share a single red message.
				case "Category":
				case "activity":
				{
					MSG.AffMultiple_OnCurrent(" (", MSGcolor.red);

					break;
				}
				case "CarteJeuFond_":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				// Three unrelated labels share this one blue message.
				case "pink":
				case "inVirtualWorld":
				case "[W1]":
				{
					MSG.AffMultiple_OnCurrent("_", MSGcolor.blue);

					break;
				}
				case "erreur tour inconnue idUniv = -1":
				{
					MSG.AffMultiple_OnCurrent("[C_SAMERICA]", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "call Incorrect value":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.red);

					break;
				}
				case "indispo":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);

					break;
				}
				case "tp to object started: ":
				{
					MSG.AffMultiple_OnCurrent(" MazeToArena", MSGcolor.red);

					break;
				}
				case "usinechimique":
				{
					MSG.AffMultiple_OnCurrent("incorrectValue", MSGcolor.blue);

					break;
				}
				case "skidbladnir":
				{
					MSG.AffMultiple_OnCurrent("NotificationOutput", MSGcolor.red);

					break;
				}
				case "netcontrol":
				{
					MSG.AffMultiple_OnCurrent("LUDANOV", MSGcolor.blue);

					break;
				}
				// Both labels lead to this blue line.
				case "Physics2D.DynamicUpdateInMilliseconds":
				case "software = none":
				{
					MSG.AffMultiple_OnCurrent("odd", MSGcolor.blue);

					break;
				}
				case " | pupitre = ":
				{
					MSG.AffMultiple_OnCurrent(" ( ", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "VolumeMusique":
				case "unlist":
				{
					MSG.AffMultiple_OnCurrent("terminate", MSGcolor.red);

					break;
				}
				case "ImpoSkidLwInSea":
				{
					MSG.AffMultiple_OnCurrent("deja", MSGcolor.red);

					break;
				}
				// The two labels give the same red feedback-display response.
				case "factionActivity":
				case "AP_PV_AnimBitmap_":
				{
					MSG.AffMultiple_OnCurrent("OnGround", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				// Labels made only of punctuation match a command that is exactly that
				// punctuation, with no surrounding spaces.
				case "] ":
				case "/":
				{
					MSG.AffMultiple_OnCurrent("DO FADE OUT ", MSGcolor.blue);

					break;
				}
				// This label matches a command that is exactly one space character.
				case " ":
				{
					MSG.AffMultiple_OnCurrent("gardien", MSGcolor.red);

					break;
				}
				case "cloneErreurInCreation":
				case "{0:000}<size=50%>m</size>/{1:000}<size=50%>m</size>":
				{
					MSG.AffMultiple_OnCurrent("DESCR", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				// A lone single quote and the longer label below it share this blue
				// feedback-display message.
				case "'":
				case "<color=cyan>LaunchNewTurn</color> - idAttaquant: ":
				{
					MSG.AffMultiple_OnCurrent("couldn't find contractCarthage file", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "DisableHelixParticles":
				{
					MSG.AffMultiple_OnCurrent("AnmOnCloseCompleted ", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				// Three labels share this blue feedback-display output.
				case "battlePivotCam":
				case "LocManager for ":
				case "sensor":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "will send aelita under xana's pocket, just like if she was bound to earth":
				{
					MSG.AffMultiple_OnCurrent("{0:00}:{1:00}:{2:00}", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "meduse":
				{
					MSG.AffMultiple_OnCurrent("vitality lost", MSGcolor.red);

					break;
				}
				case "OnWhiteScreen_4":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				// Both labels print the same red text.
				case "RazCurrentCC":
				case "EmbarquementCadre_Translation":
				{
					MSG.AffMultiple_OnCurrent("skidbladnir", MSGcolor.red);

					break;
				}
				case "skidbladnirVmap_Finalize":
				{
					MSG.AffMultiple_OnCurrent("_EmissionColor", MSGcolor.red);

					break;
				}
				case "towerBeingActivatedByXana":
				{
					MSG.AffMultiple_OnCurrent("shortcut6", MSGcolor.red);

					break;
				}
				case "COMBAT - linkedGuide is Null - Stopping battle...":
				{
					MSG.AffMultiple_OnCurrent("Animal", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "_DissolveAmount":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.blue);

					break;
				}
				case "ShinySSR":
				{
					MSG.AffMultiple_OnCurrent("Screenshots/{0}.png", MSGcolor.red);

					break;
				}
				case ":":
				{
					MSG.AffMultiple_OnCurrent("cannotSaveWhileProgramXOpen", MSGcolor.blue);

					break;
				}
				case "CAMERA_BRAIN":
				{
					MSG.AffMultiple_OnCurrent(" ", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				case "obj_closedElevator":
				{
					MSG.AffMultiple_OnCurrent("$", MSGcolor.red, OSTarget.feedbackDisplay);

					break;
				}
				case "navskid":
				{
					MSG.AffMultiple_OnCurrent("red_1", MSGcolor.red);

					break;
				}
				case ") is bigger or equal to GetBattleGuides_Actives(battleG_Attaquants) - 1  => ( ":
				{
					MSG.AffMultiple_OnCurrent("{0} {1:00}:{2:00}:{3:00}", MSGcolor.red);

					break;
				}
				case "pause":
				{
					MSG.AffMultiple_OnCurrent("_StatusTex", MSGcolor.blue, OSTarget.feedbackDisplay);

					break;
				}
				// This label contains embedded newlines, so only a command holding those exact
				// line breaks and asterisks matches it. It shares its body with the next label.
				case "\ninitConsoleCode********************************************CONSOLE CODE INITIALIZATION\nActivating main protocols Alpha 9 - Beta 6 - Gamma 7 // access\n************.main system online and ready*********all system enabled********\n******************************":
				case "timeSpan.Hours ":
				{
					MSG.AffMultiple_OnCurrent("", MSGcolor.red);

					break;
				}
				case "coordonnées seules (ni LG, ni tour, ni vehicule) ou territoire + coordonnées":
				{
					MSG.AffMultiple_OnCurrent("doubleActivation Hopper Impossible", MSGcolor.red);

					break;
				}
				case "filter":
				{
					MSG.AffMultiple_OnCurrent("erreurCoord", MSGcolor.blue);

					break;
				}
				case "cancel assign LG, it is NULL":
				{
					MSG.AffMultiple_OnCurrent("AWAKE pauseInstance COMPLETED", MSGcolor.blue);

					break;
				}
				// The Skidbladnir instance call runs for either label. Because result already
				// holds true on entry, the command reports as handled whichever value the call
				// returns.
				case "noSurfaceSectorAvailable":
				case "cadreTransfConfirm":
				{
					if (!IFSCL.Skid.Skidbladnir.instance.__BB_OBFUSCATOR_12())
					{
						result = true;
					}

					break;
				}
				// An unrecognised command shows no message and reports as not handled.
				default:
				{
					result = false;

					break;
				}
			}

			return result;
		}
	}
}
