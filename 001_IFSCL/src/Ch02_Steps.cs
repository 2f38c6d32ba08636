/*
 * Sets the world state for the second chapter. CallInit prepares the start: the drawer delivers a
 * floppy disk, PC_J loses its web program, PupitrePc shuts down, Aelita is virtualized and guided
 * to forest tower 2, and the known-from-SC flags are set. CallStep handles only steps 5, 7, 8, 9
 * and 10; any other number does nothing. Step 8 enables XANA and activates a final tower on a
 * random surface territory. Step 9 disables XANA, stops the mission and gathers three warriors in
 * the lab. Step 10 resets the holomap, the login and every scanographe.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.Save;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;

namespace IFSCL
{
	public abstract class Ch02_Steps : ChapterManager
	{
		public static void CallInit()
		{
			VarG.otherData.drawerDeliversFloppyDisk = true;
			ProgramsF.GetAByOS<PrgWeb>(OSTarget.PC_J).Uninstall(true);
			PupitrePc.instance.Shutdown(true, false);
			VarG.aelita.virtualProtocols.RandomDirectVirt(true, false);
			VarG.aelita.GetGuide(true).DirectTeleport(VarG.foret, VarG.foret.towerList[2], default(Vector3), true);
			// This only logs an error when Aelita is not virtualized; CallInit goes on and sets
			// the flags anyway.
			if (!VarG.aelita.IsVirt())
			{
				Debug.LogError("restart error ? aelita should be virted");
			}
			VarG.aelita.isKnownFromSC = true;
			VarG.ulrich.isKnownFromSC = true;
			VarG.yumi.isKnownFromSC = true;
			VarG.odd.isKnownFromSC = true;
			// William is the only one of the five set to false.
			VarG.william.isKnownFromSC = false;
		}

		public static void CallStep(int stepNum, bool asDebug)
		{
			switch (stepNum)
			{
			case 5:
				VarG.yumi.SetLocationProperty(LocationProperty.river, false);
				VarG.odd.SetLocationProperty(LocationProperty.river, false);
				VarG.ulrich.SetLocationProperty(LocationProperty.river, false);
				VarG.odd.SetGameAvailable(true);
				VarG.odd.isKnownFromSC = true;
				// Revirt timers are reset only for Aelita and Odd, the two made available here.
				VarG.aelita.ResetRevirtTime();
				VarG.odd.ResetRevirtTime();
				return;
			case 7:
				// Scanners 0 to 2 each get Brancher with all flags false; the player is then moved
				// to the entrance of scanner 2.
				Scanner.GetScanner(0).Brancher(false, false, false);
				Scanner.GetScanner(1).Brancher(false, false, false);
				Scanner.GetScanner(2).Brancher(false, false, false);
				TeleportManager.TeleportToObject(Scanner.GetScanner(2).scanographe.entree.gameObject, FadeType.None, false, CableType.none);
				return;
			case 8:
				Elevator3D.Instance.SetDirectAt(2, true);
				Manhole.GetParkManhole().SetClose(true);
				TimeManager.SetNotYear(10, 12, TimeUnitType.earlyEvening);
				ProgramsF.GetAByOS<PrgVirtualCom>(OSTarget.SC).CloseWin(true);
				if (asDebug)
				{
					RealPlayerParametersV2.instance.gameObject.SetActive(true);
					TeleportManager.TeleportToObject(Scanner.GetScanner(2).scanographe.entree.gameObject, FadeType.None, false, CableType.none);
				}
				Camps.xana.EnableXana();
				SaveGameManager.SaveSettingsAndProfile(true, false);
				VarG.odd.LureXanaOut();
				// One random territory is drawn and used for both Aelita's tower 4 and XANA's
				// final tower 8, so towerList needs at least nine entries.
				Territoire randomTerritoire = Territoire.GetRandomTerritoire(true, TerritoireType.surface);
				Tour.FowALL_StoryReset();
				VarG.aelita.GetGuide(true).DirectTeleport(randomTerritoire, randomTerritoire.towerList[4], default(Vector3), true);
				Pupitre.GetByOS(OSTarget.PC_J).Boot(true);
				Camps.xana.ActiverTourFinal(randomTerritoire.towerList[8], false, TowerAttackType.ElectricSphere, null);
				return;
			case 9:
				Camps.xana.DisableXana(false, true);
				MissionManager.StopIt(false);
				BanqueSonore.FadeOutMusic(MusicType.safe, 1f);
				// Every warrior in listeLG is unkneeled and woken before three of them are moved
				// to the lab.
				foreach (LyokoGuerrier lyokoGuerrier in LyokoGuerrier.listeLG)
				{
					lyokoGuerrier.kneelProfile.UnKneel();
					lyokoGuerrier.WakeUp();
				}
				VarG.odd.RealTeleport_LocOrBuffer(LocationProperty.lab);
				VarG.yumi.RealTeleport_LocOrBuffer(LocationProperty.lab);
				VarG.ulrich.RealTeleport_LocOrBuffer(LocationProperty.lab);
				VarG.odd.realGuide.DisableGuide(false);
				VarG.yumi.realGuide.DisableGuide(false);
				VarG.ulrich.realGuide.DisableGuide(false);
				return;
			case 10:
				LabLocManager.instance.holoManager.DesactiverHolomap(true);
				LabLocManager.instance.holoManager.DesactiverLighter(true);
				PupitreSc.instance.SetLogin(CharacterBase.jeremie);
				// Each scanographe is closed, and the scanner behind its command box gets Brancher
				// with all flags false.
				foreach (Scanographe3D scanographe3D in ScannerLocManager.Instance.scanographes)
				{
					scanographe3D.Close(true);
					scanographe3D.commandBox.scanner.Brancher(false, false, false);
				}
				ProgramsF.GetAByOS<PrgTerminal>(OSTarget.PC_J).graph.ClearAllHistory();
				return;
			default:
				return;
			}
		}
	}
}
