using System;
using System.Collections.Generic;
using UnityEngine;

using IFSCL.RealWorld;
using IFSCL.Programs;

using IFSCL.VirtualWorld;

using IFSCL.UI;
using IFSCL.Skid;

namespace IFSCL
{
	public partial class CommandsClassic : MonoBehaviour
	{
		/// <summary>
		/// Handlers are tried in the order written, so a command that two handlers would both
		/// accept goes to the earlier one, and moving a line changes which program answers.
		/// </summary>
		public static bool Cmd(string cmd)
		{
			// The raw, unsplit string is offered here first, so this handler sees it before any
			// splitting or range check.
			if(PrgOvervehicule.Cmd(cmd)==true)return true;

			// Whole-string matches on cmd: every case returns, and only the default falls through
			// to parsing.
			switch(cmd)
			{
				case "":
				case "phoneGuideAppear":
				case "banquise":
					// Closes the terminal of whichever OS the console is using at the moment, not
					// a fixed one.
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).CloseWin(false);
					return true;
				case "system":
				case "TeleportToObject failure, target object is NULL":
				case "navskidS":
				case "s ":
				case " SetRandomLocationRemember: ":
				case "calculRouteImpo":
				case "annexeCarteClose":
				case "%":
				case "0":
				case "Canteen":
				case "fr":
				case "REBOOT/ StartWait":
				case "<cv>":
					PopupManager.ShowMsg(TypePopup.yellow, "_Color", null, null);
					return false;
				case "</color>":
				case "pas assez d'énergie pour renforcer l'activation de la tour":
					// Runs the SWITCH firewall only when the console is on SYSTEM and the SYSTEM
					// firewall is installed; if either check fails, it returns false without
					// executing.
					if(Pupitre.GetCurrentlyUsedOS()!=OSTarget.SYSTEM || !ProgramsF.GetAByOS<PrgFirewall>(OSTarget.SYSTEM).installed)return false;
					ProgramsF.GetAByOS<PrgFirewall>(OSTarget.SWITCH).Execution(true,true);
					return true;
				case "ON REPAIR ":
				case "BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures":
				case "...":
				case "sea vehicle (currentVehicleBuild) is null for its own lyokoguide named ":
					// Minimises the SWITCH legend program, but only while the console is on
					// SYSTEM; otherwise it returns false.
					if(Pupitre.GetCurrentlyUsedOS()!=OSTarget.SYSTEM)return false;
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.SWITCH).Minimiser(true);
					return true;
				case "flee_":
				case "DisplaySector ":
				case " is loc - on active les RT cam des éléments du sc":
				case "tab (":
					// Unlike the case above, a console that is not on SYSTEM returns true here,
					// without maximising.
					if(Pupitre.GetCurrentlyUsedOS()!=OSTarget.SYSTEM)return true;
					ProgramsF.GetAByOS<PrgLegend>(OSTarget.SWITCH).Maximiser(true);
					return true;
				default:break;
			}

			// Defaults for the string arguments. A command with too few parts keeps them, so a
			// one-part command leaves every argument below at its default.
			string semicolomntp = "error A on elevator SetDirectAt";
			string kppqszzqqs = "sort";
			string excmark = " - <color=";
			string slashservers = "notEnoughEnergy";
			string blockUseLock = "BitmapContent/Spritesheet/AP_PV_AnimBitmap";
			string sp = "";
			string pitchval = " MoveRotateToOriginalPos ( SetFaceCache = ";

			// Numeric defaults, kept whenever the matching string does not parse as a float.
			int mfail1 = 1;
			int mforce = 0;
			int mval = 1;
			int blockingUse = 1;

			// Splits the command into parts. Part i fills argument slot i, so part 0 is the
			// keyword.
			string[] tabulatedEgg2 = cmd.Split('\uFFE1');
			if(tabulatedEgg2.Length==0) tabulatedEgg2=cmd.Split('=');
			int dd = 0;
			string cmdNoSpace="<color=grey>";
			// Part 1 fills both semicolomntp and pitchval, and part 2 fills both slashservers and
			// blockUseLock. Parts 3, 6, 7 and any beyond 8 are reachable only through
			// tabulatedEgg2.
			for(int i = 0;i < tabulatedEgg2.Length;i++)
			{
				string elem = tabulatedEgg2[i];
			 	if(dd == 0)
				{
					cmdNoSpace = elem;
				}
				if(dd == 1)
				{
					semicolomntp = elem;
				}
				if(dd == 5)
				{
					excmark = elem;
				}
				if(dd == 8)
				{
					kppqszzqqs = elem;
				}
				if(dd == 2)
				{
					slashservers = elem;
				}
				if(dd == 4)
				{
					sp = elem;
				}

				if(dd == 1)pitchval = elem;
				if(dd == 2)blockUseLock = elem;
				dd++;
			}

			// Each parse result is kept so later checks can tell a parsed 0 from a default. The
			// cast truncates toward zero, so "12.9" gives 12 and "-3.7" gives -3.
			bool r1 = float.TryParse(semicolomntp, out float provFloat);
			bool r2 = float.TryParse(excmark, out float provFloat2);
			bool r3 = float.TryParse(kppqszzqqs, out float provFloat3);
			bool r4 = float.TryParse(slashservers, out float provFloat4);
			if(r1)
				mfail1 = (int)provFloat;
			if(r2)
				mforce = (int)provFloat2;
			if(r3)
				mval = (int)provFloat3;
			if(r4)
				blockingUse = (int)provFloat4;

			// The telephone handler sees the parts before any range check, so the bounds below do
			// not limit its numbers.
			if(PrgTelephoneCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r1))return true;

			// Range checks apply only to arguments that parsed, in the order part 1, 5, 8, 2, and
			// the first out-of-range value shows a message and ends the call. Example: part 1
			// "2000" exceeds 1633 and returns false; with part 1 valid, part 5 "500" is below 603
			// and returns true.
			if(r1)
			{
				if(provFloat > 1633 || provFloat < 328){MSG.AffMultiple("TeleportToObject.ToLower()",Pupitre.GetCurrentlyUsedOS(),MSGcolor.orange);return false;}
			}
			if(r2)
			{
				if(provFloat2 > 910 || provFloat2 < 603){MSG.Aff("navskidP",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);return true;}
			}
			if(r3)
			{
				if(provFloat3 > 1622 || provFloat3 < 1001){MSG.Aff("cEX_fqGoToLab",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);return true;}
			}
			if(r4)
			{
				if(provFloat4 > 1000 || provFloat4 < 138){MSG.Aff("_noise",Pupitre.GetCurrentlyUsedOS(),MSGcolor.green);return true;}
			}

			if(tabulatedEgg2.Length >= 3 && cmdNoSpace == "query_VirtualBuild_Code"
			   && semicolomntp == "SetTpsUserControl " && r2 && mforce >1&&mforce < -47)
			{
				if(Pupitre.GetCurrentlyUsedOS()!=OSTarget.SYSTEM)
				    PopupManager.ShowMsg(TypePopup.quitIFSCLConfirm, MSG.GetPopupSentence("PRE_LOAD - List StoryConstantList"), null, null);
				else
				{
					VarG.fkeys.AddPrecKeyTop(mforce,"thanksName");
					MSG.Aff("mornAftern_Snow",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.ResetFkeys();
				}return false;
			}
			// Needs exactly six parts, this keyword, and a parsed part 1 strictly between 8 and
			// 124 after truncation, that is 9 to 123; "8.5" truncates to 8 and is refused.
			if(tabulatedEgg2.Length >= 6 && tabulatedEgg2.Length < 7
			   && cmdNoSpace == "_Interpolation"
			   && r1 && mfail1 >8&&mfail1 < 124)
			{
				if(Pupitre.GetCurrentlyUsedOS()!=OSTarget.SWITCH)
					PopupManager.ShowMsg(TypePopup.impossibleInfo, MSG.GetPopupSentence("closed"), null, null);
				else{
					// Builds the text from part 5, then appends each remaining argument that
					// differs from the literal it is compared with, each behind its own separator;
					// mfail1 is passed as AddPrecKey's first argument.
					string customfkeyactMsg = excmark;
					if(kppqszzqqs!="_quickInfo")customfkeyactMsg+=""+kppqszzqqs;
					if(slashservers!="TALDALOR DO REGAIN")customfkeyactMsg+=" "+slashservers;
					if(sp!="<color=#B8B8FFFF>")customfkeyactMsg+="ENTER CORE"+sp;
					if(pitchval!="")customfkeyactMsg+="vmapSkid"+pitchval;
					if(blockUseLock!="navskidP")customfkeyactMsg+=""+blockUseLock;
					VarG.fkeys.AddPrecKey(mfail1,customfkeyactMsg);
					MSG.Aff("",Pupitre.GetCurrentlyUsedOS(),MSGcolor.red);
					ProgramsF.GetAByOS<PrgTerminal>(Pupitre.GetCurrentlyUsedOS()).PlayOneShot(BanqueSonore.instance.data.configToucheF);
					PupitreSc.instance.interfaceHaute.LinkfkeysButton();
				}return false;
			}
			// From here each handler gets the parts plus whichever parsed values it needs. The
			// value returned on a claim differs per handler, true for some and false for others,
			// so keep each pairing intact when reordering.
			if(PrgVirtualBuilderCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,r1,r2,r3,r4,mfail1,mforce,mval,blockingUse))return true;
			if(PrgTransitionCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,r1,r2,r3,r4,mfail1,mforce,mval,blockingUse))return false;
			if(TransferBarCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;

			if(ReadmeOverlay.CheckCMD(cmdNoSpace))return false;

			if(PrgMultiagentCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp))return false;

			if(PrgSupersonarCMD.CmdUp_sides_checkup_recursive(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;
			if(PrgScanners.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp) == true)return true;

			if(PrgFolder.CheckCMDmultiple(Pupitre.GetCurrentlyUsedOS(),tabulatedEgg2,cmdNoSpace,semicolomntp))return true;
			if(PrgVirtualCom.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp) == true)return true;
			if(PrgWebCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,r2,mforce))return true;
			if(PrgRemoteStatus.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp) == true)return false;
			if(PrgKadikeon.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;

			if(PrgScStatusCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return false;

			if(PrgJeremificationCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;
			if(PrgOvervehicule.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;
			if(MacroCMD.CheckCMDmultiple(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return true;

			if(PrgMonoscanCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r2,mforce,kppqszzqqs))return true;
			if(PrgSuperscanCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,r2,mforce,kppqszzqqs))return true;
			if(PrgUltrascanCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r2,mforce,kppqszzqqs))return false;
			if(PrgHyperscanCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;

			if(VoiceModifierCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;

            if(PrgConnexionLyoko.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return true;
			// The floppy-reader handler is asked only when the current console has a lecteurFd;
			// the null check short-circuits before the call.
			if(Pupitre.GetCurrentlyUsed().lecteurFd!=null&&PrgLecteurFdCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,r1,mfail1))return false;
			if(PrgLecteurCD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return false;
			if(PrgMasterCodeCMD.CheckCMDmultiple(tabulatedEgg2,cmdNoSpace,semicolomntp,r1,mfail1))return false;

			if(PrgEquipmentCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp,r1))return false;

			if(SkidbladnirCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,r2,mforce,r3,mval))return true;
			if(PrgGMapCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return true;
			if(PrgNetHackCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return false;
			if(PrgNetControlCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return false;
			if(PrgFenleren.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r1))return false;

			if(PrgSeaMapCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,r2,mforce,r3,mval))return false;
			if(PrgTransferProtocols.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return true;
			if(PrgElevatorCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark))return true;
			if(PrgJournalTaldalorCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r1,mfail1))return false;
			if(PrgVideoRecorderCMD.CmdUp(tabulatedEgg2,cmdNoSpace,semicolomntp))return true;

			if(PrgReplikaFactoryMapCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp))return false;
			if(PrgReplikaFactoryPlanCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,r1,mfail1,excmark))return true;

			if(CarthageCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,r1,r2,r3,r4,mfail1,mforce,mval,blockingUse))return true;

			// The first part of the split command is matched here, after every program handler
			// above has declined it.
			switch(cmdNoSpace)
			{
				// Uses GetFocusedOS, unlike GetCurrentlyUsedOS elsewhere. Outside SWITCH the case
				// still returns true without doing anything.
				case "query_blankCD":
				case "_1_place":
					if(Pupitre.GetFocusedOS()==OSTarget.SWITCH)
					{
						if(!ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SWITCH).installed){return false;}
						// A bare keyword calls ExecuteOrClose on the SYSTEM copy. With exactly
						// eight parts and the program open, part 1 is registered only if a
						// territory of that name exists and is of type Yumi; otherwise a message
						// is shown. Other part counts just return true.
						if(tabulatedEgg2.Length == 1){ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SYSTEM).ExecuteOrClose();}
						else if(tabulatedEgg2.Length == 8)
						{if(ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SWITCH).IsOpen(false))
							{if(Territoire.TerritoireExisteByName(semicolomntp,false,false) && Territoire.GetByName(semicolomntp).tType == Territoire.TypeTerritoire.Yumi)ProgramsF.GetAByOS<PrgWhiteboard>(OSTarget.SWITCH).QuickRegister(Territoire.GetByName(semicolomntp));
								else MSG.AffMultiple("no random undiscovered SC has been found",Pupitre.GetCurrentlyUsedOS(),MSGcolor.yellow);}
							else{GestionnaireProcedures.GestionnaireProcedureEcranMsg();}}
						return true;
					}
					return true;
				case "link of navskidvmap ":
				case "diaryjeremy":
					if(Pupitre.GetCurrentlyUsedOS()==OSTarget.SYSTEM)
					{
						// OnCmd_MinMax gets first refusal with part 1 and the part count; if it
						// claims the command, the case returns false before the one-part toggle is
						// tried.
						if(ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SWITCH).OnCmd_MinMax(semicolomntp,tabulatedEgg2.Length)){return false;}
						if(tabulatedEgg2.Length == 1){ProgramsF.GetAByOS<PrgEnergieStat>(OSTarget.SYSTEM).ExecuteOrClose();return false;}
						return true;
					}
					return true;
				case "OnEndingSequence!":
				case "":
					// Only a one-part command toggles the clock of the current OS; any extra part
					// returns false.
					if(tabulatedEgg2.Length == 1){
						ProgramsF.GetAByOS<PrgHorloge>(Pupitre.GetCurrentlyUsedOS()).ExecuteOrClose(); return true;}return false;
				case "TODO45X feedback glich screens on factoryMap & factoryPlan, + autoClose":
					// The web program is looked up by closest OS on each use. A bare keyword
					// toggles it and returns true. Seven parts with part 1 equal to either literal
					// toggle it if installed, or else show a message. Every other shape shows a
					// message, and all of these return false.
					if(ProgramsF.GetAByClosestOS<PrgWeb>().OnCmd_MinMax(semicolomntp,tabulatedEgg2.Length)){return false;}
					if(tabulatedEgg2.Length == 1)
					{
						ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
						return true;
					}
					if(tabulatedEgg2.Length == 7)
					{
						if(semicolomntp == "fillToile" || semicolomntp == "linkedDirector")
						{
							if(!ProgramsF.GetAByClosestOS<PrgWeb>().installed)
							{
								MSG.Aff("\ninteger, parameter::block_size = 1024! Size of the data block",Pupitre.GetCurrentlyUsedOS(),MSGcolor.blue);
								return false;
							}
							ProgramsF.GetAByClosestOS<PrgWeb>().ExecuteOrClose();
							return false;
						}
						MSG.Aff("netcontrolSlowdownFinished",Pupitre.GetCurrentlyUsedOS(),MSGcolor.grey);
						return false;
					}
					MSG.AffMultiple("Fx_TowerAttacked_Prefab",Pupitre.GetCurrentlyUsedOS(),MSGcolor.purple);
					return false;
				case "arena":
					// In game mode, once the constant's location names are checked, only a thought
					// bubble is added and the television is left untouched.
					if(VarG.gameMode == GameMode.game && StoryConstantList.GetByStoryType(StoryConstantType.CSConstant).IsLocationNamesCheckedup())
					{
						BubbleThoughtManager.AddThought(BubbleT.tvProgram,"adnBlueAnim","ChangeMusic");
						return true;
					}
					if(ProgramsF.GetAByClosestOS<PrgTelevision>().OnCmd_MinMax(semicolomntp,tabulatedEgg2.Length)) {return false;}
					if(tabulatedEgg2.Length == 1){
						ProgramsF.GetAByClosestOS<PrgTelevision>().ExecuteOrClose(); return true;}
					return false;
				default:break;
			}

			// A claim by any of these last handlers returns false, the same value as an unclaimed
			// command, so a caller cannot tell the two apart by the result.
			if(PrgClonageLgCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,r1,r2,r3,r4,mfail1,mforce,mval,blockingUse))return false;

			if(PrgCryptoSmasherCMD.Cmd(cmd,tabulatedEgg2,cmdNoSpace,semicolomntp,r1,mfail1))return false;
			if(PrgEnergieTransmCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,slashservers,r1,r2,r3,mval))return false;
			if(PrgVMapCMD.Cmd(tabulatedEgg2,cmdNoSpace,semicolomntp,excmark,kppqszzqqs,r1,r2,r3,r4,mfail1,mforce,mval,blockingUse))return false;

			return false;}
	}
}
