/*
 * Sets up the game world for numbered steps of this chapter's present-day section, one switch case
 * per step. Each case calls into global singletons and the character entries on VarG to move the
 * player, set costumes, spawn circuit configs, start tower attacks or load and unload scenes. Step
 * values without a case do nothing. The steps share no state of their own here; all state lives in
 * those outside managers.
 */
using System;
using System.Runtime.CompilerServices;
using IFSCL.Programs;
using IFSCL.RealWorld;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace IFSCL
{
	public partial class Ch00_Steps : ChapterManager
	{
		/// <summary>
		/// Being async void, the method returns to its caller at the first await, which only case 7
		/// reaches, so a caller goes on before the CD reader item is cleared and cannot await it.
		/// </summary>
		private static async void SetupPresent(int stepNum)
		{
            switch (stepNum)
            {
	            // Step 0: the player is teleported to the search plateau with no fade, the console
	            // is booted, and every character gets the average costume before the seven guides
	            // below are set to the future costume.
	            case 0:
		            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.SearchPlateau, FadeType.None, "");
		            PupitreSc.instance.Boot(true);
		            RealUnitUtilities.SetAverageCostume_ForEveryone(true, true, true);
		            // Taldalor is the logged-in user while the others get the future costume below.
		            PupitreSc.instance.SetLogin(CharacterBase.taldalor);
		            VarG.aelita.realGuide.SetCostume(CostumeType.Future);
		            VarG.odd.realGuide.SetCostume(CostumeType.Future);
		            VarG.ulrich.realGuide.SetCostume(CostumeType.Future);
		            VarG.yumi.realGuide.SetCostume(CostumeType.Future);
		            VarG.william.realGuide.SetCostume(CostumeType.Future);
		            VarG.jeremie.realGuide.SetCostume(CostumeType.Future);
		            VarG.taldalor.realGuide.SetCostume(CostumeType.Future);
		            // The Mounts2010 television program is flagged as future TV, and the
		            // supercomputer is put into Mount2010 mode with a partial blue look.
		            ProgramsF.GetAByOS<PrgTelevision>(OSTarget.Mounts2010).futureTV = true;
		            SupercalculateurLocManager.instance.supercManager.SetMount2010(true);
		            SupercalculateurLocManager.instance.SetScAsPartialBlue(true);
		            SupercCircuitsManager.Instance.UnlockAllPanels();
		            ProgramsF.GetAByOS<PrgUltrascan>(OSTarget.Mounts2010).Install(true);
		            // Taldalor is left out of both the availability and the guide calls, so these
		            // only affect the other six characters.
		            VarG.aelita.SetGameAvailable(true);
		            VarG.william.SetGameAvailable(true);
		            VarG.ulrich.SetGameAvailable(true);
		            VarG.yumi.SetGameAvailable(true);
		            VarG.odd.SetGameAvailable(true);
		            VarG.jeremie.SetGameAvailable(true);
		            VarG.aelita.realGuide.DisableGuide(false);
		            VarG.william.realGuide.DisableGuide(false);
		            VarG.ulrich.realGuide.DisableGuide(false);
		            VarG.yumi.realGuide.DisableGuide(false);
		            VarG.odd.realGuide.DisableGuide(false);
		            VarG.jeremie.realGuide.DisableGuide(false);
		            break;
	            // Case order is irrelevant because the switch matches by value, so step 5 sits
	            // here but runs only when stepNum is 5.
	            case 5:
		            Elevator3D.Instance.SetDirectAt(2, false);
		            VarG.scanner0.Debrancher(false, false);
		            VarG.scanner1.Debrancher(false, false);
		            VarG.taldalor.RealTeleport_LocOrBuffer(LocationProperty.SearchCryptOfLyokoDaily);
		            break;
	            case 1:
		            SupercCircuitsManager.Instance.UnlockAllPanels();
		            ProgramsF.GetA_SC<PrgTerminal>().UpdateEnergyDisplay();
		            SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_prologueStart, true, true);
		            // If the diary lookup returns null, a critical message is shown and the method
		            // returns, so the video is neither queued nor played.
		            var diary = VideoDiaryFile.GetDiary("DF_day4500");
		            if (diary == null)
		            {
			            MSG.AffCriticalInfo("DF_day4500 couldn't be found");
			            return;
		            }
		            // The diary is queued before the delayed play call, so that call has a video
		            // to start.
		            ProgramsF.GetA_SC<PrgVideoRecorder>().QueueVideo(diary);
		            ProgramsF.GetA_SC<PrgVideoRecorder>().CallPlayPauseDelayed();
                    break;
	            case 3:
		            SupercCircuitsManager.SpawnCircuitConfig_static(SupercCircuitsManager.Instance.config_sc_antiXanaMk13, true, true);
		            // Desert towers at indices 3, 4, 2 and 9 are activated with the prologue
		            // attack type, so the tower list needs at least ten entries or the indexing
		            // throws.
		            Camps.xana.ActiverTourFinal(VarG.desert.towerList[3], false, TowerAttackType.PrologueAtk, null);
		            Camps.xana.ActiverTourFinal(VarG.desert.towerList[4], false, TowerAttackType.PrologueAtk, null);
		            Camps.xana.ActiverTourFinal(VarG.desert.towerList[2], false, TowerAttackType.PrologueAtk, null);
		            Camps.xana.ActiverTourFinal(VarG.desert.towerList[9], false, TowerAttackType.PrologueAtk, null);
                    break;
	            case 6:
		            SupercalculateurLocManager.instance.SetupDamagedLook(true);
		            break;
	            case 7:
		            // WarpZone is loaded additively only when it is not already in the loaded
		            // list, which keeps a second copy out; Lyoko is unloaded afterwards in either
		            // case.
		            LocManager loaded = LocManager.GetInLoadedList(LocationProperty.WarpZone, true);
		            if (loaded == null)
		            {
			            SceneLoadManager.LoadAddressableScene(LocConfig.Get(LocationProperty.WarpZone, false).sceneLink.ToString(), LoadSceneMode.Additive, null); 
		            }
		            SceneLoadManager.UnloadSceneLink(AdditiveWorld.Lyoko);
		            StoryConstantList.GetREF(StoryConstantType.rttpForbidWhiteScreen).Set(true, true);
		            // The CD reader item is set to null.
		            await PupitreSc.instance.lecteurCd.SetItem(null, true);
		            break;
            }
		}
	}
}
