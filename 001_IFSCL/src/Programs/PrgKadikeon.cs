/*
 * Runs a program window whose FKadikeonPrefab component is taken after base initialisation. Its
 * animator plays at half speed once opening finishes and stops when closing starts. A static check
 * handles the "surv" and "surveillance" commands for the current OS's installed instance. Buttons
 * play a sound, then show a popup or launch PrgGMap.
 */
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;
using IFSCL.RealWorld;
using IFSCL.UI;
using CodeStage.AntiCheat.Detectors;
using LyokoAPI;

namespace IFSCL.Programs
{
	[Skip]
	public class PrgKadikeon : ProgramsF
	{
		public FKadikeonPrefab graph;
		public bool modele3Dplay = true;
		/// <summary>
		/// Obligatoire - Constructeur du programme
		/// </summary>
		public PrgKadikeon(params object[] args) : base(args)
		{

		}

		public override void Initialisation(FContentPrefab fenetreGameObject)
		{
			base.Initialisation(fenetreGameObject);

			// graph stays null until this runs, and both open and close handlers dereference it.
			graph = fenetreGameObject.GetComponent<FKadikeonPrefab>();
		}

		public override void OnCloseStarted(bool direct = false)
		{
			graph.anim.speed = 0;
		}

		public override void OnOpenFinished()
		{
			graph.anim.speed = 0.5f;
			base.OnOpenFinished();
		}

		public override bool CanCloseOnFenleren()
		{
			// Returning false keeps this window open when CanCloseOnFenleren is checked.
			return false;
		}

		public static bool CheckCMDmultiple(string[] cmdValues, string cutDebut, string cutValeur0)
		{
			// The bare command word, such as "surv", toggles the window through ExecuteOrClose.
			// Longer commands return whatever OnCmd_MinMax reports for cutValeur0.
			if (cutDebut == "surv" || cutDebut == "surveillance") { PrgKadikeon pk = GetAByOS<PrgKadikeon>(Pupitre.GetCurrentlyUsedOS()); if (!pk.installed) { return false; } if (cmdValues.Length == 1) { pk.ExecuteOrClose(); return true; } if (pk.OnCmd_MinMax(cutValeur0, cmdValues.Length)) { return true; } return false; }
			return false;
		}

		public void BTN(uint num)
		{
			PlayOneShot(BanqueSonore.instance.data.sonKadikeonButton);
			switch (num)
			{
				// Numbers above 4 return here after the button sound has already played.
				default: return;
				case 0: PopupManager.DisplayFutureOnlyPopup(null,null); break;
				case 1: PopupManager.DisplayFutureOnlyPopup(null,null); break;
				case 2: PopupManager.DisplayFutureOnlyPopup(null,null); break;
				case 3: PopupManager.DisplayFutureOnlyPopup(null,null); break;
				case 4: GetA_SC<PrgGMap>().Execution(true, false); break;
			}
		}
	}
}
