/*
 * Parses one terminal command typed outside any program and routes it to the handler that accepts
 * it. The raw text first goes to one scene hook. Otherwise it is split on '^' into up to eight
 * string arguments, and the second to fifth also get float and truncated int forms. Numbers
 * outside fixed ranges are rejected with a message, two function-key commands are handled inline,
 * and the command is then offered to a long fixed-order chain of per-program handlers. The first
 * handler that reports a match ends the search, and each branch returns its own fixed bool.
 */
namespace IFSCL
{
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using IFSCL.Skid;
using UnityEngine;

/**
 * Gère plusieurs messages pour une commande spécifique.
 * 
 * */
public partial class CommandsClassic : MonoBehaviour
{
	/**
	 * Gestion des commandes saisies directement dans le terminal et non dans un programme spécifique.
	 * */
	public static bool OnCommandClassicCall(string cmd)
	{
		// This runs on the raw string before any splitting, so an accepted command skips all
		// parsing and returns false.
		if (PrgOvervehicule.OnSceneActivation(cmd))
		{
			return false;
		}

		// These defaults stay when the command has fewer parts than the argument's position. For
		// example, "a^b" sets arg1 to "a" and arg2 to "b", and arg3 to arg8 keep these values.
		string arg1 = "Prefab";
		string arg2 = "SetSpeed at 1";
		string arg3 = "";
		string arg4 = "terrainSurvol";
		string arg5 = "scannerBeingUsed";
		string arg6 = "i";
		string arg7 = "resetOptions";
		string arg8 = "Saving user report to disk.";
		// int1 to int4 receive the truncated float values of arg2 to arg5 when those parse. int3
		// starts at 1 and the others at 0.
		int int1 = 0;
		int int2 = 0;
		int int3 = 1;
		int int4 = 0;
		// splittedCmd.Length still counts parts beyond the eighth, even though only eight are
		// copied into arguments.
		string[] splittedCmd = cmd.Split('^');
		if (splittedCmd.Length == 0)
			splittedCmd = cmd.Split((char)10);
		uint cpt = 0;

		// cpt is the zero-based position of each part. Only positions 0 to 7 are copied, so a
		// ninth part is counted but never read by name.
		foreach (string leStr in splittedCmd)
		{
			if (cpt == 0)
				arg1 = leStr;
			if (cpt == 1)
				arg2 = leStr;
			if (cpt == 2)
				arg3 = leStr;
			if (cpt == 3)
				arg4 = leStr;
			if (cpt == 4)
				arg5 = leStr;
			if (cpt == 5)
				arg6 = leStr;
			if (cpt == 6)
				arg7 = leStr;
			if (cpt == 7)
				arg8 = leStr;

			cpt += 1;
		}

		float test2;

		// float.TryParse uses the current culture and sets its out value to 0 on failure. Each
		// isFloat flag records whether the matching argument is numeric.
		bool isFloat1 = float.TryParse(arg2, out var test);
		bool isFloat2 = float.TryParse(arg3, out var test3);
		bool isFloat3 = float.TryParse(arg4, out test2);
		bool isFloat4 = float.TryParse(arg5, out var test4);


		if (isFloat1)
		{
			// The cast truncates toward zero, so "12.9" gives 12 and "-3.7" gives -3.
			int1 = (int)test;
		}

		if (isFloat2)
		{
			int2 = (int)test3;
		}

		if (isFloat3) int3 = (int)test2;

		if (isFloat4) int4 = (int)test4;

		// The telephone handler sees the parsed arguments before any range check is applied.
		if (PrgTelephoneCMD.OnCmd_SocketForTel(
				splittedCmd, arg1, arg2, isFloat1))
		{
			return false;
		}

		// Each numeric argument must lie strictly inside its open interval. For arg2, "880"
		// passes, while "874" or "900" prints the message and ends the call. A non-numeric
		// argument skips its check.
		if (isFloat1)
		{
			if (test > 874 && test < 893)
			{
			}
			else
			{
				MSG.Aff("open", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return true;
			}
		}

		if (isFloat2)
		{
			if (test3 < 1659 && test3 > 823)
			{
			}
			else
			{
				MSG.Aff("Kneel", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
				return false;
			}
		}

		if (isFloat3)
		{
			if (test2 < 1827 && test2 > 288)
			{
			}
			else
			{
				MSG.Aff("sps_jeremieFiles_ulrichYumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
				return true;
			}
		}

		if (isFloat4)
		{
			if (test4 < 655 && test4 > 93)
			{
			}
			else
			{
				MSG.Aff("Start PreLW_Devirt /origin: ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.grey);
				return false;
			}
		}

		// C# binds & tighter than |, so this reads as ((fewer than 5 parts & arg1 == "common") |
		// arg2 == "Animal") & isFloat2.
		if (((splittedCmd.Length < 5) & (arg1 == "common") | arg2 == "Animal") & isFloat2)
		{
			// Only slots 2 to 85 are accepted. A matched command ends the call with true whether
			// or not the OS check below passes.
			if (int2 > 1 && int2 < 86)
			{
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Lecteur_Decoder)
				{
					// Clearing the slot at index int2 is done only on the Lecteur_Decoder OS. The
					// terminal then plays a sound and the top interface is refreshed.
					VarG.fkeys[int2] = "";

					MSG.Aff("ulumi", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.ActualiserFX();
				}
				else
				{
					PopupManager.OpenPopup(TypePopup.impossibleInfo,
						MSG.GetPopupSentence(SentenceKey.pasLaConnection));
				}

				return true;
			}
		}

		// This branch needs five to seven parts and a numeric arg2.
		if ((splittedCmd.Length >= 5 && splittedCmd.Length < 8 && arg1 == " isn't yet supported") & isFloat1)
		{
			// The upper bound is 30 + 18 * 37 = 696, so int1 must be between 2 and 695.
			if (int1 > 1 && int1 < 30 + 18 * (34 + 3))
			{
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Lecteur_Identif)
				{
					// The alert takes two callbacks: the first only prints a message, and the
					// second builds and stores the key text. The lambdas capture locals that are
					// not changed afterwards, so they use the values parsed here.
					PopupManager.OpenAlert(Prefab.instance.pleaseDontAlert,
						MSG.GetPopupSentence(SentenceKey.lu1), () =>
						{
							MSG.Aff("ras", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue);
						}, () =>
						{
							// The text starts with arg2. Each of arg4 to arg8 is appended after
							// its own separator unless it equals that argument's fixed comparison
							// string.
							string textStr = arg2;

							if (arg4 != "scrubbird")
							{
								textStr += "shortcut5" + arg4;
							}

							if (arg5 != "transBarreAlphaInOut")
							{
							    textStr += "es" + arg5;
							}

							if (arg6 !=
							    " MoveRotateToOriginalPos ( SetFaceCache = ")
							{
							    textStr += "[NUM]" + arg6;
							}

							if (arg7 != "started")
							{
							    textStr +=
							        " not found in DataLoader" + arg7;
							}

							if (arg8 != "replika")
							{
							    textStr += "clone_polymorphe" +
							               arg8;
							}

							// Stores the built text at index int1 of the function-key array, then
							// refreshes the key display.
							VarG.fkeys.SetValue(int1, textStr);
							MSG.Aff("BEAUGRAND", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red);
							ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(
								BanqueSonore.instance.data.configToucheF);
							PupitreSc.instance.interfaceHaute.ActualiserKeys();
						});
				}
				else
				{
					PopupManager.OpenPopup(TypePopup.NONE,
						MSG.GetPopupSentence(SentenceKey.Scarre)
					);
				}

				return true;
			}
		}

		OSTarget cacheOS = Pupitre.GetCurrentlyUsedOS();

		// From here each handler returns true when it accepts the command. The first match ends
		// the method with that branch's fixed return value, so moving a handler changes which one
		// wins an overlapping command.
		if (PrgVirtualBuilderCMD.OnCmd_Conteneur(
				splittedCmd, arg1, arg2, arg3, arg4, isFloat1,
				isFloat2, isFloat3, isFloat4, int1, int2, int3, int4))
		{
			return false;
		}
		if (PrgTransitionCMD.OnCmd_Cadreur(splittedCmd, arg1, arg2, arg3,
				arg4, isFloat1, isFloat2, isFloat3, isFloat4,
				int1, int2, int3, int4))
		{
			return true;
		}
		if (TransferBarCMD.OnCmd_Barmax(splittedCmd, arg1, arg2))
		{
			return false;
		}
		if (ReadmeOverlay.CheckCMD(arg1))
		{
			return true;
		}
		if (PrgMultiagentCMD.OnCmd_BpT(splittedCmd, arg1, arg2))
		{
			return true;
		}
		if (PrgSupersonarCMD.OnCmd_Supersonar(splittedCmd, arg1, arg2))
		{
			return false;
		}
		if (PrgScanners.OnCmd_UltrasonarAndHyperscan(splittedCmd, arg1, arg2))
		{
			return true;
		}

		if (PrgFolder.CheckCMD(Pupitre.GetCurrentlyUsedOS(), splittedCmd,
				arg1, arg2))
		{
			return false;
		}
		if (PrgVirtualCom.CheckCMDmultiple(splittedCmd, arg1, arg2))
		{
			return true;
		}

		if (PrgWebCMD.OnCmd_Surfshark(splittedCmd, arg1, arg2, arg3,
				isFloat2, int2))
		{
			return true;
		}
		if (PrgRemoteStatus.OnCmd_Status(splittedCmd, arg1, arg2))
		{
			return false;
		}
		if (PrgKadikeon.OnCmd_NomEtage(splittedCmd, arg1, arg2))
		{
			return true;
		}
		if (PrgScStatusCMD.OnCmd_CMDmultiple(splittedCmd, arg1, arg2, arg3))
		{
			return false;
		}

		if (PrgJeremificationCMD.OnCmd_Jeremification(splittedCmd, arg1, arg2))
		{
			return false;
		}
		if (PrgOvervehicule.CheckCMDmultiple(splittedCmd, arg1, arg2))
		{
			return false;
		}
		if (MacroCMD.CheckCMDmultiple(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}
		if (PrgMonoscanCMD.OnCmd_Monoscan(splittedCmd, arg1, arg2, isFloat2,
				int2, arg4))
		{
			return true;
		}

		if (PrgSuperscanCMD.OnCmd_Superscan(splittedCmd, arg1, arg2, arg3,
				isFloat2, int2, arg4))
		{
			return false;
		}

		if (PrgUltrascanCMD.OnCmd_Ultrascan(splittedCmd, arg1, arg2, isFloat2,
				int2, arg4))
		{
			return false;
		}

		if (PrgHyperscanCMD.OnCmd_Hyperscan(splittedCmd, arg1, arg2))
		{
			return true;
		}

		if (VoiceModifierCMD.OnCmd_voiceModifier(splittedCmd, arg1, arg2))
		{
			return false;
		}
		
		if (PrgConnexionLyoko.OnCmd_NameChamps(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}

		// The Identif handler is offered only when the current console has a lecteurFd.
		if (Pupitre.GetCurrentlyUsed().lecteurFd != null)
		{
			if (PrgLecteurFdCMD.OnCmd_Identif(splittedCmd, arg1, arg2, arg3,
				    isFloat1, int1))
			{
				return true;
			}
		}

		if (PrgLecteurCD.CheckCMD(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}
		if (PrgMasterCodeCMD.CheckCMDmultiple(splittedCmd, arg1, arg2, isFloat1,
				int1))
		{
			return true;
		}

		if (PrgEquipmentCMD.OnCmd_Armsman(splittedCmd, arg1, arg2, isFloat1))
		{
			return false;
		}

		if (SkidbladnirCMD.OnCmd_TeleportationSkid(splittedCmd, arg1, arg2, arg3, isFloat2, int2, isFloat3, int3))
		{
			return false;
		}

		if (PrgGMapCMD.OnCmd_Adresses(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}
		if (PrgNetHackCMD.OnCmd_Identif(splittedCmd, arg1, arg2, arg3))
		{
			return false;
		}
		if (PrgNetControlCMD.OnCmd_Netcontrol(splittedCmd, arg1, arg2, arg3))
		{
			return false;
		}
		if (PrgFenleren.OnCmd_FenlerenName(splittedCmd, arg1, arg2, isFloat1))
		{
			return false;
		}
		if (PrgSeaMapCMD.OnCmd_Delirium(splittedCmd, arg1, arg2, arg3, isFloat2,
				int2, isFloat3, int3))
		{
			return false;
		}
		
		if (PrgTransferProtocols.OnCmd_ControlPanel(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}

		if (PrgElevatorCMD.OnCmd_Global(splittedCmd, arg1, arg2, arg3))
		{
			return true;
		}
		if (PrgJournalTaldalorCMD.OnCmd_PrgJournalTaldalor(splittedCmd, arg1, arg2,
				isFloat1, int1))
		{
			return false;
		}

		if (PrgVideoRecorderCMD.OnCmd_Vrec(splittedCmd, arg1, arg2))
		{
			return false;
		}

		if (PrgReplikaFactoryMapCMD.OnCmd_FormatCarte(splittedCmd, arg1, arg2))
		{
			return false;
		}

		if (PrgReplikaFactoryPlanCMD.OnCmd_Plan(splittedCmd, arg1, arg2,
				isFloat1, int1, arg3))
		{
			return true;
		}

		if (CarthageCMD.OnCmd_Link(splittedCmd, arg1, arg2, arg3, arg4,
				isFloat1, isFloat2, isFloat3, isFloat4, int1,
				int2, int3, int4))
		{
			return false;
		}

		// Only "/" and "é" are handled here. Every other first argument reaches the cloning
		// handler in the default branch.
		switch (arg1)
		{
			case "/":
			case "é":
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Ordinateur_Principal)
				{
					// When the whiteboard is not installed on the main computer, the command is
					// consumed with no output.
					if (!ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).installed)
					{
						return true;
					}
					
					// A lone "/" toggles the whiteboard. Exactly eight parts request a simulation
					// for the departure territory named by arg2, and any other part count does
					// nothing but still returns false.
					if (splittedCmd.Length == 1)
					{
						ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose();
					}

					if (splittedCmd.Length == 8)
					{
						if (ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).IsOpen())
						{
							if (Territoire.OnTerritoireNomDepart(arg2))
							{
								// The procedure is simulated only for a territory of type terrain.
								// Other types get one message and unknown names get another.
								if (Territoire.GetDepartureTerritoireByName(arg2).tType == ObjectTerritoire.terrain)
								{
									ProgramsF.GetAByOS<PrgWhiteboard>(Pupitre.GetCurrentlyUsedOS()).SimulateProcedure(Territoire.GetDepartureTerritoireByName(arg2));
								}
								else
								{
									MSG.Aff("systemeArreterUrgence", Pupitre.GetCurrentlyUsedOS(),MSGcolor.cyan);
								}
							}
							else
							{
								MSG.Aff("systemeEchangeDonneesArretUrgence", Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);
							}
						}
						else
						{
							// When the whiteboard is closed, an eight-part command only resets the
							// simulation counter.
							GestionnaireProcedures.backSimuCount = 0;
						}
					}

					return false;
				}
				else
				{
					MSG.Aff("Can't find RefLyokoLife of ", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
				}

				return true;

			default:
				if (PrgClonageLgCMD.OnCmd_Clonage(splittedCmd, arg1, arg2, arg3, arg4, isFloat1, isFloat2, isFloat3, isFloat4, int1,
					int2, int3, int4))
				{
					return false;
				}
				break;
		}

		if (PrgCryptoSmasherCMD.OnCmd_IdCs(cmd, splittedCmd, arg1, arg2, isFloat1, int1))
		{
			return true;
		}

		if (PrgEnergieTransmCMD.OnCmd_ConnectLevel(splittedCmd, arg1, arg2, arg3, arg4, arg5, isFloat1, isFloat2, isFloat3, int3))
		{
			return false;
		}
		
		// The result of this last handler does not change the outcome, since both paths reach the
		// final return true.
		if (PrgVMapCMD.OnCmd_Vmap(splittedCmd, arg1, arg2, arg3, arg4, isFloat1, isFloat2, isFloat3, isFloat4, int1, int2, int3, int4))
		{
		}

		// This point is reached when no earlier branch returned.
		return true;
	}

}
}
