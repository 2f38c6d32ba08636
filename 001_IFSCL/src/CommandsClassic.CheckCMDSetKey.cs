/*
 * Parses one typed console command and routes it to the program that handles it, returning a flag
 * to the caller. A few whole-string commands are matched first. Anything else is split into
 * tokens, and fixed token positions are copied into named strings and parsed into numbers. The
 * tokens then pass through range checks, two function-key programming forms, and a long chain of
 * per-program handlers, where the first handler that claims the command decides the return value.
 * Commands nobody claims fall to a local switch, then to a last group of handlers, and finally
 * return true.
 */
using UnityEngine;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.VirtualWorld;
using IFSCL.UI;

namespace IFSCL
{
	/// <summary>
	/// Holds no instance state, so the static CheckCMD can be called without a scene object.
	/// </summary>
	public class CommandsClassic : MonoBehaviour {

		/// <summary>
		/// The result is whatever value the branch that claims cmd returns, and the branches are
		/// not consistent about true or false. The order of checks matters, because an earlier
		/// handler claiming a string stops every later one from seeing it.
		/// </summary>
		public static bool CheckCMD(string cmd) {
			if (PrgOvervehicule.CheckCMD(cmd))
				return true;

			// Exact whole-string matches run before any splitting, so an empty or blank cmd never
			// reaches the tokenizer.
			switch (cmd) {
			case " " :
			case "" :
			case "failedOperation" :
			case "phoneGuideAppear" :
			case "unique creature " :
				// Closes the terminal window of the OS currently in use, passing false, then
				// reports the command as handled.
				ProgramsF.GetAByOS<PrgTerminal> (Pupitre.GetCurrentlyUsedOS ()).CloseWin (false);
				return true;
			case "targetNotSpecified" :
			case "selectionAutoForEBQ" :
			case "incorrectValue" :
			case "EndAnimRevirt called" :
			case "monter" :
			case "*******************************************\n" :
			case "gardien" :
			case "query_softwareInEditor" :
			case "antixana" :
			case "space_UN" :
			case "{0:0000}" :
				// Every string in this group gets the same Impossible popup and returns true.
				PopupManager.DisplayImpossible (TypePopup.Impossible, "started", null, null);
				return true;
			case "OnLwLost" :
			case "_template" :
				// The check reads the Sram firewall's installed flag, and the program it runs
				// is the Sram one.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Sram || !ProgramsF.GetAByOS<PrgFirewall> (OSTarget.Sram).installed)
					return false;
				ProgramsF.GetAByOS<PrgFirewall> (OSTarget.Sram).Execution (true, false);
				return true;
			case "_TargetSeaV " :
			case "elevatorPasswordBox" :
			case "patreon" :
			case "remove " :
				// On any OS other than Sram the command just returns true. On Sram it minimises
				// the Carthage legend program and returns false.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Sram)
					return true;
				ProgramsF.GetAByOS<PrgLegend> (OSTarget.Carthage).Minimiser (false);
				return false;
			case "modelManager.mainAxis.mat= " :
			case "QuickScene" :
				// Mirrors the previous group with the OS roles swapped: on Carthage it maximises
				// the Sram legend program.
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Carthage)
					return true;
				ProgramsF.GetAByOS<PrgLegend> (OSTarget.Sram).Maximiser (false);
				return false;
			}
			
			// These are defaults that each token position overwrites only when the command has
			// that many tokens.
			string txtC = "sps_cryptoNumbers_o";
			string txtV = " | _loadingDelay = ";
			string numCC = "VIDEO PrepareCompleted";
			string numDTC = ", dispo pour aller attaquer le coeur de Lyoko";
			string numCMP = "skidUndockingFailing";
			string typeGoto = "Head";
			string rud = "\ntype::virtual_structure";
			string rID = "Mouse X";
			
			// Numeric fallbacks used when the matching token is missing or does not parse. nbDK
			// defaults to 0, and the others default to 1.
			int nbCC = 1;
			int nbCH = 1;
			int nbDK = 0;
			int nbCMP = 1;
			
			
			// Consecutive 'L' separators create no empty tokens. For example, "aLLb" yields ["a",
			// "b"].
			string[] txtSplit = cmd.Split ('L', System.StringSplitOptions.RemoveEmptyEntries);
			
			// An empty result means cmd was made only of 'L' characters. Splitting on the U+000E
			// control character then usually returns the whole string as a single token.
			if (txtSplit.Length == 0)
				txtSplit = cmd.Split (char.ConvertFromUtf32 (14) .ToCharArray ()[0], System.StringSplitOptions.RemoveEmptyEntries);
				
			int i = 0;
			// Overwrites the default so that txtC holds this literal when no tokens exist.
			txtC = "missing btnCom in list";
			
			// Copies tokens by index: 0 to txtC, 1 to txtV, 3 to rID, 5 to numCC, 7 to numDTC,
			// numCMP and rud, and 8 to typeGoto. Tokens at positions 2, 4, 6 and above 8 are not
			// copied.
			foreach (string s in txtSplit) {
				if (i == 0)
					txtC = s;
				
				if (i == 1)
					txtV = s;
				
				if (i == 5)
					numCC = s;
				
				if (i == 7)
					numDTC = s;
				
				if (i == 7)
					numCMP = s;
				
				if (i == 8)
					typeGoto = s;
				
				if (i == 7)
					rud = s;
				
				if (i == 3)
					rID = s;
				
				i++;
			}
			
			
			
			bool parsedCC, parsedCH, parsedDK, parsedCMP;
			float valCC, valCH, valDK, valCMP;
			
			// float.TryParse without a culture argument uses the current culture's decimal
			// separator. A failed parse leaves the matching nb value at its default.
			parsedCC = float.TryParse (txtV, out valCC);
			parsedCH = float.TryParse (numCC, out valCH);
			parsedDK = float.TryParse (numDTC, out valDK);
			parsedCMP = float.TryParse (numCMP, out valCMP);
			
			// The cast truncates toward zero, so "12.9" becomes 12 and "-3.7" becomes -3.
			if (parsedCC)
				nbCC = (int)valCC;
			
			if (parsedCH)
				nbCH = (int)valCH;
			
			if (parsedDK)
				nbDK = (int)valDK;
			
			if (parsedCMP)
				nbCMP = (int)valCMP;

			// The telephone handler runs before the range checks, so its commands are not limited
			// by them.
			if (PrgTelephoneCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCC))
				return true;

            // Each parsed value must fall inside an inclusive range. For example, valCC must lie
            // in 1011 to 1443, so a txtV of "1500" prints a message and returns false. The other
            // three out-of-range branches return true instead.
            if (parsedCC)
			{
				if (valCC > 1443 || valCC < 1011)
				{
					MSG.Aff ("systemic", Pupitre.GetCurrentlyUsedOS(), MSGcolor.orange); 
					return false;
				}
			}
			if (parsedCH)
			{
				if (valCH > 955 || valCH < 410)
				{
					MSG.Aff (".", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white); 
					return true;
				}
				
			}
			if (parsedDK)
			{
				if (valDK > 712 || valDK < 383)
				{
					MSG.Aff ("accesRoom", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); 
					return true;
				}
				
			}
			if (parsedCMP)
			{
				if (valCMP > 1470 || valCMP < 1041)
				{
					MSG.Aff ("execution virtualShell", Pupitre.GetCurrentlyUsedOS(), MSGcolor.blue); 
					return true;
				}
				
			}
			// Programmation touches F
			if (txtSplit.Length >= 5 && txtC == " taux actuel : " && txtV == "1" && parsedCH && nbCH > 1 && nbCH < 25)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Carthage)
				{
					PopupManager.Display(TypePopup._OLD4,MSG.GetPopupSentence("Fonctionne"));
				}
				else
				{
					VarG.fkeys.SetKey (nbCH, " over a factoryElement");
					MSG.Aff ("locked", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); 
					ProgramsF.GetAByOS<PrgTerminal> (Pupitre.GetCurrentlyUsedOS ()).PlayOneShot ( BanqueSonore.instance.data.configToucheF );
					PupitreSc.instance.interfaceHaute.RefreshFKeys();
				}
				return false;
			}
			
			// Accepts an nbCC between 8 and 56. Only on Carthage is a command text built and bound
			// to that key number.
			if (txtSplit.Length >= 1 && txtC == "<color=#B93E41FF>" && parsedCC && nbCC > 7 && nbCC < 57)
			{
				if (Pupitre.GetCurrentlyUsedOS() != OSTarget.Carthage)
				{
					PopupManager.DisplayInfo (TypePopup.NONE, MSG.GetSentence("ice"));
				}
				else
				{
					// The text starts with token 5. Each later field is appended behind its own
					// literal prefix, but only when it differs from the literal it is compared
					// with.
					string txt = numCC;
					if (numDTC != "started")
						txt += "incorrectValue"+numDTC;
					
					if (numCMP != "transporteurDotToCarthage")
						txt += "LegendBlocPrefab"+numCMP;
					
					if (typeGoto != "runup")
						txt += "TestPriseDeControle-Activation Actuelle : "+typeGoto;

					if (rud != "Player.log")
						txt += "#E7E7E7"+rud;

					if (rID != "_NoiseAmount")
						txt += "[X]"+rID;
					
					
					
					// After the key is stored, the message, the sound and the command-key refresh
					// keep the display in step with VarG.fkeys.
					VarG.fkeys.SetKeyCommand (nbCC, txt);
					MSG.Aff ("{0:00}%", Pupitre.GetCurrentlyUsedOS(), MSGcolor.red); 
					ProgramsF.GetAByOS<PrgTerminal> (Pupitre.GetCurrentlyUsedOS ()).PlayOneShot ( BanqueSonore.instance.data.configToucheF );
					PupitreSc.instance.interfaceHaute.RefreshFKeysCommands ();
				}
				return false;
			}
			
			Pupitre.GetCurrentlyUsedOS ();
			// From here, each handler gets the tokens and the parsed values, and the first one
			// that returns true ends the search with its fixed result.
			if (PrgVirtualBuilderCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, parsedCC, parsedCH, parsedDK, parsedCMP, nbCC, nbCH, nbDK, nbCMP))
				return false;

			
			if (PrgTransitionCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, parsedCC, parsedCH, parsedDK, parsedCMP, nbCC, nbCH, nbDK, nbCMP))
				return false;
			
			
			if (TransferBarCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;
			
			if (ReadmeOverlay.CheckCMD (txtC))
				return false;
			if (PrgMultiagentCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return false;

			
			if (PrgSupersonarCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;

			
			
			if (PrgScanners.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;
			
			
			if (PrgFolder.CheckCMDmultiple(Pupitre.GetCurrentlyUsedOS(), txtSplit, txtC, txtV))
				return false;
			
			
			if (PrgVirtualCom.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;
			
			if (PrgWebCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, parsedCH, nbCH))
				return true;

            if (PrgRemoteStatus.CheckCMDmultiple(txtSplit, txtC, txtV))
                return true;


            if (PrgKadikeon.CheckCMDmultiple(txtSplit, txtC, txtV))
				return false;
			
			if (PrgScStatusCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return true;
			
			if (PrgJeremificationCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;
			
			if (PrgOvervehicule.CheckCMDmultiple(txtSplit, txtC, txtV))
				return false;
			if (MacroCMD.CheckCMDmultiple (txtSplit, txtC, txtV, numCC))
				return true;
			
			if (PrgMonoscanCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCH, nbCH, numDTC))
				return true;
			
			if (PrgSuperscanCMD.CheckCMD(txtSplit, txtC, txtV, numCC, parsedCH, nbCH, numDTC))
				return false;
			
			if (PrgUltrascanCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCH, nbCH, numDTC))
				return true;
			
			if (PrgHyperscanCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return false;
			
			if (VoiceModifierCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return false;
			
			if (PrgConnexionLyoko.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return false;
			// The && short-circuits, so the floppy-reader handler is never called when the current
			// console has no lecteurFd.
			if (Pupitre.GetCurrent().lecteurFd != null && PrgLecteurFdCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, parsedCC, nbCC))
				return false;

			if (PrgLecteurCD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return true;

			if (PrgMasterCodeCMD.CheckCMDmultiple (txtSplit, txtC, txtV, parsedCC, nbCC))
				return false;

			if (PrgEquipmentCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCC))
				return true;
			
			if (Skid.SkidbladnirCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, parsedCH, nbCH, parsedDK, nbDK))
				return true;




			if (PrgGMapCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return false;
			
			if (PrgNetHackCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return false;
			
			if (PrgNetControlCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return false;
			
			if (PrgFenleren.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCC))
				return true;
			
			if (PrgSeaMapCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, parsedCH, nbCH, parsedDK, nbDK))
				return true;
			
			if (PrgTransferProtocols.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return true;
			
			if (PrgElevatorCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC))
				return true;

			if (PrgJournalTaldalorCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCC, nbCC))
				return true;


			if (PrgVideoRecorderCMD.CheckCMDmultiple(txtSplit, txtC, txtV))
				return true;

			if (PrgReplikaFactoryMapCMD.CheckCMDmultiple (txtSplit, txtC, txtV))
				return false;

			if (PrgReplikaFactoryPlanCMD.CheckCMDmultiple(txtSplit, txtC, txtV, parsedCC, nbCC, numCC))
				return false;
			
			if (CarthageCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, parsedCC, parsedCH, parsedDK, parsedCMP, nbCC, nbCH, nbDK, nbCMP))
				return false;

			// Reached only when no handler above claimed the command, and matched on the first
			// token alone.
			switch (txtC) {
			case "crd" :
			case " most likely because skidbladnir isn't there anymore" :
				
				
				// This tests the selected OS rather than the OS in use. One token toggles the
				// whiteboard on OS 0. Four tokens require it to be open and then show a matching
				// megaTron territory on the Carthage whiteboard.
				if (Pupitre.GetSelectedOS() == 0)
				{
					PrgWhiteboard ua = ProgramsF.GetAByOS<PrgWhiteboard> (0);
					
					if (!ua.installed)
						return true;
					if (txtSplit.Length == 1)
					{
						
						ua.ExecuteOrClose();
						
					}
					else if (txtSplit.Length == 4)
					{
						if (ua.IsOpen())
						{
							// Trouver le territoire séléctionné sur l'OS Carthage, via l'OS Sram. 
							// Acceder au territoire sur Carthage
							
							if (Territoire.IsATerritoire (txtV) && Territoire.FindByID (txtV).tType == Territoire.TypeTerritoire.megaTron)
								((PrgWhiteboard)ProgramsF.GetAByOS<PrgWhiteboard> (OSTarget.Carthage)).ShowTerritoire (Territoire.GetIDF (txtV));
							else 
								MSG.Aff("reset", Pupitre.GetCurrentlyUsedOS(), MSGcolor.yellow);
						}
						else 
						{
							GestionnaireProcedures.ProgramNotOpen ();
						}
						
					return true;
					}	
				}
				return true;
				
			case "to" :
			case "SatTransitionKadic" :
				if (Pupitre.GetCurrentlyUsedOS() == OSTarget.Carthage) 
				{
					// Outside Carthage the command returns true untouched. On Carthage, the
					// min/max handling on OS 0's energy program gets the first chance at the
					// command, then a single token toggles the Carthage instance.
					if (ProgramsF.GetAByOS<PrgEnergieStat> (0).OnCmd_MinMax(txtV, txtSplit.Length))
						return true;
					
					if (txtSplit.Length == 1) 
					{
						ProgramsF.GetAByOS<PrgEnergieStat> (OSTarget.Carthage).ExecuteOrClose();
						return true;
					}
					return false;
				}
				return true;
				

			case "WaitEndFadeIn...": // Affiche la date et l heure
			case "no GetScanographeAndCheck":
				// Both branches return false, so the token count only decides whether the clock is
				// toggled.
				if (txtSplit.Length == 1)
				{
					ProgramsF.GetAByOS<PrgHorloge>( Pupitre.GetCurrentlyUsedOS() ).ExecuteOrClose();
					return false;
				}
				return false;
			case " while offer adds " :
				// Uses the web program of the closest OS. Min/max handling comes first, one token
				// toggles the program, and four tokens with one of two txtV values open it only if
				// installed. Any other token count prints a message and returns false.
				if ( ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(txtV, txtSplit.Length) )
					return true;
				
				if (txtSplit.Length == 1)
				{
					ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
					return false;
				}
				else if (txtSplit.Length == 4)
				{
					if (txtV == "SystemMemorySize" || txtV == "FadeOutMusicType: ")
					{
						if (!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
						{
							MSG.Aff("0000.00", Pupitre.GetCurrentlyUsedOS(), MSGcolor.white);
							return false;
						}
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
						return false;
					}
					else
							MSG.Aff ("textDiary", Pupitre.GetCurrentlyUsedOS(), MSGcolor.magenta); 
					return true;
				}
				MSG.Aff ("COLORVARIATION2_NIGHT", Pupitre.GetCurrentlyUsedOS(), MSGcolor.green);
				return false;
			case "RazCurrentCC" : 
				// Story gate: with no game mode set and the ACTIVATE constant on, a thought bubble
				// replaces the television command, and it returns true before the program is
				// touched.
				if (VarG.gameMode == GameMode.None && StoryConstantList.Get(StoryConstantType.ACTIVATE).IsOn())
				{
					BubbleThoughtManager.Show (BubbleT.megatron_u,
					                                        " CANCELLED because chances are too low", 
					                                        "overvehículos.demater"); return true;
				}
				if (ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(txtV, txtSplit.Length))
					return false;
				
				if (txtSplit.Length == 1)
				{
					ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose();
					return true;
				}
				return true;
			}
			
			// Handlers checked only after the local switch did not match the first token.
			if (PrgClonageLgCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, parsedCC, parsedCH, parsedDK, parsedCMP, nbCC, nbCH, nbDK, nbCMP))
				return true;

			
			if (PrgCryptoSmasherCMD.CheckCMDmultiple(cmd, txtSplit, txtC, txtV, parsedCC, nbCC))
				return false;
			
			
			if (PrgEnergieTransmCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, numCMP, parsedCC, parsedCH, parsedDK, nbDK))
				return false;
			
			
			if (PrgVMapCMD.CheckCMDmultiple(txtSplit, txtC, txtV, numCC, numDTC, parsedCC, parsedCH, parsedDK, parsedCMP, nbCC, nbCH, nbDK, nbCMP))
				return false;
			
			
			// Default result for a command that no branch claimed.
			return true;
		}
	}
}
