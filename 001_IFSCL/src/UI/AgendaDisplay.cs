/*
 * Drives the agenda screen of the pause menu: it lays out the planning bars for each day, places
 * time markers for pending timers, and runs the accelerated wait that advances abstract time one
 * unit per tick. Show fills the bars and markers, and Update keeps the hour bar and the next-slot
 * cursor on the current time unit. TryLaunch applies the time-skip effects once, then starts
 * WaitingLoop, which advances the clock and refreshes bars or markers until StopAcceleration ends
 * it. ShowOverlay and HideOverlay switch between the mission overlay and the multiple overlay, and
 * both share currentAgendaOverlay, which also gates the hover text and the slot cursor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IFSCL.AbstractWorld;
using IFSCL.Programs;
using IFSCL.RealWorld;
using IFSCL.RealWorld.Inventory;
using IFSCL.Skid;
using IFSCL.VirtualWorld;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace IFSCL.UI
{
    public class AgendaDisplay : UIOverlay
    {
        /// <summary>
        /// Singleton reference, assigned only in Init, so it stays null until Init has run.
        /// </summary>
        public static AgendaDisplay instance;

        public TMPro.TextMeshProUGUI storyModeHiderTXT;
        public GameObject storyModeHider;
        public TMPro.TextMeshProUGUI currentLocationTXT;

        public CanvasGroup layoutAgenda;

        public AudioSource loopSoundSource;

        public Sprite classroom;
        public Sprite forestTrip;
        public Sprite sport;
        public Sprite scienceClass;
        public Sprite detention;
        public Sprite concert;
        public Sprite civicClass;
        public Sprite frenchClass;
        public Sprite geographyClass;
        public Sprite englishClass;
        public Sprite mathClass;
        public Sprite storm;
        public Sprite sun;
        public Sprite snow;
        public Sprite rain;
        public Sprite aelita;
        public Sprite william;
        public Sprite ulrich;
        public Sprite yumi;
        public Sprite odd;
        public Sprite sissi;

        public Sprite cdIcon;
        public Sprite greenIcon;
        public Sprite cyanIcon;
        public Sprite xanaCanReattackIcon;
        public Sprite xanaIsAttackingIcon;
        public Sprite pinkIcon;
        public Sprite whiteIcon;

        /// <summary>
        /// Index 0 is the bar holding the current time unit (Update places the hour bar on it), and
        /// index 1 takes the cursor when the next unit falls on the following day.
        /// UpdatePlanningBars fills them in order from PlayerAgenda.agendaDays.
        /// </summary>
        public PlanningBar[] planningBars;
        public RectTransform hourBarPosition;
        public Image hourBarGradient;
        public Image hourBarArrow;
        public Image hourBarFill;
        public Color gradientRed;
        public Color arrowRed;
        public Color gradientYellow;
        public Color arrowYellow;
        /// <summary>
        /// Cursor over the slot an activity would start in; it is hidden whenever isWaitingTime is
        /// true.
        /// </summary>
        public RectTransform unitSlotTarget;
        /// <summary>
        /// 99 means no hour recorded yet: Update only raises AgendaUpdater.hasChangedLocation when
        /// the hour changes from a real value, so the first hour seen after a reset is not counted
        /// as a change.
        /// </summary>
        public int LastHourDisplayed = 99;

        public CreateMissionOverlay createMissionOverlay;
        public AgendaMultipleOverlay multipleOverlay;

        /// <summary>
        /// True for the whole accelerated wait, from LaunchAcceleration until StopAcceleration.
        /// WaitingLoop runs while it is set, and it blocks the slot cursor from being shown.
        /// </summary>
        public bool isWaitingTime;

        public RectTransform spawnContainer;
        public AgendaWaitWidget waitWidget;

        /// <summary>
        /// Handle kept so StopAcceleration can stop the loop mid-wait instead of letting it finish
        /// a last tick.
        /// </summary>
        private Coroutine waitingLoopCC;

        public AgendaActivityUnit activityUnitPrefab;
        public AgendaTimeMarker timeMarkerPrefab;
        public List<AgendaActivityUnit> activityUnitsGenerated = new List<AgendaActivityUnit>();
        public List<AgendaTimeMarker> timeMarkersGenerated = new List<AgendaTimeMarker>();

        public TMPro.TextMeshProUGUI timeUnitsTypesTXT;

        /// <summary>
        /// Real seconds per time unit during the wait. It is overwritten with 0.1 in the editor on
        /// the first tick and keeps that value afterwards.
        /// </summary>
        public float animDuration = 0.75f;
        /// <summary>
        /// none while no overlay is open. HideWaitHover, ShowWaitHover and OnOverlayLaunchClick all
        /// act on this value.
        /// </summary>
        public DestinationPurpose currentAgendaOverlay;
        public UiMeterGroup uiMeterGroup;
        
        public GameObject waitingAgendaAnim;
        public Color baseFillColor;
        public Animator layoutAnimator;

        /// <summary>
        /// Shader property ID cached once so the pause background's rotation speed can be set
        /// without a string lookup on each call.
        /// </summary>
        private static readonly int XanaSigleRotationSpeed = Shader.PropertyToID("XanaSigleRotationSpeed");

        private void ClearAll_ActivitiesSlots(bool destroy = false)
        {
            // Destroyed Unity objects compare equal to null, so they are dropped first and Hide is
            // never called on a destroyed unit.
            activityUnitsGenerated.RemoveAll(item => item == null);
            foreach (AgendaActivityUnit item in activityUnitsGenerated)
            {
                item.Hide();
            }

            // By default units are only hidden and stay in the list; destroying happens only when
            // the caller asks for it.
            if (destroy) {
                for (int i = (activityUnitsGenerated.Count - 1); i >= 0; i--) {
                    Destroy(activityUnitsGenerated[i]);
                }
            }
        }

        private void ClearAll_TimeMarkers()
        {
            // Same null purge as for activity units, so markers destroyed elsewhere are skipped
            // before Hide is called.
            timeMarkersGenerated.RemoveAll(item => item == null);
            foreach (AgendaTimeMarker item in timeMarkersGenerated)
            {
                item.Hide();
            }
        }

        public void HideWaitHover()
        {
            // Both hover panels are hidden, whether they were opened by ShowWaitHover or by
            // ShowWaitHover_NotYet.
            waitWidget.waitHoverInfo.SetActive(false);
            waitWidget.waitHoverInfo_NoTime.SetActive(false);

            // During the wait the cursor is already hidden and cannot be shown, so only the idle
            // case needs to act here.
            if (!isWaitingTime) {
                if (currentAgendaOverlay == DestinationPurpose.none) {
                    DisplayUnitSlotTarget(false); //si l'overlag est déja allumé : ne pas éteindre le curseur
                }
            }
        }
        
        /// <summary>
        /// Rebuilds every agenda marker from the current timers. It is called after each tick and
        /// after the planning bars are refilled, so the markers follow the clock.
        /// </summary>
        public void RegenerateTimeMarkers()
        {
            DebugLogList.LogMenuBase("RegenerateTimeMarkers");
            ClearAll_TimeMarkers();

            // Outside play mode the game singletons read below are not set up, so only the clear
            // above happens.
            if (Application.isPlaying) {

                // Xana's reattack window is only drawn in Custom mode.
                bool isScanTime = (VarG.gameMode == GameMode.Custom) ? true : false;

                // On the attack unit itself the reattack window is replaced by a single marker at
                // the current time, flagged so it shows even if that date is not running.
                if (IsAgendaAttackingDay()) {
                    isScanTime = false;
                    TimeUnitDateManager builtDate = new TimeUnitDateManager();
                    builtDate.Set(TimeManager.ABSTRACT_TIME);
                    DebugLogList.LogMenuBase("GENERATE NEW TIME MARKER xanaIsAttacking");
                    CreateNewTimeMarker(AgendaTimeMarkerType.xanaIsAttacking, builtDate, CharacterBase.none, CdContentType.NONE, true);
                }

                //-------------------------------------------------- Time Markers
                if (isScanTime)
                {
                    // Draws one marker per unit before the attack date, from 1 up to
                    // lastRandomTaken inclusive. With lastRandomTaken = 2 this gives markers at
                    // attack-1 and attack-2.
                    for (int j = 1; j < Camps.xana.lastRandomTaken + 1; j++)
                    {
                        TimeUnitDateManager builtDate = new TimeUnitDateManager();
                        builtDate.Set(Camps.xana.time_tillAttack.timeUnitDate);
                        builtDate.RemoveTimeUnits(j);

                        CreateNewTimeMarker(AgendaTimeMarkerType.xanaCanReattackBefore, builtDate);
                    }

                    // The attack date itself gets its own marker type, separate from the markers
                    // before and after it.
                    CreateNewTimeMarker(AgendaTimeMarkerType.xanaCanReattack, Camps.xana.time_tillAttack);

                    // Fills the rest of the random span after the attack date. With
                    // xanaTotalSleepFJ_AddRandom = 5 and lastRandomTaken = 2 the loop runs for j =
                    // 1..3. Together with the two markers before and the one at the date, the
                    // window covers 6 units.
                    for (int j = 1; j < Xana.xanaTotalSleepFJ_AddRandom - Camps.xana.lastRandomTaken + 1; j++)
                    {
                        TimeUnitDateManager builtDate = new TimeUnitDateManager();
                        builtDate.Set(Camps.xana.time_tillAttack.timeUnitDate);
                        builtDate.AddTimeUnits(j);

                        CreateNewTimeMarker(AgendaTimeMarkerType.xanaCanReattackAfter, builtDate);
                    }
                }

                // Null entries in the warrior list are skipped. Each remaining warrior gets at
                // most one recovery marker for its revirtualisation state, plus a reuse marker
                // when permanently xanafied.
                foreach (LyokoGuerrier lg in LyokoGuerrier.listeLG.Where(lg => lg != null))
                {
                    switch (lg.revirtStatus) {
                        case RevirtStatus.exhausted:
                            CreateNewTimeMarker(AgendaTimeMarkerType.lwExhaustedEnds, lg.time_tillRevirt, lg.character);
                            break;
                        case RevirtStatus.recover:
                            CreateNewTimeMarker(AgendaTimeMarkerType.lwRecoverEnds, lg.time_tillRevirt, lg.character);
                            break;
                        case RevirtStatus.tired:
                            CreateNewTimeMarker(AgendaTimeMarkerType.lwTiredEnds, lg.time_tillRevirt, lg.character);
                            break;
                    }

                    // The reuse marker is added only while its timer runs, because
                    // canDisplayWithoutRunning stays false for this call anyway.
                    if (lg.controle == XanaControlStatus.Definitive && lg.xanafiedFunction.time_TillReuse.IsRUNNING()) {
                        CreateNewTimeMarker(AgendaTimeMarkerType.lwXanafiedReuse, lg.xanafiedFunction.time_TillReuse, lg.character);
                    }
                }

                // Each of the following timers is passed as is; CreateNewTimeMarker drops any that
                // are null or not running, so idle programs and vehicles add nothing.
                CreateNewTimeMarker(AgendaTimeMarkerType.hyperscanEnds, ProgramsF.GetAByOS<PrgHyperscan>(OSTarget.SC).time_ResearchEnds);
                CreateNewTimeMarker(AgendaTimeMarkerType.megascanRecompiled, ProgramsF.GetAByOS<PrgMegascan>(OSTarget.SC).time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.rebootRecompiled, ProgramsF.GetAByOS<PrgReboot>(OSTarget.SC).time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.fenlerenRecompiled, FenlerenCore.instance.time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.netcontrolRecompiled, ProgramsF.GetAByOS<PrgNetControl>(OSTarget.SC).time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.buildEnds, VirtualBuild.GetFurthestBuildEnd());

                // The CD drives are the supercomputer's, Jérémie's PC's and the laptop's, the three whose ends the save keeps.
                CreateNewTimeMarker(AgendaTimeMarkerType.programInstalled, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.time_InstallEnds, CharacterBase.none, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.selectedType);
                CreateNewTimeMarker(AgendaTimeMarkerType.programInstalled, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.time_InstallEnds, CharacterBase.none, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.selectedType);
                CreateNewTimeMarker(AgendaTimeMarkerType.programInstalled, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.time_InstallEnds, CharacterBase.none, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.selectedType);

                // Burn markers carry no CD content type, which is allowed because only
                // programInstalled requires one.
                CreateNewTimeMarker(AgendaTimeMarkerType.programBurned, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.SC).graph.time_BurnEnds);
                CreateNewTimeMarker(AgendaTimeMarkerType.programBurned, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.PC_J).graph.time_BurnEnds);
                CreateNewTimeMarker(AgendaTimeMarkerType.programBurned, ProgramsF.GetAByOS<PrgLecteurCD>(OSTarget.LP).graph.time_BurnEnds);

                CreateNewTimeMarker(AgendaTimeMarkerType.overbikeRecompiled, VarG.overbike.time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.overboardRecompiled, VarG.overboard.time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.overwingRecompiled, VarG.overwing.time_TillReuse);

                CreateNewTimeMarker(AgendaTimeMarkerType.guardianCanBeReused, VarG.gardienFonction.time_TillReuse);
                CreateNewTimeMarker(AgendaTimeMarkerType.scyphozoaCanBeReused, VarG.meduseFonction.time_TillReuse);

                // Called once all markers for this pass exist, so AgendaTimeMarker can process
                // them as a set.
                AgendaTimeMarker.OnceAllMarkersGenerated();
            }
        }
        
        /// <summary>
        /// Refills the bars from PlayerAgenda. onShow forces the refresh even when UpdateAgendaDays
        /// reports no change.
        /// </summary>
        public void UpdatePlanningBars(bool onShow = false)
        {
            // Show can run before the player agenda exists, so nothing is drawn in that case.
            if (PlayerAgenda.instance == null) {
                return;
            }
            DebugLogList.LogMenuBase("UpdatePlanningBars | onShow= " + onShow);
            int i = 0;

            // -------------- Rafraichit les slots d'activités
            if (PlayerAgenda.instance.UpdateAgendaDays() || onShow)
            {
                // Existing activity units are hidden before the bars repopulate from fresh day
                // data.
                ClearAll_ActivitiesSlots();

                foreach (PlanningBar item in planningBars)
                {
                    // Bars and agenda days are paired by index, so agendaDays needs at least as
                    // many entries as planningBars.
                    item.SetInfoFromAgendaDay(PlayerAgenda.instance.agendaDays[i]);
                    i++;
                }

                // Markers are placed after the bars hold their new days, and overflow and colour
                // are computed last so they see both.
                RegenerateTimeMarkers();

                foreach (PlanningBar pb in planningBars) {
                    foreach (AgendaUnitSlot ausA in pb.unitSlots) {
                        ausA.UpdateOverflowAndColor();
                    }
                }
            }            
        }

        /// <summary>
        /// Returns one coloured, capitalised line for a time unit. The current unit gets one of two
        /// highlight colours depending on whether this is the attack unit; other units alternate
        /// between two dimmer colours through isLighter.
        /// </summary>
        private string GetTxt(bool isLighter, TimeUnitType tt)
        {
            if (tt == TimeManager.ABSTRACT_TIME.GetCurrentUnit()) {
                if (IsAgendaAttackingDay()) {
                    return "<color=#EC5640>" + TimeManagerUtilities.GetTimeUnit_Translation(tt, false).UppercaseFirst() + "</color>\n";
                }
                else {
                    return "<color=#ECDA73>" + TimeManagerUtilities.GetTimeUnit_Translation(tt, false).UppercaseFirst() + "</color>\n";
                }                
            }
            else
            {
                if (isLighter)
                {
                    // Only non-current units pass through ToTitleCase before their first letter is
                    // uppercased.
                    return "<color=#5D687D>" + TimeManagerUtilities.GetTimeUnit_Translation(tt, false).ToTitleCase().UppercaseFirst() + "</color>\n";
                }
                else
                {
                    return "<color=#7C89A1>" + TimeManagerUtilities.GetTimeUnit_Translation(tt, false).ToTitleCase().UppercaseFirst() + "</color>\n";
                }                
            }            
        }

        /// <summary>
        /// Must run before the agenda is used. It assigns the singleton, prepares the wait widget,
        /// silences the loop sound and leaves the screen inactive until Show or LaunchAcceleration
        /// turns it on.
        /// </summary>
        public void Init()
        {
            instance = this;

            waitWidget.Init();

            // Volume starts at zero and the source is disabled, so LaunchAcceleration controls
            // both when the loop starts.
            loopSoundSource.volume = 0f;
            loopSoundSource.enabled = false;
            gameObject.SetActive(false);

            waitingAgendaAnim.SetActive(false);

            // The idle state on animator layer 1 is reset only when the animator is active in the
            // hierarchy.
            if (layoutAnimator.gameObject.activeInHierarchy)
                layoutAnimator.Play("waitingAgendaIdle", 1, 0);

            storyModeHiderTXT.text = MSG.GetPopupSentence("agendaOnlyCustomGame");
        }

        private void OnCodingConfirmed()
        {
            multipleOverlay.OnLaunchBtnClick();
        }

        private void OnStudyingConfirmed()
        {
            multipleOverlay.OnLaunchBtnClick();
        }

        /// <summary>
        /// Same entry point for starting and stopping: while waiting it stops; otherwise
        /// TimeSkipCondition.Try decides whether a wait may start.
        /// </summary>
        public void TryLaunch()
        {
            if (isWaitingTime) {
                StopAcceleration();
            }
            else {
                if (TimeSkipCondition.Try()) {

                    // Game time is paused and frozen before the wait. The loop uses real-time
                    // waits and unscaled tweens, so it keeps running while paused.
                    GameSceneTime.EnablePauseAndFreeze(true);
                    // The wait is shown from the agenda, so the menu switches to agenda mode first
                    // when another mode is open.
                    if (MenuBase.currentMenuMode != MenuBaseModes.agenda) {
                        MenuBase.baseInstance.Initialisation(MenuBaseModes.agenda, false);
                    }
                    LaunchAcceleration();
                }
            }
        }
        
        /// <summary>
        /// Applies the one-off consequences of skipping time to every subsystem. It runs once per
        /// launch, before the first tick, and Xana is disabled first and notified of the skip last.
        /// </summary>
        public static void DoTimeSkipEffect()
        {
            Camps.xana.DisableXana(false, true);

            // The one-name array is handed to KillAllMonsters together with the kill request.
            LyokoGuideUtilities.KillAllMonsters(new string[] { "gardien" });
            LyokoGuerrierUtils.GetAllOutOfUnconsciousness();
            LyokoGuerrierUtils.RegainAllHpAndAp_IfInTower();
            LyokoGuerrierUtils.DisableTranslatedOnceValue();

            Scanner.OnTimeSkipped_OrMissionEnded();
            LaptopDynamic.BringBack_MissionFadeEnds_OrTimeSkip_OrFenleren();
            ProgramsF.TimeSkipAllFromClock();

            DangerLevelAlgorithm_SMap.instance.OnClockTimeSkip();
            DangerLevelAlgorithm_TMap.instance.OnClockTimeSkip();

            Skidbladnir.instance.OnClockTimeSkip();
            VarG.carthageParam.OnClockTimeSkip();

            Navskid.TimeSkipAllFromClock();
            Tour.TimeSkipAllFromClock();
            Supercalculateur.TimeSkipAllFromClock();

            Camps.xana.OnTimeSkipped_OrMissionEnded_Normal();
        }

        /// <summary>
        /// Does nothing unless a wait is running, so repeated calls are harmless. fromOutsideEvent
        /// is passed on to AgendaUpdater unchanged.
        /// </summary>
        public void StopAcceleration(bool fromOutsideEvent = false)
        {
            if (!isWaitingTime) {
                return;
            }

            isWaitingTime = false;
            LastHourDisplayed = 99;

            // Returns the pause background to its slow rotation; LaunchAcceleration raised it to
            // 0.5 during the wait.
            MenuBasePause.pauseInstance.backgroundMat.SetFloat(XanaSigleRotationSpeed, 0.06f);

            // Pending tweens on the source are killed so an unfinished fade-in cannot overlap this
            // one-second fade-out. The source is disabled only after the fade ends, and the fade
            // runs on unscaled time because the game is paused.
            loopSoundSource.DOKill();
            loopSoundSource.DOFade(0, 1).SetUpdate(true).OnComplete(delegate {
                loopSoundSource.enabled = false;
            });

            Debug.Log("WAIT ENDED");
            // The handle is null if no wait was ever launched.
            if (waitingLoopCC != null) {
                StopCoroutine(waitingLoopCC);
            }
            waitWidget.OnAccelerationStopped();
            // The fill effect is replaced by a white fade, killing any fill still running from the
            // last tick.
            RevertFx_Gradient();

            AgendaUpdater.OnAccelerationStopped(fromOutsideEvent);

            waitingAgendaAnim.SetActive(false);
            layoutAnimator.Play("waitingAgendaIdle", 1, 0);
        }

        /// <summary>
        /// Starts the wait: it resets the per-wait updater state and the hour sentinel, switches
        /// the menu into wait presentation, applies DoTimeSkipEffect, then starts the tick loop.
        /// </summary>
        private void LaunchAcceleration()
        {
            AgendaUpdater.hasRegenStuff = false;
            LastHourDisplayed = 99;

            MenuBasePause.pauseInstance.backgroundMat.SetFloat(XanaSigleRotationSpeed, 1f / 2f);

            gameObject.SetActive(true);
            loopSoundSource.enabled = true;

            loopSoundSource.DOKill();
            // A zero-duration fade sets full volume at once while still killing any running
            // fade-out.
            loopSoundSource.DOFade(1, 0f).SetUpdate(true);

            MenuBasePause.pauseInstance.DisplayFooter(false);
            MenuBasePause.pauseInstance.DisplayMenuTitle(false);

            waitWidget.DisplayWaitBtns(false);
            // Set before the coroutine starts, since WaitingLoop exits at once if this is false.
            isWaitingTime = true;
            waitWidget.waitButtonGroup.interactable = false;
            waitWidget.waitButtonGroup.blocksRaycasts = false;
            // Hidden here explicitly, because DisplayUnitSlotTarget refuses to show the cursor
            // from now on but can still hide it.
            DisplayUnitSlotTarget(false);

            DoTimeSkipEffect();

            waitingLoopCC = StartCoroutine(WaitingLoop());

            waitingAgendaAnim.SetActive(true);
            layoutAnimator.Play("waitingAgendaAnim", 1, 0);
        }
        /// <summary>
        /// One iteration per time unit: play the tick effects, wait animDuration real seconds,
        /// advance abstract time one unit, then refresh. With animDuration 0.75, the twelve units
        /// listed in UpdateTimeUnits take 9 real seconds.
        /// </summary>
        public IEnumerator WaitingLoop()
        {
            while (isWaitingTime)
            {
                if (Application.isEditor)
                    animDuration = 0.1f;

                waitWidget.clockMiniature.PlayFx(animDuration);
                PlayFx_Gradient(animDuration);

                // Real-time wait, so the pause and freeze set by TryLaunch do not stop the loop.
                yield return new WaitForSecondsRealtime(animDuration);

                // The day is read before advancing, to detect a tick that crosses into a new day.
                int _ref = TimeManager.ABSTRACT_TIME.dateTime.Day;
                TimeManager.ABSTRACT_TIME.AddTimeUnits(1, false);
                // A new day may change the agenda days, so the full bar refresh runs; within the
                // same day only the markers move.
                if (_ref != TimeManager.ABSTRACT_TIME.dateTime.Day)
                    UpdatePlanningBars(false);
                else
                    RegenerateTimeMarkers();

                Supercalculateur.TimeSkipOnTickClock();
            }
        }

        /// <summary>
        /// Maps an activity type to its sprite; schoolTrip uses the forest trip sprite, and any
        /// other unmapped type returns null.
        /// </summary>
        public Sprite GetActivityIcon(AgendaActivityType _activityType)
        {
            switch (_activityType)
            {
                case AgendaActivityType.classroom:
                    return classroom;
                case AgendaActivityType.concert:
                    return concert;
                case AgendaActivityType.detention:
                    return detention;
                case AgendaActivityType.schoolTrip:
                    return forestTrip;
                case AgendaActivityType.sportClass:
                    return sport;
                case AgendaActivityType.scienceClass:
                    return scienceClass;
                case AgendaActivityType.civicClass:
                    return civicClass;
                case AgendaActivityType.frenchClass:
                    return frenchClass;
                case AgendaActivityType.geographyClass:
                    return geographyClass;
                case AgendaActivityType.englishClass:
                    return englishClass;
                case AgendaActivityType.mathClass:
                    return mathClass;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null for none and for any character without a portrait sprite.
        /// </summary>
        public Sprite GetPortraitIcon(CharacterBase _charaName)
        {
            switch (_charaName)
            {
                case CharacterBase.aelita:
                    return aelita;
                case CharacterBase.odd:
                    return odd;
                case CharacterBase.ulrich:
                    return ulrich;
                case CharacterBase.yumi:
                    return yumi;
                case CharacterBase.william:
                    return william;
                case CharacterBase.sissi:
                    return sissi;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Warrior markers take the warrior's portrait, so they return null when called with the
        /// default CharacterBase.none. Unlisted marker types fall back to the white icon.
        /// </summary>
        public Sprite GetMarkerIcon(AgendaTimeMarkerType _markerType, CharacterBase _charaValue = CharacterBase.none)
        {
            switch (_markerType)
            {
                case AgendaTimeMarkerType.lwRecoverEnds:
                case AgendaTimeMarkerType.lwTiredEnds:
                case AgendaTimeMarkerType.lwExhaustedEnds:
                case AgendaTimeMarkerType.lwXanafiedReuse:
                    return GetPortraitIcon(_charaValue);
                case AgendaTimeMarkerType.buildEnds:
                    return whiteIcon;
                case AgendaTimeMarkerType.hyperscanEnds:
                    return whiteIcon;
                case AgendaTimeMarkerType.megascanRecompiled:
                    return greenIcon;
                case AgendaTimeMarkerType.rebootRecompiled:
                    return greenIcon;
                case AgendaTimeMarkerType.fenlerenRecompiled:
                    return greenIcon;
                case AgendaTimeMarkerType.netcontrolRecompiled:
                    return greenIcon;
                case AgendaTimeMarkerType.xanaCanReattack:
                case AgendaTimeMarkerType.xanaCanReattackBefore:
                case AgendaTimeMarkerType.xanaCanReattackAfter:
                    return xanaCanReattackIcon;
                case AgendaTimeMarkerType.xanaIsAttacking:
                    return xanaIsAttackingIcon;
                case AgendaTimeMarkerType.guardianCanBeReused:
                case AgendaTimeMarkerType.scyphozoaCanBeReused:
                    return xanaCanReattackIcon;
                case AgendaTimeMarkerType.programInstalled:
                case AgendaTimeMarkerType.programBurned:
                    return cdIcon;
                case AgendaTimeMarkerType.overbikeRecompiled:
                case AgendaTimeMarkerType.overboardRecompiled:
                case AgendaTimeMarkerType.overwingRecompiled:
                    return cyanIcon;
                default:
                    return whiteIcon;
            }
        }

        /// <summary>
        /// Tooltip colour per marker type; this grouping is close to, but not the same as,
        /// GetMarkerIcon's. The character argument is not read, and unlisted types get blue.
        /// </summary>
        public TooltipColor GetMarkerTooltipColor(AgendaTimeMarkerType _markerType, CharacterBase _charaValue = CharacterBase.none)
        {
            switch (_markerType)
            {
                case AgendaTimeMarkerType.lwXanafiedReuse:
                    return TooltipColor.purple;
                case AgendaTimeMarkerType.lwRecoverEnds:
                    return TooltipColor.yellow;
                case AgendaTimeMarkerType.lwTiredEnds:
                    return TooltipColor.orange;
                case AgendaTimeMarkerType.lwExhaustedEnds:
                    return TooltipColor.red;
                case AgendaTimeMarkerType.buildEnds:
                    return TooltipColor.white;
                case AgendaTimeMarkerType.hyperscanEnds:
                    return TooltipColor.white;
                case AgendaTimeMarkerType.megascanRecompiled:
                    return TooltipColor.green;
                case AgendaTimeMarkerType.rebootRecompiled:
                    return TooltipColor.green;
                case AgendaTimeMarkerType.fenlerenRecompiled:
                    return TooltipColor.green;
                case AgendaTimeMarkerType.netcontrolRecompiled:
                    return TooltipColor.green;
                case AgendaTimeMarkerType.xanaCanReattack:
                case AgendaTimeMarkerType.xanaCanReattackBefore:
                case AgendaTimeMarkerType.xanaCanReattackAfter:
                case AgendaTimeMarkerType.xanaIsAttacking:
                    return TooltipColor.red;
                case AgendaTimeMarkerType.guardianCanBeReused:
                case AgendaTimeMarkerType.scyphozoaCanBeReused:
                    return TooltipColor.red;
                case AgendaTimeMarkerType.programInstalled:
                case AgendaTimeMarkerType.programBurned:
                    return TooltipColor.pink;
                case AgendaTimeMarkerType.overbikeRecompiled:
                case AgendaTimeMarkerType.overboardRecompiled:
                case AgendaTimeMarkerType.overwingRecompiled:
                    return TooltipColor.cyan;
                default:
                    return TooltipColor.blue;
            }
        }

        /// <summary>
        /// The three plan purposes show only their own localised name; any other purpose is shown
        /// as a work session with its name on a second, smaller line.
        /// </summary>
        public void ShowWaitHover(DestinationPurpose purpose)
        {
            if (purpose == DestinationPurpose.planMission || purpose == DestinationPurpose.planCodeSession  || purpose == DestinationPurpose.planStudySession) {
                ShowWaitHover(MSG.GetWord(purpose.ToString()), false);
            }
            else {
                ShowWaitHover(MSG.GetWord("workSession") + "\n<size=90%>" + MSG.GetWord(purpose.ToString()) + "</size>", false);
            }
        }
        /// <summary>
        /// Unlike the private overload below, this panel opens even when an overlay is active.
        /// </summary>
        public void ShowWaitHover_NotYet(string txt)
        {
            waitWidget.waitHoverInfo_NoTime.SetActive(true);
            waitWidget.waitHoverInfo_NoTimeTXT.text = txt;
        }

        /// <summary>
        /// Hover text is only shown while no overlay is open, so an open overlay keeps its own
        /// display.
        /// </summary>
        void ShowWaitHover(string txt, bool showUnitSlot)
        {
            if (currentAgendaOverlay == DestinationPurpose.none) {
                waitWidget.waitHoverInfo.SetActive(true);
                waitWidget.waitHoverTXT.text = txt;
                if (showUnitSlot)
                    DisplayUnitSlotTarget(true);
            }
        }

        /// <summary>
        /// Creates a marker only for a non-null timer that is running, or that the caller flags to
        /// show anyway. An install marker without a CD content type is reported as critical info
        /// instead of being created.
        /// </summary>
        public void CreateNewTimeMarker(AgendaTimeMarkerType _markerType, TimeUnitDateManager _timeUnitTarget = null, CharacterBase _portrait = CharacterBase.none, CdContentType additionalCdInfo = CdContentType.NONE, bool canDisplayWithoutRunning = false)
        {
            if (_timeUnitTarget != null && (_timeUnitTarget.IsRUNNING() || canDisplayWithoutRunning))
            {
                if (_markerType == AgendaTimeMarkerType.programInstalled && additionalCdInfo == CdContentType.NONE) {
                    MSG.AffCriticalInfo("Trying to add a time Marker for UNKNOWN programInstalled, AbstractTime possibly got corrupted");
                }
                else {
                    AgendaTimeMarker.CreateNew(_markerType, _portrait, _timeUnitTarget, additionalCdInfo.ToString());
                }
            }
        }

      
        /// <summary>
        /// Rebuilds the twelve-line time unit column from evening to earlyEvening, alternating
        /// lighter and darker lines, with the current unit highlighted by GetTxt.
        /// </summary>
        public void UpdateTimeUnits()
        {
            timeUnitsTypesTXT.text =
                GetTxt(true, TimeUnitType.evening) +
                GetTxt(false, TimeUnitType.lateEvening) +
                GetTxt(true, TimeUnitType.dawn) +
                GetTxt(false, TimeUnitType.earlyMorning) +
                GetTxt(true, TimeUnitType.morning) +
                GetTxt(false, TimeUnitType.lateMorning) +
                GetTxt(true, TimeUnitType.midday) +
                GetTxt(false, TimeUnitType.earlyAfternoon) +
                GetTxt(true, TimeUnitType.afternoon) +
                GetTxt(false, TimeUnitType.lateAfternoon) +
                GetTxt(true, TimeUnitType.dusk) +
                GetTxt(false, TimeUnitType.earlyEvening);
        }

        /// <summary>
        /// base.Show runs first and the early returns below come after it, so before the scene
        /// finishes loading, or in a QuickScene, the overlay is shown but its content is not
        /// filled.
        /// </summary>
        public override void Show()
        {
            base.Show();

            //Ne display pas tant que ce n'est pas chargé;
            if (!GameScene.initEnd)
                return;

            MenuBasePause.pauseInstance.descr.gameObject.SetActive(false);

            UpdateTimeUnits();

            // Any overlay left open is closed at once, without animation or sound.
            HideOverlay(true);

            if (QuickScene.instance != null)
            {
                return;
            }

            if (PlayerAgenda.instance == null)
            {
                Debug.LogError("playerAgenda instance is NULL");
                return;
            }

            waitWidget.Show();
            DisplayUnitSlotTarget(false);

            // The story constant decides whether the hider covers the agenda; when it does, the
            // meters are turned off and the bars are not filled.
            storyModeHider.SetActive(StoryConstantList.GetREF(StoryConstantType.menuAgendaLocked).IsOn());
            currentLocationTXT.text = MSG.GetLocationTranslation(RealPlayerParametersV2.instance.GetLocationCached());

            // Only the Objective button line is re-initialised for agenda mode.
            foreach (ButtonLine _line in MenuBasePause.pauseInstance.listButtonLines)
            {
                if (_line.enm == BtnLineAction.Objective)
                {
                    _line.FromMenuButtonAction(BtnLineStatus.Init, MenuBaseModes.agenda);
                }
            }

            uiMeterGroup.SetAll(!storyModeHider.activeSelf);

            // UI init shit
            if (!storyModeHider.activeSelf)
                UpdatePlanningBars(true);

            // Moving to the last sibling draws the agenda above the other UI under the same
            // parent.
            transform.SetAsLastSibling();
            waitWidget.clockMiniature.DisplaySkipTimeBtn(true);
            MenuBase.DoLayoutIntroAnim(layoutAgenda.GetComponent<RectTransform>(), layoutAgenda);
        }

        /// <summary>
        /// Runs every frame once the scene is loaded. Hour bar and cursor tracking always happen,
        /// but the time-unit refresh, the hour check and base.Update run only during a wait, and
        /// base.Update only when AgendaUpdater.OnUpdate returns true.
        /// </summary>
        public override void Update()
        {
            if (!GameScene.initEnd)
                return;

            hourBarPosition.position = planningBars[0].GetUnitSlot(TimeManager.ABSTRACT_TIME.GetCurrentUnit()).position;

            if (IsAgendaAttackingDay()) {
                hourBarGradient.color = gradientRed;
                hourBarArrow.color = arrowRed;
            }
            else {
                hourBarGradient.color = gradientYellow;
                hourBarArrow.color = arrowYellow;
            }

            // The cursor points at the next unit, or further ahead by the gap the multiple overlay
            // requests when it is open.
            if (unitSlotTarget.gameObject.activeInHierarchy) {
                TimeUnitType nextTU;
                if (multipleOverlay.isActiveAndEnabled) {
                    nextTU = TimeManagerUtilities.GetNextUnitIn(TimeManager.ABSTRACT_TIME.GetCurrentUnit(), multipleOverlay.GetUnitSlotGapRequest());
                }
                else {
                    nextTU = TimeManagerUtilities.GetNextUnit(TimeManager.ABSTRACT_TIME.GetCurrentUnit());
                }
                // earlyEvening is the last unit of a day's column, so the next unit lies on the
                // following day's bar, planningBars[1].
                if (TimeManager.ABSTRACT_TIME.GetCurrentUnit() == TimeUnitType.earlyEvening) {
                    unitSlotTarget.position = planningBars[1].GetUnitSlot(nextTU).position;
                }
                else {
                    unitSlotTarget.position = planningBars[0].GetUnitSlot(nextTU).position;
                }
            }
            

            if (!isWaitingTime) {
                return;
            }

            UpdateTimeUnits();

            // Compares the real-time countdown hour with the last one seen. Any change after the
            // first recorded hour tells AgendaUpdater the location may have changed.
            if (TimeManager.REALTIME_countdowns.Hour != LastHourDisplayed)
            {
                if (LastHourDisplayed != 99)
                    AgendaUpdater.hasChangedLocation = true;

                LastHourDisplayed = TimeManager.REALTIME_countdowns.Hour;
            }

            if (!AgendaUpdater.OnUpdate())
                return;

            base.Update();
        }

        /// <summary>
        /// True only when the current time unit and day of year both match Xana's attack date. For
        /// example, attack at afternoon on day 120 is true at afternoon of day 120 and false at
        /// lateAfternoon or on day 121.
        /// </summary>
        public static bool IsAgendaAttackingDay()
        {
            return
                (
                    TimeManager.ABSTRACT_TIME.GetCurrentUnit() == Camps.xana.time_tillAttack.timeUnitDate.GetCurrentUnit() &&
                    TimeManager.ABSTRACT_TIME.dateTime.DayOfYear == Camps.xana.time_tillAttack.timeUnitDate.dateTime.DayOfYear
                );
        }

        /// <summary>
        /// All three are needed: the attack unit is now, the Xana earth attacks option is not zero,
        /// and the supercomputer's Lyoko build has created status.
        /// </summary>
        public static bool CanAutoEarthAttackToday()
        {
            return IsAgendaAttackingDay() &&
                LevelableOption.GetOp(GameOptionName.xanaEarthAttacks).currentValue != 0 &&
                VarG.scLyoko.GetStatus() == VirtualBuildStatus.created;
        }

        /// <summary>
        /// Minutes since midnight of the real-time countdown; 14:30 gives 14 × 60 + 30 = 870.
        /// </summary>
        public float GetTotalDayMinute()
        {
            float hoursInMinutes = 60 * TimeManager.REALTIME_countdowns.Hour;
            return TimeManager.REALTIME_countdowns.Minute + hoursInMinutes;
        }

        /// <summary>
        /// Returns to the plain agenda. direct jumps the animator to the end of the hide state with
        /// no sound; otherwise the hide animation plays from the start with its sound effect.
        /// </summary>
        public void HideOverlay(bool direct)
        {
            Debug.Log("HideOverlay AgendaDisplay");
            waitWidget.EnableInteractivity();
            currentAgendaOverlay = DestinationPurpose.none;
            waitWidget.Hide();

            waitWidget.warningMsg.SetActive(false);

            MenuBasePause.pauseInstance.title.text = MSG.GetWord("agenda");
            MenuBasePause.pauseInstance.layoutFooter.SetActive(true);

            if (direct)
            {   
                multipleOverlay.Hide(direct);
                createMissionOverlay.Hide(direct);
                layoutAnimator.Play("hideOverlayIdle", 0, 1f);
            }
            else {
                multipleOverlay.Hide(false);
                createMissionOverlay.Hide(false);
                layoutAnimator.Play("hideOverlay", 0, 0f);
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.agendaHideSubLayout);
            }

            DisplayUnitSlotTarget(false);
        }

        /// <summary>
        /// Coding, study and research ask for confirmation first. A mission launches at once when
        /// enough warriors are selected, otherwise it asks whether to go with an incomplete team.
        /// Other purposes do nothing.
        /// </summary>
        public void OnOverlayLaunchClick()
        {
            switch (currentAgendaOverlay)
            {
                case DestinationPurpose.planCodeSession:
                    PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "startCoding", OnCodingConfirmed, null);
                    break;
                case DestinationPurpose.planStudySession:
                    PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "startStudyingBook", OnStudyingConfirmed, null);
                    break;
                case DestinationPurpose.planResearchSession:
                    PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "startResearchingSubject", multipleOverlay.OnLaunchBtnClick, null);
                    break;
                case DestinationPurpose.planMission:
                    if (!createMissionOverlay.IsThereMinLWSelected())
                        PopupManager.DisplayYesNo(TypePopup.simpleYesNo, "startMissionAlone", OverlayConfirmIncompleteTeam, null);
                    else
                        createMissionOverlay.OnLaunchBtnClick();
                    break;
            }
        }
        void OverlayConfirmIncompleteTeam()
        {
            createMissionOverlay.OnLaunchBtnClick();
        }

        /// <summary>
        /// Both overlays are hidden at once before the requested one is set up, so only one is open
        /// at a time. Study, research and code sessions share the multiple overlay, filtered by
        /// book, no tag or FD tag.
        /// </summary>
        public void ShowOverlay(DestinationPurpose purpose, bool direct)
        {
            Debug.Log("ShowOverlay AgendaDisplay - " + purpose.ToString());

            waitWidget.DisableInteractivity();
            createMissionOverlay.Hide(true);
            multipleOverlay.Hide(true);
            
            currentAgendaOverlay = purpose;
            waitWidget.clockMiniature.DisplaySkipTimeBtn(false);

            MenuBasePause.pauseInstance.layoutFooter.SetActive(false);
            // The title uses the localisation key formed by the purpose name plus "Title".
            MenuBasePause.pauseInstance.title.text = MSG.GetWord(purpose.ToString() + "Title");

            switch (purpose)
            {
                case DestinationPurpose.planMission:
                    createMissionOverlay.Show();
                    break;

                case DestinationPurpose.planStudySession:
                    multipleOverlay.Setup(DestinationPurpose.planStudySession, ItemTag.BOOK);
                    multipleOverlay.Show();
                    break;

                case DestinationPurpose.planResearchSession:
                    multipleOverlay.Setup(purpose, ItemTag.NONE);
                    multipleOverlay.Show();
                    break;

                case DestinationPurpose.planCodeSession:
                    multipleOverlay.Setup(purpose, ItemTag.FD);
                    multipleOverlay.Show();
                    break;
            }

            if (direct) {
                layoutAnimator.Play("showOverlayIdle", 0,1);
            }
            else {
                layoutAnimator.Play("showOverlay", 0, 0);
                BanqueSonore.PlayOneShot_Menu(BanqueSonore.instance.data.agendaShowSubLayout);
            }

            // During a wait this request is ignored by DisplayUnitSlotTarget.
            DisplayUnitSlotTarget(true);
            UpdateLaunchClockBtn();
        }

        /// <summary>
        /// Checks are in priority order: a visible warning hides the launch button; so does a
        /// mission overlay while the wait animation is on; study and code sessions show it only if
        /// the overlay can start; everything else shows it.
        /// </summary>
        public void UpdateLaunchClockBtn()
        {
            if (waitWidget.warningMsg.activeInHierarchy) {
                waitWidget.clockMiniature.DisplayLaunchBtn(false);
            }
            else if (currentAgendaOverlay == DestinationPurpose.planMission && waitingAgendaAnim.activeSelf) {
                waitWidget.clockMiniature.DisplayLaunchBtn(false);
            }
            else if (currentAgendaOverlay == DestinationPurpose.planStudySession || currentAgendaOverlay == DestinationPurpose.planCodeSession)
            {
                if (!multipleOverlay.CanStart())
                    waitWidget.clockMiniature.DisplayLaunchBtn(false);
                else
                    waitWidget.clockMiniature.DisplayLaunchBtn(true);
            }
            else
                waitWidget.clockMiniature.DisplayLaunchBtn(true);
        }

        /// <summary>
        /// The cursor can always be hidden but cannot be shown during a wait. The clock's time
        /// cycle display follows the cursor state.
        /// </summary>
        public void DisplayUnitSlotTarget(bool onOff)
        {
            if (onOff && isWaitingTime)
                return;

            unitSlotTarget.gameObject.SetActive(onOff);
            waitWidget.clockMiniature.DisplayTimeCycle(onOff);
        }

        /// <summary>
        /// Linear search that returns the first bar for that weekday; if none matches, it logs an
        /// error and returns null.
        /// </summary>
        public PlanningBar GetPlanningBar(System.DayOfWeek _dayOfWeek)
        {
            foreach (PlanningBar item in planningBars)
            {
                if (item.dayOfWeek == _dayOfWeek)
                    return item;
            }
            Debug.LogError("couldn't find planningBar of _dayOfWeek" + _dayOfWeek);

            return null;
        }
        /// <summary>
        /// Same search keyed on day of year, with the same null result and error log when nothing
        /// matches.
        /// </summary>
        public PlanningBar GetPlanningBar(int _dayOfYear)
        {
            foreach (PlanningBar item in planningBars)
            {
                if (item.dayOfYear == _dayOfYear)
                    return item;
            }
            Debug.LogError("couldn't find planningBar of _dayOfYear" + _dayOfYear);

            return null;
        }

        public bool IsWaitingTime()
        {
            return isWaitingTime;
        }

        /// <summary>
        /// Per-tick fill effect: reset to empty and opaque, fill over the tick duration, then fade
        /// out. DOKill at the start cuts the previous tick's fade so tweens do not pile up.
        /// </summary>
        private void PlayFx_Gradient(float animDuration2)
        {
            hourBarFill.DOKill();
            hourBarFill.fillAmount = 0;
            hourBarFill.color = baseFillColor;
            hourBarFill.SetTransparency(1);
            hourBarFill.DOFillAmount(1, animDuration2).SetUpdate(true).OnComplete(MadeFadeHidePFX_Gradient);
        }

        private void MadeFadeHidePFX_Gradient()
        {
            hourBarFill.DOFade(0, 0.6f).SetUpdate(true);
        }

        /// <summary>
        /// End-of-wait effect: the fill turns white and fades out over 0.8 s after 0.1 s, on
        /// unscaled time.
        /// </summary>
        private void RevertFx_Gradient()
        {
            hourBarFill.DOKill();
            hourBarFill.color = Color.white;
            hourBarFill.DOFade(0, 0.8f).SetDelay(0.1f).SetUpdate(true);
        }

        /// <summary>
        /// Escape is handed to the pause menu, which decides what closing means.
        /// </summary>
        public override void OnEscapeInput()
        {
            MenuBasePause.pauseInstance.OnEscapeKey();
        }
    }
}
