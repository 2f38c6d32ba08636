using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.Save;
using IFSCL.Programs;

namespace IFSCL
{
	public partial class GameSceneTime : MonoBehaviour
	{
		public float timeScaleBeforeReadmePause = 1.0f;

        /// <summary>
        /// Sets the speed to zero and silences sounds, displays and the control panel together.
        /// </summary>
        public void TryFreezeGame() {
			GameSpeedControl.AdjustSpeedFromCode(0.0f);

			ProgramsF.FreezeSounds(true);

			if (ProgramsF.allPrgLoaded)
			{
				// Program displays are only touched once every program is loaded, since they may
				// not exist before that.
				ProgramsF.GetAByOS<Programs.PrgCarthageCoreStatus>(OSTarget.SC).graph.OnPauseEnabled();
				ProgramsF.GetAByOS<Programs.PrgCarthageCountdown>(OSTarget.SC).graph.OnPauseEnabled();
				ProgramsF.GetAByOS<Programs.PrgMasterCode>(OSTarget.SC).graph.OnPauseEnabled();
				PupitreSideScreens.instance.OnPauseEnabled();
				ProgramsF.GetAByOS<Programs.PrgTaldalorEncrypt>(OSTarget.SC).OnPauseEnabled();
			}			
			SfxAtmosphere.OnPauseEnabled();
			BanqueSonore.MuteSfxRealworldViaPause(true);
			BanqueSonore.PauseSfx(true);
			BanqueSonore.MuteCutscene(true);
		}

		public bool TryUnfreezeGame()
		{
			// Check if there's a popup, in this case Continue to be in pause
			if (PopupManager.IsTherePopupActivated(false)) return false;

            // The pause menu also keeps the game frozen, so closing an overlay must not resume
            // under it.
            if (VarG.modePause)
			{
				return false;
			}

			// Check if there's a readme, in this case Continue to be in pause
			if (SavedSettingsOptions.displayReadmeShallPauseGame.ToBool() && ReadmeOverlay.IsDisplayed()) return false;

			ProgramsF.FreezeSounds(false);

			if (ProgramsF.allPrgLoaded)
			{
				// Unfreezing also notifies the terminal program, which freezing does not.
				ProgramsF.GetAByOS<Programs.PrgCarthageCoreStatus>(OSTarget.SC).graph.OnPauseDisabled();
				ProgramsF.GetAByOS<Programs.PrgCarthageCountdown>(OSTarget.SC).graph.OnPauseDisabled();
				ProgramsF.GetAByOS<Programs.PrgMasterCode>(OSTarget.SC).graph.OnPauseDisabled();
				PupitreSideScreens.instance.OnPauseDisabled();
				ProgramsF.GetAByOS<Programs.PrgTerminal>(OSTarget.CA).OnPauseDisabled();
				ProgramsF.GetAByOS<Programs.PrgTaldalorEncrypt>(OSTarget.SC).OnPauseDisabled();
			}

			SfxAtmosphere.OnPauseDisabled();
			BanqueSonore.MuteSfxRealworldViaPause(false);
			BanqueSonore.PauseSfx(false);
			BanqueSonore.MuteCutscene(false);

            return true;
        }

		public void OnReadmeDisplayed()
		{
			if (!SavedSettingsOptions.displayReadmeShallPauseGame.ToBool()) return;

			// Only record a nonzero speed, so a readme opened while already paused does not
			// overwrite the saved speed with zero.
			if (Time.timeScale != 0)
			{
				timeScaleBeforeReadmePause = Time.timeScale;
			}

			// Block clicks behind the readme while the game is frozen.
			ReadmeOverlay.Instance.readmeRaycastBlocker.SetActive(true);
			TryFreezeGame();
		}

		/// <summary>
		/// Twin of OnReadmeDisplayed, called by ReadmeOverlay when it is hidden: lifts the click
		/// blocker and unfreezes the game, bringing back the speed recorded before the readme pause.
		/// </summary>
		public void OnReadmeHidden()
		{
			ReadmeOverlay.Instance.readmeRaycastBlocker.SetActive(false);
			if (TryUnfreezeGame() && timeScaleBeforeReadmePause != 0)
			{
				GameSpeedControl.AdjustSpeedFromCode(timeScaleBeforeReadmePause);
			}
		}
	}
}
