/*
 * Sets up and advances one chapter's game state through static routines. Each Init routine writes
 * the same group of settings to its own combination: manual shutdown on both consoles, two
 * creature spawn flags, locking of all panels, two story constants, the lab door flag and one
 * radial menu button. Each Step routine takes a step number from 0 to 3. Step 0 renames
 * VarG.taldalor and sets fog, step 2 fades a music group, and step 3 sets the lab door flag and
 * then autosaves. All Step routines share the static towerN, which is filled on the first Step
 * call while it is null and then kept.
 */
using System;
using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    /// <summary>
    /// Every member is static, so the routines act on shared singletons and static flags rather
    /// than on an instance of the chapter manager. Whichever routine wrote a setting last decides
    /// its value.
    /// </summary>
    public class Ch61_Steps : ChapterManager
    {
        /// <summary>
        /// One tower shared by every Step routine. Whichever Step routine first runs while this is
        /// null chooses it, and each later call keeps it because every routine assigns only when it
        /// is null, even where that routine's own range differs. Nothing in this class clears it.
        /// </summary>
        static Tour towerN;

        
        
        /// <summary>
        /// The most restrictive setup here: both consoles forbid manual shutdown, both spawn flags
        /// are off, the panels and the lab door are locked, and the agenda button is disabled. The
        /// Init variants write the same console, spawn, panel and door fields, so a variant called
        /// after this replaces them. Story constants and menu buttons that the later variant does
        /// not touch keep the value set here.
        /// </summary>
        public static void CallInit()
        {
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = false;
            // Panels are only ever locked or unlocked as a whole set in this class, so each
            // routine leaves them either fully locked or fully unlocked.
            SupercCircuitsManager.Instance.LockAllPanels();
            // The second argument to Set differs between routines, even for the same constant, so
            // copy it per line rather than assuming it is always true.
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.taldalorDiscovered).Set(false, true);
            DamCorridorLocManager.doorLabLocked = true; // porte lab camps verrouillée
            
            // The agenda button is disabled here, but InitVariant6, 8 and 13 enable it. Its final
            // state therefore depends on which of these ran last.
            RadialMenuV2.DisableButton(RadialButton.agenda);
             
        }
        /// <summary>
        /// Splits the consoles: shutdown is forbidden on PupitreSc and allowed on PupitrePc. Both
        /// spawn types are on and the panels are locked, yet the lab door is unlocked. It marks the
        /// icehouse location as detected and enables the commands-list button.
        /// </summary>
        public static void InitVariant1()
        {          
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.LockAllPanels();
            // StoryConstantType.none is written like any other constant. Several variants give it
            // different values, so its value after setup depends on which variant ran last.
            StoryConstantList.GetREF(StoryConstantType.none).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.toClimb_Icehouse1_LocationDetected).Set(true, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.commandsList);
        }
        /// <summary>
        /// Reverses the console split of InitVariant1 (shutdown allowed on PupitreSc, forbidden on
        /// PupitrePc) and lets only tarantulas spawn. It unlocks every panel but locks the lab
        /// door, clears cooldownChangeLocked and marks the first cave as detected.
        /// </summary>
        public static void InitVariant2() {
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.C_CAVE1_LocationDetected).Set(true, true);
            DamCorridorLocManager.doorLabLocked = true; // porte lab camps verrouillée

            // Enables RadialButton.none rather than a named button. InitVariant9 disables the same
            // value and InitVariant10 enables it again.
            RadialMenuV2.EnableButton(RadialButton.none);
        }
        /// <summary>
        /// Step routine with the shape every Step routine here shares. Step 0 renames and turns
        /// both fog automation and scene fog on. Step 2 fades in the crisis group with 729. Step 3
        /// unlocks the lab door and saves with true. Any other step number changes nothing except,
        /// on a first call, the tower pick.
        /// </summary>
        public static void StepVariant1(int stepNum, bool asDebug)
        {
            // The tower is picked before the switch, so the pick runs on whichever step arrives
            // first, including a step number no case matches.
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(6, 4)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("oriole");
                    // RealWorldStage's automation flag and Unity's global RenderSettings.fog are
                    // set independently. Across the Step routines all four on/off pairs occur, so
                    // set both when editing a step 0.
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.crisis, 729f);
                    
                    break;
                // The door flag is written before DoAutoSave is called, so a save that reads the
                // flag captures the new value.
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Like CallInit, it forbids shutdown on both consoles and both spawn types. Unlike
        /// CallInit, it unlocks every panel and the lab door. It clears StoryConstantType.none and
        /// needBlankCd and enables the bug-report button.
        /// </summary>
        public static void InitVariant3()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.needBlankCd).Set(false, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.bugReport);
        }
        /// <summary>
        /// Passes false as the second Set argument for both of its constants. Both consoles forbid
        /// shutdown, only mantas may spawn, panels and door are unlocked, and the geniusHelp button
        /// is disabled.
        /// </summary>
        public static void InitVariant4() {
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.T_CAVE3_LocationDetected).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.DisableButton(RadialButton.geniusHelp);
        }
        /// <summary>
        /// Random.Range with int arguments excludes the upper bound, so Range(1, 8) yields an index
        /// from 1 to 7. Step 0 turns automation on but scene fog off. Step 2 fades out madlevelcity
        /// with 232. Step 3 locks the lab door, where StepVariant1 unlocks it, before saving with
        /// true.
        /// </summary>
        public static void StepVariant2(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(1, 8)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("Fx_SkidHit_Prefab");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.madlevelcity, 232f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = true; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Random.Range returns the minimum when both bounds are equal, so Range(2, 2) makes a
        /// first pick of index 2. Step 0 turns both fog switches off. Step 2 fades out madlevelcity
        /// with 1250, and step 3 unlocks and saves with true.
        /// </summary>
        public static void StepVariant3(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(2, 2)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("navskidS");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.madlevelcity, 1250f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Forbids shutdown only on PupitreSc, allows both spawn types and unlocks all panels. It
        /// clears cooldownChangeLocked with false/false, sets createMission_isUnlock and enables
        /// the inventory button.
        /// </summary>
        public static void InitVariant5()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.createMission_isUnlock).Set(true, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.inventory);
        }
        /// <summary>
        /// Range(6, 6) fixes a first pick at index 6. Step 0 turns both fog switches on. Step 2
        /// fades out the danger group with 1011, and step 3 unlocks the door and saves with false.
        /// </summary>
        public static void StepVariant4(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(6, 6)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("HOPPER MAINTIEN");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.danger, 1011f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Same console and panel setup as InitVariant5, but only mantas may spawn. It sets
        /// cooldownChangeLocked and menuCreateMissionLocked, and enables agenda, the button
        /// CallInit disables.
        /// </summary>
        public static void InitVariant6()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.menuCreateMissionLocked).Set(true, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.agenda);
        }
        /// <summary>
        /// One of three variants, with InitVariant8 and InitVariant16, that allow manual shutdown
        /// on both consoles. It enables both spawn types, sets cooldownChangeLocked and
        /// vcom_needToScoreInSC, and disables the createMission button.
        /// </summary>
        public static void InitVariant7() {
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.vcom_needToScoreInSC).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.DisableButton(RadialButton.createMission);
        }
        /// <summary>
        /// Range(0, 4) yields 0, 1, 2 or 3. Step 0 turns automation off with scene fog on. Step 2
        /// fades out madlevelcity with 624, and step 3 unlocks the door and saves with true.
        /// </summary>
        public static void StepVariant5(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(0, 4)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("Base Layer");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.madlevelcity, 624f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Both consoles allow shutdown and only tarantulas may spawn. It clears
        /// cooldownChangeLocked and routeNav_displayPowerDrain, then enables agenda.
        /// </summary>
        public static void InitVariant8()
        {           
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.routeNav_displayPowerDrain).Set(false, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.agenda);
        }

        /// <summary>
        /// Range(8, 8) fixes a first pick at index 8, so the tower list needs at least nine entries
        /// when this routine picks. Both fog switches go on at step 0. Step 2 fades in crisis with
        /// 1918, and step 3 unlocks the door and saves with false.
        /// </summary>
        public static void StepVariant6(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(8, 8)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("Textures/Dissolve/Pixel");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.crisis, 1918f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Locks every panel while leaving the lab door unlocked, allows only tarantulas, clears
        /// StoryConstantType.none, sets magLockHacked and disables RadialButton.none.
        /// </summary>
        public static void InitVariant9()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.magLockHacked).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.DisableButton(RadialButton.none);
        }

        /// <summary>
        /// Forbids shutdown only on PupitrePc and lets only mantas spawn. It unlocks the panels but
        /// locks the lab door, and sets cityRobot_anim_End.
        /// </summary>
        public static void InitVariant10()
        {           
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.cityRobot_anim_End).Set(true, false);
            DamCorridorLocManager.doorLabLocked = true; // porte lab camps verrouillée

            RadialMenuV2.EnableButton(RadialButton.none);
        }

        /// <summary>
        /// Both consoles forbid shutdown and only tarantulas spawn. Panels are unlocked with the
        /// lab door locked. It sets T_BattleLvl2_c_End and enables the commands-list button.
        /// </summary>
        public static void InitVariant11()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.T_BattleLvl2_c_End).Set(true, false);
            DamCorridorLocManager.doorLabLocked = true; // porte lab camps verrouillée

            RadialMenuV2.EnableButton(RadialButton.commandsList);
        }

        /// <summary>
        /// Range(3, 8) yields 3 to 7. Step 0 turns automation off with scene fog on. Step 2 fades
        /// in the contextual group with 712, and step 3 unlocks the door and saves with false.
        /// </summary>
        public static void StepVariant7(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(3, 8)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("action cancelled, combo other warrior cannot be found - not in battle anymore?");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.contextual, 712f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Allows shutdown on PupitreSc only, lets only mantas spawn, locks the panels and unlocks
        /// the door. It sets cooldownChangeLocked and thirdCave_poorZerator_totalDailyScore with
        /// true/false and enables inventory.
        /// </summary>
        public static void InitVariant12()
        {           
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.thirdCave_poorZerator_totalDailyScore).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.inventory);
        }

        /// <summary>
        /// Forbids shutdown on PupitreSc only and lets only mantas spawn. Panels are unlocked while
        /// the lab door is locked. It sets vcomTooLateSeeTomorrow and enables agenda.
        /// </summary>
        public static void InitVariant13()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.vcomTooLateSeeTomorrow).Set(true, false);
            DamCorridorLocManager.doorLabLocked = true; // porte lab camps verrouillée

            RadialMenuV2.EnableButton(RadialButton.agenda);
        }

        /// <summary>
        /// Range(2, 4) yields 2 or 3. Step 0 turns automation on with scene fog off. Step 2 fades
        /// out contextual with 1187, and step 3 locks the door and saves with false.
        /// </summary>
        public static void StepVariant8(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(2, 4)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("input");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.contextual, 1187f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = true; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Locks the panels but unlocks the door and lets only tarantulas spawn. It clears
        /// fastTravel_unlockWithEventList while enabling the fast-travel button.
        /// </summary>
        public static void InitVariant14()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = false;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, false);
            StoryConstantList.GetREF(StoryConstantType.fastTravel_unlockWithEventList).Set(false, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.fastTravel);
        }

        /// <summary>
        /// Writes the same spawn, panel, door and constant values as InitVariant7. It differs only
        /// in forbidding shutdown on PupitreSc and in enabling commandsList instead of disabling
        /// createMission.
        /// </summary>
        public static void InitVariant15()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(true, true);
            StoryConstantList.GetREF(StoryConstantType.vcom_needToScoreInSC).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.commandsList);
        }

        /// <summary>
        /// Range(1, 2) can only yield 1. For example, if this runs before any other Step routine,
        /// towerN becomes towerList[1], and a later CallStep keeps it instead of choosing 4 or 5.
        /// Both fog switches go off at step 0. Step 2 fades out estrangement with 960, and step 3
        /// unlocks the door and saves with true.
        /// </summary>
        public static void StepVariant9(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(1, 2)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("dispo");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break; 
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.estrangement, 960f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Range(3, 6) yields 3, 4 or 5. Both fog switches go on at step 0. Step 2 fades out
        /// MusicType.safe with 1371, and step 3 locks the door and saves with true.
        /// </summary>
        public static void StepVariant10(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(3, 6)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.safe, 1371f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = true; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Range(6, 7) fixes a first pick at 6, the same index StepVariant4 takes. Both fog
        /// switches go off at step 0. Step 2 fades in tension with 838, and step 3 locks the door
        /// and saves with false.
        /// </summary>
        public static void StepVariant11(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(6, 7)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("indispo");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.tension, 838f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = true; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Step 0 turns automation on with scene fog off. Step 2 fades in crisis with 1794, and
        /// step 3 unlocks the door and saves with false.
        /// </summary>
        public static void StepVariant12(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(8, 5)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("");
                    RealWorldStage.instance.fogAutomated = true;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.crisis, 1794f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Allows shutdown on both consoles, lets only mantas spawn and unlocks panels and door. It
        /// clears cooldownChangeLocked with a true second argument, sets stopRetrieveDataLocked and
        /// enables inventory.
        /// </summary>
        public static void InitVariant16()
        {           
            PupitreSc.instance.manualShutdownForbidden = false;
            PupitrePc.instance.manualShutdownForbidden = false;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = false;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.cooldownChangeLocked).Set(false, true);
            StoryConstantList.GetREF(StoryConstantType.stopRetrieveDataLocked).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.inventory);
        }

        /// <summary>
        /// Range(2, 3) fixes a first pick at 2, matching StepVariant3. Step 0 turns automation off
        /// with scene fog on. Step 2 fades in contextual with 1599, and step 3 unlocks the door and
        /// saves with true.
        /// </summary>
        public static void StepVariant13(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(2, 3)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("yumishome");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.contextual, 1599f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Forbids shutdown on both consoles yet allows both spawn types and unlocks panels and
        /// door. It clears StoryConstantType.none and sets menuCreateMission_unlock with true/true.
        /// </summary>
        public static void InitVariant17()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.UnlockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.menuCreateMission_unlock).Set(true, true);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.inventory);
        }

        /// <summary>
        /// Range(0, 1) fixes a first pick at 0, so this routine needs a non-empty tower list. Step
        /// 0 turns automation off with scene fog on. Step 2 fades out estrangement with 1280, and
        /// step 3 unlocks the door and saves with true.
        /// </summary>
        public static void StepVariant14(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(0, 1)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("erreur anim, la voix à été supprimée avant la fin de l'anim");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = true;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.estrangement, 1280f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(true);
                    break;
            }
            
        }

        /// <summary>
        /// Range(1, 5) yields 1 to 4. Both fog switches go off at step 0. Step 2 fades in
        /// contextual with 1563, and step 3 unlocks the door and saves with false.
        /// </summary>
        public static void StepVariant15(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(1, 5)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("_ColorCurrent");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeInMusicGroup(MusicType.contextual, 1563f);
                    
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }

        /// <summary>
        /// Matches InitVariant17 for consoles, spawns, door and the none constant. It differs in
        /// locking all panels and in setting storyStepReached instead.
        /// </summary>
        public static void InitVariant18()
        {           
            PupitreSc.instance.manualShutdownForbidden = true;
            PupitrePc.instance.manualShutdownForbidden = true;
            Camps.xana.utils.canSpawnMantasOnSurface = true;
            Camps.xana.utils.canSpawnTarentulas = true;
            SupercCircuitsManager.Instance.LockAllPanels();
            StoryConstantList.GetREF(StoryConstantType.none).Set(false, false);
            StoryConstantList.GetREF(StoryConstantType.storyStepReached).Set(true, false);
            DamCorridorLocManager.doorLabLocked = false; // porte lab camps déverouillée

            RadialMenuV2.EnableButton(RadialButton.inventory);
        }

        /// <summary>
        /// Range(4, 6) yields 4 or 5, but only when no other Step routine has filled towerN first.
        /// Step 0 renames with "Waldo" and turns both fog switches off. Step 2 fades out contextual
        /// with 1, the smallest fade value in the class, and step 3 unlocks the door and saves with
        /// false.
        /// </summary>
        public static void CallStep(int stepNum, bool asDebug)
        {
            if (towerN == null)
            {
                towerN = VarG.banquise.towerList[UnityEngine.Random.Range(4, 6)];
            }


            switch (stepNum)
            {
                case 0:
                    VarG.taldalor.RenameWithOverride("Waldo");
                    RealWorldStage.instance.fogAutomated = false;
                    RenderSettings.fog = false;
                    var x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 1:
                    x = TimeManager.ABSTRACT_TIME.dateTime;
                    break;
                case 2: BanqueSonore.FadeOutMusicGroup(MusicType.contextual, 1f);
                    break;
                case 3: DamCorridorLocManager.doorLabLocked = false; SaveGameManager.DoAutoSave(false);
                    break;
            }
            
        }
    }
}
