/*
 * Loads the game's data and configuration at Unity startup in two stages. After assemblies load,
 * an editor-only reset clears static state first, and then configuration lists are preloaded
 * synchronously. After the first scene loads, an async pass starts fourteen loader tasks and polls
 * a shared counter that their callbacks increment. Once every callback has fired, it runs further
 * synchronous preloads and raises the public completion flag. A failure in this pass is logged,
 * and the launcher is asked to show an error.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using IFSCL.UI;
using System.Threading.Tasks;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Programs;
namespace IFSCL
{
    public class GamePreInit
    {


        /// <summary>
        /// Set to true only at the end of a LoadAll run that throws nothing; it stays false if
        /// loading fails, so it marks completion of the second stage alone.
        /// </summary>
        public static bool fullyLoaded;

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
        private static void AfterAssembliesLoaded()
        {
            // The reset runs before any PRE_LOAD so that the lists being filled start from cleared
            // static state rather than from leftovers of a previous editor play session.
            BeforeSceneLoad2();
            if (Application.isEditor)
                DirectEditorLoading.Log("BeforeSceneLoad STARTED");
            CursorData.PRE_LOAD();
            UI.CursorData.PRE_LOAD(); // the menus' CursorManager (IFSCL.UI) reads this version, from the same asset
            LayerMaskParameterList.PRE_LOAD();
            GameOptionList.PRE_LOAD();
            GameOptionMenuList.PRE_LOAD();
            ProgramConfigList.PRE_LOAD();
            ReadmeConfigList.PRE_LOAD();
            ChapterConfig.PRE_LOAD();
            VarG.PRE_LOAD();
            ColorParameterList.PRE_LOAD();
            LocConfig.PRE_LOAD();
            if (Application.isEditor)
                DirectEditorLoading.Log("BeforeSceneLoad ENDED");
        }
        private static void BeforeSceneLoad2()
        {
            // In a built player the reset is skipped entirely; static state only needs clearing
            // when the editor re-enters play mode.
            if (!Application.isEditor) return;
            Debug.Log("beforeSceneLoad - ClearLikeDomainReload");
            VirtualWorld.CombatScene.ClearLikeDomainReload();
            LocManager.ClearLikeDomainReload();
            Programs.PrgCombat.ClearLikeDomainReload();
            GlobalMapLocationTarget.ClearLikeDomainReload();
            VirtualWorld.Territoire.ClearLikeDomainReload();
            IE_Override.ClearLikeDomainReload();
            Programs.PrgVirtualShell.ClearLikeDomainReload();
            OverScene.ClearLikeDomainReload();
            RAZ.ClearLikeDomainReload();
            Programs.PrgOvervehicule.ClearLikeDomainReload();
            VirtualWorld.Supercalculateur.ClearLikeDomainReload();
            VirtualWorld.Territoire.listeAllTerritoires.Clear();
            VirtualWorld.VirtualBuild.listeVirtualBuilds.Clear();
            VirtualWorld.Vehicle.ClearLikeDomainReload();
            VirtualWorld.OverVehicle.ClearLikeDomainReloadOV();
            RealObjectif.RazALL_objectives();
            Skid.Skidbladnir.instance = null;
            FenetreFocusManager.SetCurrent(null);
            Pupitre.ClearLikeDomainReload();
            VarG.carthage = null;
            VarG.skidbladnir = null;
            Generic_PrgLecteur.RazAll_FromRestart();
        }




        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        private static void AfterSceneLoad()
        {
            DirectEditorLoading.Log("AfterSceneLoad STARTED");
            // LoadAll is async void and is not awaited, so this method returns immediately while
            // loading continues on later frames.
            LoadAll();
        }
        private static async void LoadAll()
        {
            var launch = DateTime.Now;
            // Shared by all the loader callbacks below; the wait loop compares it against the
            // number of tasks added, which is fourteen.
            var prestartTasksDone = 0;
            List<Task> preloadingTasks = new List<Task>();
            try
            {
                preloadingTasks.Add(InventoryItem.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(StringValue.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(CineExchange.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(GameSceneData.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(VideoDiaryFile.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(ResearchSubject.LoadResearchSubjects(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(ScCircuitConfig.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(FlagSprite.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(HolovisFile.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(SocialFile.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(ShopFile.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(TextDiaryFile.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(StoryDateREF.Task_LOAD(() => { prestartTasksDone += 1; }));
                preloadingTasks.Add(CodeGlyphREF.Task_LOAD(() => { prestartTasksDone += 1; }));
                
                // Completion is judged by callback count, not by awaiting the tasks, so each
                // loader must invoke its callback exactly once. Fewer calls keep this loop polling
                // indefinitely, and extra calls can skip past the exact match.
                while (prestartTasksDone != preloadingTasks.Count)
                {
                    // Yields between checks so the loop does not block the thread while the
                    // loaders make progress.
                    await Task.Delay(1);
                }
                //DIARY
                DiaryFolder.PRE_LOAD();

                //OTHERS
                BattleActionList.PRE_LOAD();
                RvColorList.PRE_LOAD();
                AtmospherePresetList.PRE_LOAD();
                MusicPresetList.PRE_LOAD();
                GameBalanceList.PRE_LOAD();
                GameplayAlertList.PRE_LOAD();
                SocialActionList.PRE_LOAD();
                GameObjectiveList.PRE_LOAD();
                CodeGlyphList.PRE_LOAD();
                SoftwareCode.PRE_LOAD();
                LocationPropertyInfo.PRE_LOAD();
                RkInteractionList.PRE_LOAD();
                StoryConstantList.PRE_LOAD();
                var time = DateTime.Now - launch;
                // The elapsed time is truncated to two decimals, so 3.456 s gives Floor(345.6) =
                // 345, and 345 / 100 is logged as 3.45s.
                DirectEditorLoading.Log("AfterSceneLoad ENDED in " + Mathf.Floor((float)time.TotalSeconds * 100f) / 100f + "s");
                fullyLoaded = true;
            }
            catch
            {
                // Catches exceptions thrown while starting the loaders or during the later
                // PRE_LOAD calls; fullyLoaded is left false, and the launcher error is shown only
                // if a launcher instance exists.
                Debug.LogError("DataPreload failed - installation likely corrupted - please reinstall the game");
                if (LauncherScene.instance)
                    LauncherScene.instance.ShowPreloadError();

            }
        }

    }
}
