/*
 * Chooses the background music from the game state each frame. Update gives priority to an ongoing
 * battle, then to the debug override, then to an unresolved Carthage maze. Otherwise it rebuilds a
 * danger level in picker, raising it through PickValueIfHighest_Morph and PickValueIfHighest for
 * each alert or threat it finds. PlayDangerLevelMusic, PlayBattleMusic and PlayMazeMusic then
 * cross-fade BanqueSonore's safe and crisis groups and start a clip, using currentLevel and
 * currentBattleMusic to avoid restarting what already plays. OnBattleStarted and OnAllBattlesEnded
 * set the battle flags that steer the first branch of Update.
 */
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.UI;
using IFSCL.VirtualWorld;
using System;
using System.Linq;
using Translations;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace IFSCL {
    public class MissionMusicAI : MonoBehaviour {
        /// <summary>
        /// Single live instance, set in Awake; static helpers such as RAZ_FromRestart reach the
        /// component through it.
        /// </summary>
        public static MissionMusicAI instance;

        /// <summary>
        /// Set by OnBattleStarted and cleared only by OnAllBattlesEnded; while true, Update plays
        /// battle music and ignores every danger level.
        /// </summary>
        public bool IsOngoingBattle;
        public bool IsOngoingBattle_Carthage;
        public bool IsOngoingBattle_Sea;
        public bool IsOngoingBattle_Translated;
        /// <summary>
        /// 0 selects the normal battle track and 1 the harder one. PickAndPlayBattleMusic only
        /// raises it and OnAllBattlesEnded resets it, so the harder track stays until all battles
        /// are over.
        /// </summary>
        public int highestBattleLevel;

        /// <summary>
        /// Clip last started by PlayBattleMusic; PlayDangerLevelMusic sets it back to null, so a
        /// non-null value means battle music is still the active crisis track.
        /// </summary>
        public AudioClip currentBattleMusic;
        /// <summary>
        /// Level last passed to PlayDangerLevelMusic, compared with the new pick to skip replays;
        /// PlayBattleMusic sets it to none so the next danger pick counts as a change.
        /// </summary>
        public DangerLevel currentLevel;

        /// <summary>
        /// When true and no battle is going on, Update plays DEBUG_levelOVERRIDE instead of
        /// anything computed.
        /// </summary>
        public bool FORCE_LEVEL_OVERRIDE;
        public DangerLevel DEBUG_levelOVERRIDE;

        public AssetReference atmosphere_lyoko;
        public AssetReference atmosphere_carthage;
        public AssetReference atmosphere_digitalSea;
        public AssetReference atmosphere_replika;
        public AssetReference atmosphere_replikaTranslated;
        public AssetReference atmosphere_outsideLab;

        public AudioClip dangerLevel1;
        public AudioClip dangerLevel2;
        public AudioClip dangerLevel3;

        public AudioClip dangerLevel1_Replika;
        public AudioClip dangerLevel2_Replika;

        public AudioClip battleCarthage_Normal;
        public AudioClip battleCarthage_Harder;
        public AudioClip battleClassic_Normal;
        public AudioClip battleClassic_Harder;
        public AudioClip battleTranslated_Normal;
        public AudioClip battleTranslated_Harder;
        public AudioClip battleSea_Normal;
        public AudioClip battleSea_Harder;

        public AudioClip maze;

        /// <summary>
        /// Decides whether a move into or out of dangerLevel_0 starts the next clip from zero
        /// (first time) or from a random time.
        /// </summary>
        public bool dangerLevel0_playedOnce = false;

        [HideInInspector] public bool previouslyInLab = false;
        /// <summary>
        /// Working result of Update, rebuilt from none on each pass and only ever raised by
        /// PickValueIfHighest.
        /// </summary>
        public DangerLevel picker = DangerLevel.dangerLevel_0;

        public void Awake() {
            Debug.Log("AWAKE INSTANCE");

            // A second copy, for instance one brought in by a newly loaded scene, removes itself
            // so only the first instance drives the music.
            if (instance != null) {
                Destroy(gameObject);
                return;
            }
            instance = this;
            dangerLevel0_playedOnce = false;

            // Under a parent named QuickScene the object is not marked to survive scene loads, so
            // it goes away with that scene.
            if (transform.parent != null && transform.parent.name == "QuickScene")
                return;
            DontDestroyOnLoad(transform.gameObject);
        }

        /// <summary>
        /// Clears level, clip, battle and override state so the next Update treats the music as
        /// freshly chosen.
        /// </summary>
        public void Restart() {
            currentLevel = DangerLevel.none;
            currentBattleMusic = null;
            IsOngoingBattle = false;
            IsOngoingBattle_Carthage = false;
            IsOngoingBattle_Translated = false;
            IsOngoingBattle_Sea = false;
            FORCE_LEVEL_OVERRIDE = false;
            DEBUG_levelOVERRIDE = DangerLevel.none;
            dangerLevel0_playedOnce = false;
        }

        /// <summary>
        /// Picks and plays the music for the situation at once, as the next frame's Update would,
        /// so a change of battle or transfer state is heard without waiting.
        /// </summary>
        public void ManualUpdate() {
            Update();
        }

        public void Update() {
            // No music decision is made before the scene finishes initialising, during a restart,
            // or while a loading screen shows.
            if (!GameScene.initEnd || RAZ.restarting || LoadingScreen.IsActive()) {
                return;
            }
            if (IsOngoingBattle) {
                PickAndPlayBattleMusic();
                return;
            }
            if (FORCE_LEVEL_OVERRIDE) {
                picker = DEBUG_levelOVERRIDE;
                PlayDangerLevelMusic(picker);
                return;
            }

            // An opened or closing maze that is still unresolved overrides every mission danger
            // level; the maze track keeps playing until its status changes.
            if (VarG.carthage && (VarG.carthage.GetMaze().statusM == MazeStatus.opened_Unresolved || VarG.carthage.GetMaze().statusM == MazeStatus.closing_Unresolved)) {
                PlayMazeMusic();
                return;
            }

            // Starting from none each pass lets the level fall again once a threat is gone, since
            // PickValueIfHighest can only raise it.
            picker = DangerLevel.none;
            if (MissionManager.started) {
                // A started mission gives at least a level-0 pick, which PickValueIfHighest turns
                // into the atmosphere variant of the displayed territory.
                PickValueIfHighest_Morph("0");
                if (RealMapItem.IsDanger(RealMapItemType.meteor) || MissionManager.activeAlerts.Contains(GameplayAlertType.saveFrontierLw) || SupercTemperature.instance.GetWorkingCooldown() == false || Tour.IsThereActiveAnywhere(Camp.XANA)) PickValueIfHighest_Morph("1");
                if (Tour.IsActiveTowerTakenByXana(Camp.XANA)) PickValueIfHighest_Morph("2");
                if (LyokoGuideUtilities.IsThereSupersmoked() || VarG.taldalorFonction.lwWaitingForPickAndDrop != null) PickValueIfHighest_Morph("3");
                if (MissionManager.activeAlerts.Contains(GameplayAlertType.defendCore)) {
                    // The core's remaining health maps to a level. A level above 0 together with
                    // an active XANA tower anywhere raises the pick to level 3.
                    DangerLevel _t = TranslatePercentageFromCoreState();
                    PickValueIfHighest(_t);
                    if (!_t.ToString().Contains("dangerLevel_0") && Tour.IsThereActiveAnywhere(Camp.XANA)) PickValueIfHighest_Morph("3");
                }
                // Defending the skid is level 3 if XANA has an active tower somewhere, and level 2
                // otherwise.
                if (MissionManager.activeAlerts.Contains(GameplayAlertType.defendSkid) || MissionManager.activeAlerts.Contains(GameplayAlertType.defendSkidReplika)) {
                    if (Tour.IsThereActiveAnywhere(Camp.XANA)) PickValueIfHighest_Morph("3");
                    else PickValueIfHighest_Morph("2");
                }
                if (MissionManager.activeAlerts.Contains(GameplayAlertType.aelitaTempXanafied)) PickValueIfHighest_Morph("2");
            }

            // In Story mode, the plain level 0 (the variant that stays when no Carthage, sea or
            // Replika territory is displayed) plays no atmosphere unless the no-attack Lyoko
            // mission alert is active.
            if (VarG.gameMode == GameMode.Story && picker == DangerLevel.dangerLevel_0 && !MissionManager.activeAlerts.Contains(GameplayAlertType.completeLyokoMissionNoATK)) {
                picker = DangerLevel.none;
            }

            // When both currentLevel and picker hold the DangerLevel member whose numeric value is
            // 0, any leftover battle music is swapped back for the safe group and nothing new is
            // started.
            if (currentLevel == 0 && picker == 0) {
                if (currentBattleMusic != null) {
                    BanqueSonore.FadeOutMusicGroup(MusicType.crisis, 1f);
                    BanqueSonore.FadeInMusicGroup(MusicType.safe, 1f);
                    currentBattleMusic = null;
                }
                return;
            }
            PlayDangerLevelMusic(picker);
        }

        //callback:
        /// <summary>
        /// callbacked when a battle music kicked in, when all battles ended: call to OnAllBattlesEnded
        /// </summary>
        /// <param name="_territoire"></param>
        public void OnBattleStarted(Territoire _territoire) {
            IsOngoingBattle = true;
            // Each call overwrites all three flavour flags, so with several battles the territory
            // of the most recently started one picks the track.
            IsOngoingBattle_Sea = (_territoire.tType == TerritoireType.reseau) ? true : false;
            IsOngoingBattle_Translated = (_territoire.GetSuperc().IsReplika() && _territoire.tType != TerritoireType.replika_carthage) ? true : false;
            if (_territoire.IsCarthageOrReplikaCarthage())
                IsOngoingBattle_Carthage = true;
            else IsOngoingBattle_Carthage = false;
        }

        //callback:
        public void OnAllBattlesEnded() {
            IsOngoingBattle = false;
            IsOngoingBattle_Carthage = false;
            IsOngoingBattle_Translated = false;
            IsOngoingBattle_Sea = false;
            highestBattleLevel = 0;
        }
        /// <summary>
        /// Fades between the safe group (plain dangerLevel_0) and the crisis group (every other
        /// level), then starts the clip for the level on the crisis source.
        /// </summary>
        void PlayDangerLevelMusic(DangerLevel _dangerLevel) {
            // When the level is unchanged and the maze track is not loaded, the call returns if
            // the matching group is already in or fading in; otherwise that group is faded back
            // in.
            if (currentLevel == _dangerLevel && !IsSpecialMusicPlaying()) {
                if ((_dangerLevel == DangerLevel.dangerLevel_0 && (BanqueSonore.instance.safeMusicGroupStatus == VolumeStatus.isIn || BanqueSonore.instance.safeMusicGroupStatus == VolumeStatus.isFadingIn)) || (_dangerLevel != DangerLevel.dangerLevel_0 && (BanqueSonore.instance.crisisMusicGroupStatus == VolumeStatus.isIn || BanqueSonore.instance.crisisMusicGroupStatus == VolumeStatus.isFadingIn))) {
                    return;
                }
                DebugLogList.LogAudio("PlayEquivalent DangerLevelMusic " + _dangerLevel);
            } else {
                DebugLogList.LogAudio("PlayDangerLevelMusic " + _dangerLevel);
            }

            BanqueSonore.MusicStartOption _startOptions;
            // Entering or leaving plain dangerLevel_0 starts from zero the first time and at a
            // random time afterwards. Moving between two crisis levels, e.g. 1 to 2, resumes at
            // the previous music's time so the change sounds continuous.
            if (currentLevel == DangerLevel.dangerLevel_0 || _dangerLevel == DangerLevel.dangerLevel_0) {
                _startOptions = dangerLevel0_playedOnce ? BanqueSonore.MusicStartOption.randomTime : BanqueSonore.MusicStartOption.zero;
            } else {
                _startOptions = BanqueSonore.MusicStartOption.previousMusicTime;
            }

            currentLevel = _dangerLevel;
            // Clearing this lets the check in Update tell that battle music is no longer the
            // active crisis track.
            currentBattleMusic = null;

            if (_dangerLevel == DangerLevel.dangerLevel_0) {
                BanqueSonore.FadeInMusicGroup(MusicType.safe, 1f);
                BanqueSonore.FadeOutMusicGroup(MusicType.crisis, 1f);
            } else {
                BanqueSonore.FadeOutMusicGroup(MusicType.safe, 1f);
                BanqueSonore.FadeInMusicGroup(MusicType.crisis, 1f);
                // Plain dangerLevel_0 went to the other branch, so only the carthage, digitalSea
                // and replika level-0 variants set the flag here.
                if (_dangerLevel.ToString().Contains("_0"))
                    dangerLevel0_playedOnce = true;

                switch (_dangerLevel) {
                    case DangerLevel.dangerLevel_0:
                        // Level-0 variants play their territory's atmosphere only while the player
                        // is in the lab, and the shared outside-lab atmosphere elsewhere.
                        if (IsInLab()) {
                            BanqueSonore.PlayCrisisMusic(atmosphere_lyoko, true, _startOptions);
                        } else {
                            BanqueSonore.PlayCrisisMusic(atmosphere_outsideLab, true, _startOptions);
                        }
                        break;
                    case DangerLevel.dangerLevel_0_carthage:
                        if (IsInLab()) {
                            BanqueSonore.PlayCrisisMusic(atmosphere_carthage, true, _startOptions);
                        } else {
                            BanqueSonore.PlayCrisisMusic(atmosphere_outsideLab, true, _startOptions);
                        }
                        break;
                    case DangerLevel.dangerLevel_0_digitalSea:
                        if (IsInLab()) {
                            BanqueSonore.PlayCrisisMusic(atmosphere_digitalSea, true, _startOptions);
                        } else {
                            BanqueSonore.PlayCrisisMusic(atmosphere_outsideLab, true, _startOptions);
                        }
                        break;
                    case DangerLevel.dangerLevel_0_replika:
                        if (IsInLab()) {
                            BanqueSonore.PlayCrisisMusic(atmosphere_replika, true, _startOptions);
                        } else {
                            BanqueSonore.PlayCrisisMusic(atmosphere_outsideLab, true, _startOptions);
                        }
                        break;
                    case DangerLevel.dangerLevel_1:
                        BanqueSonore.PlayCrisisMusic(dangerLevel1, true, _startOptions);
                        break;
                    case DangerLevel.dangerLevel_1_replika:
                        BanqueSonore.PlayCrisisMusic(dangerLevel1_Replika, true, _startOptions);
                        break;
                    case DangerLevel.dangerLevel_2:
                        BanqueSonore.PlayCrisisMusic(dangerLevel2, true, _startOptions);
                        break;
                    case DangerLevel.dangerLevel_2_replika:
                        BanqueSonore.PlayCrisisMusic(dangerLevel2_Replika, true, _startOptions);
                        break;
                    case DangerLevel.dangerLevel_3:
                        BanqueSonore.PlayCrisisMusic(dangerLevel3, true, _startOptions);
                        break;
                    case DangerLevel.dangerLevel_3_replika:
                        BanqueSonore.PlayCrisisMusic(dangerLevel2_Replika, true, _startOptions);
                        break;
                }
            }
        }

        void PlayMazeMusic() {
            // The maze clip already loaded on the crisis source means it is playing, so it is
            // started once and then left to loop.
            if (BanqueSonore.instance.sourceMusic_Crisis.clip == maze) {
                return;
            }
            DebugLogList.LogAudio("PLAY MAZE MUSIC");
            BanqueSonore.FadeOutMusicGroup(MusicType.safe, 1f);
            BanqueSonore.FadeInMusicGroup(MusicType.crisis, 1f);
            BanqueSonore.PlayCrisisMusic(maze, true, BanqueSonore.MusicStartOption.randomTime);
        }

        bool IsInLab() {
            return RealPlayerParametersV2.instance.GetLocationCached() == LocationProperty.lab;
        }

        /// <summary>
        /// Chooses between the normal and harder track of the battle flavour, going harder once the
        /// player's side is weak in any ongoing battle.
        /// </summary>
        void PickAndPlayBattleMusic() {
            float lowestPowerRatio = 1;
            foreach (var battle in CombatScene.liste) {
                if (battle.battleState == BattleState.ongoing) {
                    // The player's power ratio is rounded up to a tenth. For example, 0.31 becomes
                    // ceil(3.1)/10 = 0.4, which reaches the harder threshold, while 0.41 becomes
                    // 0.5 and does not.
                    float _battlePowerRatio = Mathf.Ceil(battle.utilities.GetPowerRatioForPlayerSide() * 10) / 10;
                    if (_battlePowerRatio < lowestPowerRatio)
                        lowestPowerRatio = _battlePowerRatio;
                }
            }
            // With no ongoing battle the ratio stays 1 and the level is left unchanged.
            if (lowestPowerRatio <= 0.4f)
                highestBattleLevel = 1;

            // Flavour priority is translated, then digital sea, then Carthage, then classic; the
            // first flag that is set wins.
            if (IsOngoingBattle_Translated) {
                if (highestBattleLevel == 1)
                    PlayBattleMusic(battleTranslated_Harder);
                else
                    PlayBattleMusic(battleTranslated_Normal);
            } else if (IsOngoingBattle_Sea) {
                if (highestBattleLevel == 1)
                    PlayBattleMusic(battleSea_Harder);
                else
                    PlayBattleMusic(battleSea_Normal);
            } else if (IsOngoingBattle_Carthage) {
                if (highestBattleLevel == 1)
                    PlayBattleMusic(battleCarthage_Harder);
                else
                    PlayBattleMusic(battleCarthage_Normal);
            } else {
                if (highestBattleLevel == 1)
                    PlayBattleMusic(battleClassic_Harder);
                else
                    PlayBattleMusic(battleClassic_Normal);
            }
        }

        void PlayBattleMusic(AudioClip _musicClip) {
            // Returning on the same clip keeps a looping battle track from restarting each frame.
            if (currentBattleMusic == _musicClip) {
                return;
            }
            DebugLogList.LogAudio("PLAY BATTLE MUSIC");

            currentBattleMusic = _musicClip;
            // Resetting both forces PlayDangerLevelMusic to treat the first pick after the battle
            // as a change and fade the right group back in.
            currentLevel = DangerLevel.none;
            picker = DangerLevel.none;

            BanqueSonore.FadeOutMusicGroup(MusicType.safe, 1f);
            BanqueSonore.FadeInMusicGroup(MusicType.crisis, 1f);
            BanqueSonore.PlayCrisisMusic(_musicClip, true, BanqueSonore.MusicStartOption.randomTime);
        }

        /// <summary>
        /// Replaces picker only with a higher level, with variants of one level ranked equal. Then
        /// a level-0 result is turned into the variant of the territory shown on the virtual map.
        /// </summary>
        public void PickValueIfHighest(DangerLevel _newPick) {
            // Equal names skip the ranking but still reach the level-0 remap below.
            if (_newPick.ToString() != picker.ToString()) {
                switch (picker) {
                    case DangerLevel.none:
                        picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_0:
                        // Any level-0 variant gives way to anything except plain dangerLevel_0. So
                        // dangerLevel_0_carthage followed by dangerLevel_0 keeps the Carthage
                        // variant, while dangerLevel_1 replaces it.
                        if (_newPick != DangerLevel.dangerLevel_0)
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_0_carthage:
                        if (_newPick != DangerLevel.dangerLevel_0)
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_0_replika:
                        if (_newPick != DangerLevel.dangerLevel_0)
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_0_digitalSea:
                        if (_newPick != DangerLevel.dangerLevel_0)
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_1:
                        // Matching by name prefix lets Replika variants count as their level:
                        // dangerLevel_1 followed by dangerLevel_2_replika becomes
                        // dangerLevel_2_replika, while a new dangerLevel_0 or dangerLevel_1 pick
                        // is ignored.
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_2.ToString()) || _newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_1_replika:
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_2.ToString()) || _newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_2:
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_2_replika:
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_3:
                        // At level 3 only another level-3 variant is taken, so classic and Replika
                        // forms can swap but nothing lowers the level.
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                    case DangerLevel.dangerLevel_3_replika:
                        if (_newPick.ToString().Contains(DangerLevel.dangerLevel_3.ToString()))
                            picker = _newPick;
                        break;
                }
            }

            // The virtual-map program is looked up once and cached; the territory it displays
            // picks the atmosphere, with plain dangerLevel_0 when none is displayed or it is
            // another type.
            if (picker == DangerLevel.dangerLevel_0 || picker == DangerLevel.dangerLevel_0_carthage || picker == DangerLevel.dangerLevel_0_digitalSea || picker == DangerLevel.dangerLevel_0_replika) {
                if (cacheVMAP == null) {
                    cacheVMAP = ProgramsF.GetA_SC<PrgVMap>();
                }

                if (cacheVMAP.displayedTerritoire != null && cacheVMAP.displayedTerritoire.IsCarthageOrReplikaCarthage()) {
                    picker = DangerLevel.dangerLevel_0_carthage;
                } else if (cacheVMAP.displayedTerritoire != null && cacheVMAP.displayedTerritoire.tType == TerritoireType.reseau) {
                    picker = DangerLevel.dangerLevel_0_digitalSea;
                } else if (cacheVMAP.displayedTerritoire != null && cacheVMAP.displayedTerritoire.tType == TerritoireType.replika) {
                    picker = DangerLevel.dangerLevel_0_replika;
                } else {
                    picker = DangerLevel.dangerLevel_0;
                }
            }
        }

        /// <summary>
        /// Turns a level digit into a DangerLevel by matching member names, e.g. "2" gives
        /// dangerLevel_2, or dangerLevel_2_replika in the Replika case; a digit with no matching
        /// member picks nothing.
        /// </summary>
        public void PickValueIfHighest_Morph(string dangerLevel) {
            // The Replika variant is used only while the skid is in Replika, XANA has no activated
            // tower in the Lyoko supercomputer, and no guides are attacking the core.
            if (VarG.skidbladnir != null && VarG.skidbladnir.IsInReplika() && Camps.xana.HasActivatedTower_In(VarG.scLyoko) == false && LyokoGuideUtilities.GetTotalLG_AttackingCore() == 0) {
                foreach (DangerLevel dl in Enum.GetValues(typeof(DangerLevel))) {
                    if (dl.ToString() == "dangerLevel_" + dangerLevel + "_replika") {
                        PickValueIfHighest(dl);
                        break;
                    }
                }
            } else {
                foreach (DangerLevel dl in Enum.GetValues(typeof(DangerLevel))) {
                    if (dl.ToString() == "dangerLevel_" + dangerLevel) {
                        PickValueIfHighest(dl);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The player's stress pose is wanted while any battle is going on (Lyoko, Carthage, the
        /// digital sea or a translated one) (helper real, from RealPlayerAnimStates.UpdateStress).
        /// </summary>
        public bool IsStressAnimRequired() {
            return IsOngoingBattle || IsOngoingBattle_Carthage || IsOngoingBattle_Sea || IsOngoingBattle_Translated;
        }

        public bool IsSpecialMusicPlaying() {
            // Only the maze counts as special here; PlayDangerLevelMusic uses it to restart level
            // music even when the level is unchanged.
            return BanqueSonore.instance.sourceMusic_Crisis.clip == maze;
        }

        /// <summary>
        /// Drops the cached virtual-map program so the next level-0 remap looks it up again after a
        /// restart.
        /// </summary>
        public static void RAZ_FromRestart() {
            if (!instance)
                return;
            instance.cacheVMAP = null;
        }

        /// <summary>
        /// Filled lazily by PickValueIfHighest and cleared by RAZ_FromRestart.
        /// </summary>
        PrgVMap cacheVMAP;
        DangerLevel TranslatePercentageFromCoreState(bool print = false) {
            // Fraction of combined core and shield health left, e.g. 0.8 gives dangerLevel_1, 0.5
            // gives dangerLevel_2, 0.2 gives dangerLevel_3, and 1 or more gives dangerLevel_0.
            // Exactly 0.75 falls to level 2 because the bounds are strict.
            float coreShield_Percent = VarG.scLyoko.core.GetTotal_Hp() / (VirtualCore.core_HpMAX + VarG.scLyoko.core.shield_HpMAX_A + VirtualCore.shield_HpMAX_B);
            if (print)
                Debug.Log(coreShield_Percent);
            if (coreShield_Percent < 1) {
                if (coreShield_Percent > 0.75f) return DangerLevel.dangerLevel_1;
                else if (coreShield_Percent > 0.35f) return DangerLevel.dangerLevel_2;
                else return DangerLevel.dangerLevel_3;
            } else return DangerLevel.dangerLevel_0;
        }
    }
}
