/*
 * Sets up the starting state of one story chapter from a ScriptableObject asset, one asset per
 * chapter. CallConfig switches to story mode and returns at once when a save was loaded. Otherwise
 * it resets desktop, inventory, codes, energy, time and costume, then hands off to OnAssetsLoaded
 * once pending asset loads finish. That second stage applies ambience, start location and program
 * installs from the discovery flags, unlocks earlier chapters' diaries and holovis, and runs last
 * the chapter's own init steps. The static loaded array, filled by PRE_LOAD or lazily outside play
 * mode, backs Get and the chapter-requirement lookups.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Collections.Generic;
using System;
using UnityEngine.Timeline;
using UnityEngine;
using UnityEngine.Events;
using IFSCL.UI;
using IFSCL.Save;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.VirtualWorld;
using IFSCL;


namespace IFSCL
{
	public class ChapterConfig : ScriptableObject
	{
		/// <summary>
		/// Holds -1 and 61 until ChInDevCalculate overwrites both markers with 5 and 62; IsNextDev
		/// and IsAbove read these two fields.
		/// </summary>
		private static int startChapterInDev = -1;
        private static int startSequenceInDev = 61;
		public static int GetChInDev() => 5;
		public static int GetSeqInDev() => 62;

        public static void ChInDevCalculate()
        {
            startChapterInDev = GetChInDev();
            startSequenceInDev = GetSeqInDev();
        }
		
        /// <summary>
        /// Set by OnValidate from the asset name; Get, CallCustomScript,
        /// GetRequiredChapterCompletion and the sprite paths all key on this value.
        /// </summary>
        [HideInInspector] public int id;
        [HideInInspector] public string nom;

        public Vector3 releaseDate = new Vector3(1f, 12f, 2020f);

        public StoryDateREF storyDate;
        public string specialNoteSentence = "";

        public ChapterConfig specialChapterCompletionRequired;
        public ChapterConfig specialChapterCompletionRequired_EARLY;

        public bool REWORK = false;
        public bool REWORK_EARLY = false;

        public LocationProperty locationStart;
        public WeatherType weatherType;
        public TimeUnitType timeUnitType;

        [Tooltip("désinstalle les programmes du groupe CARTHAGE")]
        public BoolConfig carthageDiscovered;
        [Tooltip("désinstalle les programmes du groupe OVERV")]
        public BoolConfig overvDiscovered;
        [Tooltip("désinstalle les programmes du groupe SKID")]
        public BoolConfig skidDiscovered;
        [Tooltip("désinstalle les programmes du groupe VBUILD")]
        public BoolConfig vbuildDiscovered;
        [Tooltip("désinstalle les programmes du groupe REPLIKA")]
        public BoolConfig energyzeDiscovered;

        public BoolConfig scyphozoaDiscovered;
        public BoolConfig multiAgentDiscovered;

        public BoolConfig taldalorAvailable;
        public BoolConfig taldalorDiaryUploaded;

        public BoolConfig manualShutdownForbiddenSC;
        public BoolConfig manualShutdownForbiddenPC;

        public BoolConfig canSpawnMantasOnSurface;
        public BoolConfig canSpawnTarentulas;

        public BoolConfig agendaAvailable;
        public BoolConfig scPanelsUnlocked;

        public CharacterBase playerCharacter = CharacterBase.jeremie;
        public CostumeType costumeType = CostumeType.EarthS3;

        /// <summary>
        /// Handed to ScBattery.SetEnergy on every fresh chapter start, that is, only when no save
        /// was loaded.
        /// </summary>
        public int nuclearEnergyBase = 100;

        /// <summary>
        /// Later chapters decipher this list in OnAssetsLoaded, and IsDiaryInDiariesUnlockedOnwards
        /// matches entries by date rather than by reference.
        /// </summary>
        public TextDiaryFile[] diariesUnlockedOnwards = new TextDiaryFile[0];
        public HolovisFile[] holovisUnlockedOnwards = new HolovisFile[0];

        public AdditiveWorld[] preloadAdditiveWorlds_additionalEDITOR = new AdditiveWorld[0];

        public InventoryItem[] baseInventory = new InventoryItem[0];

        [SerializeField] public List<StoryConstantObject> contentConst;
        /// <summary>
        /// Per-chapter program states; OnAssetsLoaded reads only the entries whose program is
        /// uninstallable and belongs to no group.
        /// </summary>
        [SerializeField] public List<ProgramConfigObject> contentPrg;
        [SerializeField] public List<GameOptionConfigObject> content;

        public AdditiveWorld[] preloadAdditiveWorlds;
        public const int firstCarthageChapter = 61;

        public void CallConfig()
        {
        	// Story mode is set before the save check, so it also applies when the game comes from
        	// a save.
        	VarG.SetGameMode(GameMode.Story);

            // -1 means no save was loaded; any other value skips every reset below and the asset
            // wait, so OnAssetsLoaded never runs for this call.
            if (VarG.currentGameLoadedFromAnySave != -1)
            {
                Debug.Log("CurrentGame loaded from save, we byPass steps initialization");
                return;
            }

            RealWorldCanvas.instance.ShowBlackLoading();
            // Options are reloaded, then a costumes value of 2 is passed on as true; each
            // character starts available only when its startup option is at least 1, so 0 leaves
            // it unavailable.
            if (GameScene.initEnd)
            {
                //réservé a la route principale d'apres ecran de selection...
                SaveGameManager.LoadAllOptionsByGameMode(-1, false);
                RealUnitUtilities.SetAverageCostume_ForEveryone(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 2 , StoryConstantList.GetREF(StoryConstantType.futureCostumeOverride).IsOn(), true);
                RealUnitUtilities.ForceCostumeUpdate(LevelableOption.GetOp(GameOptionName.costumes).currentValue == 2, StoryConstantList.GetREF(StoryConstantType.futureCostumeOverride).IsOn());

                VarG.aelita.SetGameAvailable(LevelableOption.GetOp(GameOptionName.aelitaLifeOnStartup).currentValue >= 1);
                VarG.odd.SetGameAvailable(LevelableOption.GetOp(GameOptionName.oddOnStartup).currentValue >= 1);
                VarG.ulrich.SetGameAvailable(LevelableOption.GetOp(GameOptionName.ulrichOnStartup).currentValue >= 1);
                VarG.yumi.SetGameAvailable(LevelableOption.GetOp(GameOptionName.yumiOnStartup).currentValue >= 1);
                VarG.william.SetGameAvailable(LevelableOption.GetOp(GameOptionName.williamOnStartup).currentValue >= 1);
            }

            // These resets run before baseInventory is added at the end, so the chapter starts
            // with only its own items.
            DesktopFolderDB.StoryClearDataFolder();
            InventoryManager.RAZ();

            SoftwareCode.RAZ_duringGame();

            VarG.otherData.diaryF_possessed = false;
            VideoDiaryFile.SetAllLockStatus(true);

            ScBattery.SetEnergy(nuclearEnergyBase);

            // With a story date, the calendar and time unit are set together; without one, only
            // the abstract time unit changes and the date is left as it was.
            if (storyDate != null)
            {
                TimeManager.Set(storyDate.GetDate().Year, storyDate.GetDate().Month, storyDate.GetDate().Day, timeUnitType);
            }
            else
            {
                TimeManager.ABSTRACT_TIME.SetCurrentUnit(timeUnitType, true);
            }
            
            LyokoGuerrierUtils.ForceUnXanafie();

            //ça peut être omis (si on ne recherche pas le précédent costume, le Base : déterminé par LW n'est pas touché ducoup)
            RealPlayerParametersV2.instance.SetCostume(playerCharacter, costumeType, null);

            // Null entries in baseInventory are skipped instead of being passed to AddItem.
            foreach (var item in baseInventory)
            {
                if(item != null)
                    InventoryManager.AddItem(item);
            }

            // The rest of setup waits for pending loads, because ambience, teleport and program
            // objects are only touched in OnAssetsLoaded.
            AssetsLoadWaiter.WaitLoadsAnd(OnAssetsLoaded);
        }

        private void OnAssetsLoaded()
        {
            // A missing AmbianceManager only logs a warning; the remaining steps still run.
            if (AmbianceManager.instance)
            	AmbianceManager.instance.SetAmbiance(AmbianceManager.GetSkyTypeFromTimeUnit(timeUnitType), weatherType, false);
            else
            	Debug.LogWarning("ambianceManager not found");

            RealPlayerParametersV2.instance.TeleportTo(locationStart, FadeType.None, "");

            // A value other than True or False logs an error in GetBoolConfig and leaves Taldalor
            // unavailable.
            VarG.taldalor.SetGameAvailable(GetBoolConfig(taldalorAvailable));

            if (GameScene.Instance != null)
            {
                // When the editor started on the game scene, every program is installed first, so
                // the uninstall passes below begin from the full set.
                if (VarG.EditorStartedOnGameScene)
                    Pupitre.GameStartup_InstallAllPrograms();

                    // Only groupless uninstallable programs are handled here; each is removed on
                    // every OS target it is restricted to when its entry is exactly False, and any
                    // other value leaves it installed.
                    foreach (ProgramConfigObject p in contentPrg)
                    {
                        if (ProgramConfigREF.GetByEnum(p.nom).uninstallable && ProgramConfigREF.GetByEnum(p.nom).group == ProgramGroup.none)
                        {
                            foreach (OSTarget item in ProgramConfigREF.GetByEnum(p.nom).GetOsRestriction_AsArray())
                            {
                                if (p.installed == BoolConfig.False)
                                    ProgramsF.GetAByOS(item, p.nom).Uninstall(true);
                            }
                        }
                    }

                    // Grouped programs are removed when their group's flag is exactly False; for
                    // example carthageDiscovered False uninstalls every uninstallable carthage
                    // program on each of its OS targets, and groups other than these five are
                    // never removed here.
                    foreach (ProgramConfigREF p in ProgramConfigList.listeLoaded.content)
                    {
                        if (p.uninstallable && p.group != ProgramGroup.none)
                        {
                            if (
                                    (p.group == ProgramGroup.carthage && carthageDiscovered == BoolConfig.False) ||
                                    (p.group == ProgramGroup.skid && skidDiscovered == BoolConfig.False) ||
                                    (p.group == ProgramGroup.energyze && energyzeDiscovered == BoolConfig.False) ||
                                    (p.group == ProgramGroup.overv && overvDiscovered == BoolConfig.False) ||
                                    (p.group == ProgramGroup.vbuild && vbuildDiscovered == BoolConfig.False)
                                    )
                            {
                                foreach (OSTarget item in p.GetOsRestriction_AsArray())
                                {
                                    ProgramsF.GetAByOS(item, p.nom).Uninstall(true);
                                }
                            }
                        }
                    }

            }
            else { Debug.LogWarning("GameScene couldn't be found (AnyTestScene used?), therefore no program option could be loaded"); }

            //pour les WakeUp(NIGHT) d'avant cli 6
            foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
            {
                // Every entry of LyokoGuerrier.listeLG is woken, whatever state the previous
                // chapter left it in.
                item.WakeUp();
            }

            //pour la carte
            LocationPropertyInfo.ForgetWorld(WorldType.virtualWorld);
            //eviter l'obligation du besoin d'avoir a pas avoir a etre sur le deuxieme chapitre pour jouer le cli 2 indépendamment
            if (id == 1)
                LocationPropertyInfo.ForgetWorld(WorldType.frontiere);

            // Revirtualisation timers restart for the new chapter, so no cooldown from earlier
            // play carries over.
            LyokoGuerrierUtils.ResetAllRevirtTimes();

            //c'est déja bon de le faire a l'editeur
            if (FenlerenCore.instance)
                FenlerenCore.instance.time_TillReuse.DESACTIVER();

            // This indexes by i, so each earlier chapter's diary list below id - 1 is deciphered
            // once; chapters 0 and 1 decipher none.
            for (int i = 0; i < id - 1; i++)
                foreach (var t in Get(i, false).diariesUnlockedOnwards)
                    t.Decypher(false);

            // The kankrelat holovis is locked before the unlock loop, so it ends unlocked only if
            // one of the looped lists holds it.
            HolovisFile.GetByEnum(HolovisType.kankrelat).Lock();
            // Like the diary loop, this indexes by i, so chapter 3 unlocks the holovis lists of
            // chapters 0 and 1 but not its own or chapter 2's; Get is called with canBuNull false,
            // so a missing lower id logs an error and the null result throws here.
            for (int i = 0; i < id - 1; i++)
                foreach (var t in Get(i, false).holovisUnlockedOnwards)
                    t.Unlock(false);

            // The chapter is fetched again by id rather than through this, and diaries are added
            // up to that chapter's story date.
            DesktopFolderDB.AddDiariesTill(Get(id, false).storyDate);
            
            // The chapter-specific steps run last, after all shared state above is in place.
            CallCustomScript();
        
        }

        void CallCustomScript()
        {
            // Only chapters 0, 1, 2, 4 to 7, 61 and 92 have an init script; any other id starts no steps.
            switch (id)
            {
                case 0:
                    Ch00_Steps.CallInit();
                    break;
                case 1:
                    Ch01_Steps.CallInit();
                    break;
                case 2:
                    Ch02_Steps.CallInit();
                    break;
                case 4:
                    Ch04_Steps.CallInit();
                    break;
                case 5:
                    Ch05_Steps.CallInit();
                    break;
                case 6:
                    Ch06_Steps.CallInit();
                    break;
                case 7:
                    Ch07_Steps.CallInit();
                    break;
                case 61:
                    Ch61_Steps.CallInit();
                    break;
                case 92:
                    Ch92_Steps.CallInit();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps False to 0 and True to 1; any other enum value logs an error and yields 0.
        /// </summary>
        public static int TranslateBoolConfig(BoolConfig _cf)
        {
            switch (_cf)
            {
                case BoolConfig.False:
                    return 0;
                    break;
                case BoolConfig.True:
                    return 1;
                    break;
                default:
                    Debug.LogError("bool config "+_cf.ToString()+" not found");
                    return 0;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as TranslateBoolConfig but to bool; any other value logs an error and
        /// yields false.
        /// </summary>
        public static bool GetBoolConfig(BoolConfig _cf)
        {
            switch (_cf)
            {
                case BoolConfig.False:
                    return false;
                    break;
                case BoolConfig.True:
                    return true;
                    break;
                default:
                    Debug.LogError("bool config " + _cf.ToString() + " not found");
                    return false;
                    break;
            }
        }

        /// <summary>
        /// Falls back to the previous id when no special chapter is set, for example id 7 gives 6
        /// and id 0 gives -1.
        /// </summary>
        public int GetRequiredChapterCompletion()
        {
            if (specialChapterCompletionRequired != null)
            {
                return specialChapterCompletionRequired.id;
            }
            else
            {
                return id - 1;
            }
        }

        /// <summary>
        /// Reverse lookup: returns the first other chapter in loaded whose
        /// specialChapterCompletionRequired is this one, and -1 if none. It ignores the _EARLY
        /// field and the default id - 1 rule. In play mode it relies on PRE_LOAD having filled
        /// loaded.
        /// </summary>
        public int GetChapterRequiringThisOneCompleted()
        {
            if (!Application.isPlaying)
            {
                if (loaded == null)
                {
                    loaded = Resources.LoadAll<ChapterConfig>("DatabaseCH/");
                }
            }

            foreach (ChapterConfig con in loaded)
            {
                if (this != con)
                {
                    if (con.specialChapterCompletionRequired == this)
                    {
                        return con.id;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// For example, a chapter named "X" with id 5 gives "X (5)".
        /// </summary>
        public string GetName()
        {
            return this.nom + " (" + this.id + ")";
        }

        /// <summary>
        /// An asset named "Ch05_Config" strips to "05", so id becomes 5 and nom is looked up with
        /// "ch_05"; a name that does not parse gives id 0, since TryParse outputs 0 on failure.
        /// </summary>
        public void OnValidate() //inspector
        {
            int cNOMERO = 0;
            int.TryParse(this.name.Replace("Ch", "").Replace("_Config", ""), out cNOMERO);
            this.id = cNOMERO;
            this.nom = MSG.GetChNames("ch_" + string.Format("{0:00}", this.id));
        }

        /// <summary>
        /// Shared cache of every chapter asset under DatabaseCH/, read by Get and
        /// GetChapterRequiringThisOneCompleted.
        /// </summary>
        public static ChapterConfig[] loaded;

        /// <summary>
        /// Must run before Get in play mode, because Get only loads the cache lazily outside play
        /// mode.
        /// </summary>
        public static void PRE_LOAD()
        {
            if (Application.isEditor && DebugLogList.logBeforeSceneLoad)
            {
                DirectEditorLoading.Log("PRE_LOAD - ChapterConfig");
            }
            loaded = Resources.LoadAll<ChapterConfig>("DatabaseCH/");
            if(loaded == null)
            {
                Debug.LogError("Chapter configs cannot be found");
            }
        }

        /// <summary>
        /// Linear search that returns the first asset with a matching id; canBuNull only silences
        /// the error log, and null is returned either way when nothing matches.
        /// </summary>
        public static ChapterConfig Get(int ID, bool canBuNull = false)
        {
            if (!Application.isPlaying)
            {
                if (loaded == null)
                {
                    loaded = Resources.LoadAll<ChapterConfig>("DatabaseCH/");
                }
            }

            foreach (ChapterConfig cn in loaded)
            {
                if (cn.id == ID)
                {
                    return cn;
                }
            }
            if (!canBuNull)
            {
                Debug.LogError("cannot find chapterConfig num " + ID);
            }
            return null;
        }

        /// <summary>
        /// The id is padded to two digits, so id 5 loads "Ch05", and the thumbnail below loads
        /// "Ch05_mini".
        /// </summary>
        public Sprite GetLoadingSprite()
        {
            return Resources.Load<Sprite>("DataBaseCH/LoadingPic/Ch"+string.Format("{0:00}", this.id));
        }

        public Sprite GetThumbnailSprite()
        {
            return Resources.Load<Sprite>("DataBaseCH/Thumbnails/Ch" + string.Format("{0:00}", this.id) + "_mini") ;
        }

        /// <summary>
        /// Uses the same "ch_" key format as OnValidate, so it matches nom without needing a
        /// validation pass.
        /// </summary>
        public string GetTranslatedName()
        {
            return MSG.GetChNames("ch_" + string.Format("{0:00}", this.id));
        }

        public bool IsDiaryInDiariesUnlockedOnwards(TextDiaryFile _textDiaryFile)
        {
            foreach (var diar in ChapterManager.currentChapter.diariesUnlockedOnwards)
            {
                if (diar.GetDate() == _textDiaryFile.GetDate())
                { return true; }
            }
            return false;
        }

        public bool IsRework()
        {
            return REWORK;
        }

        /// <summary>
        /// True when ch equals either marker; after ChInDevCalculate that means 5 or 62, and before
        /// it -1 or 61.
        /// </summary>
        public static bool IsNextDev(int ch)
        {
            return ch == startChapterInDev || ch == startSequenceInDev;
        }

        /// <summary>
        /// With markers 5 and 62, chapter 3 gives false, 7 gives true, 60 and 61 give false, and 63
        /// gives true.
        /// </summary>
        public static bool IsAbove(int ch)
        {
            return ch > startChapterInDev && ch < 60 || ch > 60 && ch > startSequenceInDev;
        }
    }
}
