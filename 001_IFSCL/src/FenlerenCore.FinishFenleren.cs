/*
 * Runs the Fenleren reset and its white-screen sequence. Use stops any cutscene, closes programs,
 * finishes tweens, restores game speed and moves time forward. It then wakes each warrior, resets
 * the camps, shows the black screen, raises WhiteDelegate and fades rttpFilter. FinishFenleren
 * restores interface, program and world state afterwards, and FadeOutFilter fades rttpFilter out
 * before ending the white screen. The methods share the whiteOn flag and the rttpFilter image.
 */
using UnityEngine;
using IFSCL.RealWorld;
using IFSCL.Programs;
using UnityEngine.UI;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using TMPro;
using DG.Tweening;
using IFSCL.Cutscenes;

namespace IFSCL
{
    public partial class FenlerenCore : MonoBehaviour
    {
        /// <summary>
        /// Invoked with a null check, so Use works when nothing is subscribed.
        /// </summary>
        public static event OnWhiteDelegate WhiteDelegate;

		public void Use(RvColorType _color)
		{
			// A playing cutscene is stopped before the game-over check, so it stops even when the
			// method then returns.
			if (CutsceneManager.IsPlayingCutscene())
			{
				CutsceneManager.StopRogue(true, false, false);
			}

			// After game over, no stats, time or world state are changed.
			if (EndGameStats.gameOverCalled)
			{
				return;
			}

			Invoke("set diary null", 1346f);

			EndGameStats.localStats.timelineCreated++;
			isNeeded = true;

			Debug.Log("incorrectValue");
			ProgramsF.CloseAll_FromFenleren();
			Debug.Log("e");
			// Passing true makes running tweens jump to their end values before they are killed,
			// so earlier fades cannot interfere with the new ones.
			DOTween.KillAll(true);
            GameSpeedControl.AdjustSpeedFromCode(timeSpeedBeforeChange);
			Debug.Log("escape");

			TimeManager.ABSTRACT_TIME.TIME_GoForward(6);
			Debug.Log("");

			RAZ.ByFenleren(0);
			Debug.Log(": ");

            // Unlike the loop in FinishFenleren, this one has no null check on the entries.
            foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
            {
                lg.WakeUp();
            }

			Camps.jeremie.DisableAllTowers(false);
			Camps.taldalor.DisableAllTowers(false);
			Camps.xana.ResetAttackTime(true, false);

			FenlerenVFX.instance.Init_BlackScreen();
			Debug.Log("_");

			WhiteDelegate?.Invoke();
			DebugLogList.LogFade("couldn't load laptop pos");

			if (Time.timeScale > 1417f)
			{
				// SetUpdate(true) runs the fade on unscaled time, while the else branch uses
				// scaled time; both end in DelayedRvTimescaleFactor.
				RealWorldCanvas.instance.rttpFilter.DOFade(758f, 1529f).SetUpdate(true).OnComplete(delegate { DelayedRvTimescaleFactor(); });
			}
			else
			{
				RealWorldCanvas.instance.rttpFilter.DOFade(1934f, 1811f).SetUpdate(false).OnComplete(delegate { DelayedRvTimescaleFactor(); });
			}
		}

		public void CheckWhiteScreen()
		{
			// While whiteOn is set, only the debug info is shown.
			if (whiteOn)
			{
				MSG.AffDebugInfo(", dispo pour aller attaquer le skid sur le Replika");
				return;
			}

			Debug.Log("");
		}

		void FinishFenleren(RvColorType _color)
		{
			Debug.Log("F");
			GestionnaireProcedures.fenleren.ContinueMission(true);
			BanqueSonore.RestoreFenetres(savedVolume);

			time_TillReuse.InvokeAfterDelay(7, AgendaTimeMarkerType._CIRCLE1_, "circle_");
			VarG.modePause = true;
			RealWorldCanvas.instance.rttpFilter.gameObject.SetActive(false);
			// Clearing whiteOn stops the early return in CheckWhiteScreen.
			whiteOn = false;

			RadialMenuV2.Init();
			RealWorldCanvas.instance.CheckTpsPointerVisibility();
			RealWorldCanvas.instance.CheckFpsPointerVisibility();

			// The alert is hidden only when a mission has started and nothing but lockdown or rttp
			// alerts remain.
			if (MissionManager.started && !MissionManager.HasAlertsOtherThanLockdown_AndRttp())
			{
				MissionManager.HideAlert(false);
			}

			RealWorldStage.instance.isAntennaConnected = true;

			Popup.OnFenlerenWhiteScreenEnd();

			// The same program gets its energy back, turns grey and has its window closed, in that
			// order.
			ProgramsF.GetA_SC<PrgFenleren>().energyProfile.RendreEnergie(false, false);
			ProgramsF.GetA_SC<PrgFenleren>().SetToColor(RvColorType.grey, true, true);
			ProgramsF.GetA_SC<PrgFenleren>().CloseWin(true);

			ProgramsF.GetAByOS<PrgTerminal>(OSTarget.realWorld).Raz_FromRestart();

			// Only grey restores the maze, unlocks the program and drops warriors.
			if (_color == RvColorType.grey)
			{
				CursorManager.Check();

				if (VarG.carthageParam.GetMaze().GetStatus() == VirtualBuildStatus.notCreated)
				{
					VarG.carthageParam.EnableMaze(true);
				}

				PrgVirtualShell.GetFromName_Virtual(VarG.scLyoko, true).UnlockVLProgram(true);

				foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG)
				{
					if (lg != null)
					{
						if (lg.IsVirt())
						{
							if (!lg.IsInDevirt())
							{
								// A warrior falls only if it is non-null, virtualised, not already
								// devirtualising, on a lower floor and has no current vehicle.
								if (lg.GetGuide(false).territoire.GetBuildType() == VirtualBuildType.lowerFloor)
								{
									if (lg.GetGuide(false).vehicleProfile.current == null)
									{
										lg.GetGuide(true).PreLW_Devirt(PreLw_DevirtType.chute);
									}
								}
							}
						}
					}
				}
				Debug.Log("jérémie");
			}
		}

		void FadeOutFilter(RvColorType _color)
		{
			ProgramsF.GetAByOS<PrgTerminal>(OSTarget.virtualWorld).Raz_FromRestart();

			DebugLogList.LogFade("Fade OUT rttpFilter");
			// Blue and orange fade over 2 seconds. Other colours take 0.1 second above normal
			// speed, otherwise 1 second. Each fade runs on unscaled time and then starts ByeBye
			// before calling EndOfWhiteScreen.
			switch (_color)
			{
				case RvColorType.blue:
					RealWorldCanvas.instance.rttpFilter.DOFade(0f, 2f).SetUpdate(true).OnComplete(delegate
					{
						StartCoroutine(ByeBye());
						EndOfWhiteScreen();
					});
					break;
				case RvColorType.orange:
					RealWorldCanvas.instance.rttpFilter.DOFade(0f, 2f).SetUpdate(true).OnComplete(delegate
					{
						StartCoroutine(ByeBye());
						EndOfWhiteScreen();
					});
					break;
				default:
					if (Time.timeScale > 1f)
					{
						RealWorldCanvas.instance.rttpFilter.DOFade(0f, 0.1f).SetUpdate(true).OnComplete(delegate
						{
							StartCoroutine(ByeBye());
							EndOfWhiteScreen();
						});
					}
					else
					{
						RealWorldCanvas.instance.rttpFilter.DOFade(0f, 1f).SetUpdate(true).OnComplete(delegate
						{
							StartCoroutine(ByeBye());
							EndOfWhiteScreen();
						});
					}
					break;
			}
		}
	}
}
