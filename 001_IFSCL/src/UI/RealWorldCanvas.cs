/*
 * Drives the heads-up display of the real-world scene from a single canvas component whose static
 * instance the rest of the game calls. Notifier methods translate game events (objectives, items,
 * money, messages, time markers, research leads, newly found characters) into text and icons for
 * dedicated CentralNotifier widgets. Static getters report which overlays are open, and the
 * pointer methods use those answers, together with camera type, popups, fades and cutscenes, to
 * decide whether the first- or third-person pointer shows and which style and label it carries.
 * Awake registers the instance and hides every widget, Start initialises the remaining children
 * and starts a once-per-second alert poll, and Update drops a stale hovered element.
 */
using DG.Tweening;
using IFSCL.Cutscenes;
using IFSCL.Programs;
using IFSCL.RealWorld;
using Inventory = IFSCL.RealWorld.Inventory;
using LanvoVo;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Input = UnityEngine.Input;

namespace IFSCL.UI
{
    [RequireComponent(typeof(NotificationZone))]
    [RequireComponent(typeof(XanaMonsterAiInfo))]
    public class RealWorldCanvas : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake by the first canvas created while playing; static getters return false
        /// while it is null, so callers can query before the canvas exists.
        /// </summary>
        public static RealWorldCanvas instance;
        /// <summary>
        /// Fetched in Awake from this GameObject; SetVisible needs it, together with
        /// graphicRaycaster, to fade and block the whole canvas.
        /// </summary>
        CanvasGroup canvasGroup;
        /// <summary>
        /// Disabled by SetVisible(false) so a transparent canvas stops receiving clicks as well as
        /// drawing.
        /// </summary>
        GraphicRaycaster graphicRaycaster;

        public RealGainOverlay realGainOverlay;
        public InteractionOverlay interactionOverlay;
        public DestinationOverlay destinationOverlay;
        public InventoryOverlay inventoryOverlay;
        public QuickInventoryOverlay quickInventoryOverlay;
        public AssembleTeamScreen assembleTeamScreen;

        public GameObject fpsPointerContainer;

        public GameObject versionInfoContainer;
        public TextMeshProUGUI versionInfoTXT;

        public GameObject storyStepInfoContainer;
        public TextMeshProUGUI storyStepInfoTXT;

        /// <summary>
        /// The xana monster ai display object, placed on screen to indicate Xana
        /// Monster is around, and how far away it is.
        /// </summary>
        public XanaMonsterAiInfo xanaAiMonster;

        #region criticalPannel

        /// <summary>
        /// Parent of the critical, multiverse and debug info panels; AddCriticalMessage switches it
        /// on on demand.
        /// </summary>
        public GameObject debuggingPanels;

        // critical info list panel
        public GameObject criticalInfoPanel;
        /// <summary>The window that TeleportManager.OpenMenu opens after its fade.</summary>
        public GameObject quitWindow;
        /// <summary>
        /// Container whose direct children are the critical message entries; AddCriticalMessage
        /// scans them for duplicates and CheckCriticalLeft counts them.
        /// </summary>
        public GameObject criticalInfoArray;
        public GameObject criticalInfoPrefab;
        #endregion
        #region multiverse infos main panel
        public GameObject multiverseInfoPanel;
        public GameObject multiverseInfoArray;
        public GameObject multiverseInfoPrefab;
        #endregion
        #region debugging infos main panel
        public GameObject debugInfoPanel;
        public GameObject debugInfoArray;
        public GameObject debugInfoPrefab;
        #endregion

        public GameObject timerSlider;

        public DestinationFeedback destinationFeedback;

        public GameObject hoveringPanel;
        public TextMeshProUGUI hoveringTxt;
        public TextMeshProUGUI cursorStateTxt;

        public QuickInfoOverlay quickInfoOverlay;
        // The life pulse HUD that LifePulseManager shows, feeds and hides (field written from its caller).
        public LifePulseHud lifePulseHUD;

        [SerializeField] CentralNotifier objectiveNotifier;
        [SerializeField] CentralNotifier optionalObjectiveNotifier;

        [SerializeField] CentralNotifier webSuggestNotifier;
        [SerializeField] CentralNotifier librarySuggestNotifier;
        [SerializeField] CentralNotifier archivesSuggestNotifier;
        [SerializeField] CentralNotifier hermitageSuggestNotifier;

        [SerializeField] CentralNotifier trombinoscopeNotifier;

        [SerializeField] CentralNotifier timeMarkerNotifier;

        [SerializeField] CentralNotifier itemRetrievedNotifier;
        [SerializeField] CentralNotifier phoneSmsNotifier;
        [SerializeField] CentralNotifier addedToTeamNotifier;

        [SerializeField] CentralNotifier diaryStoppedNotifier;

        [SerializeField] CentralNotifier challengeCompletedNotifier;

        [SerializeField] CentralNotifier noMoreAlertNotifier;
        [SerializeField] CentralNotifier fileRecovered;
        [SerializeField] CentralNotifier holovisNotifier;
        [SerializeField] CentralNotifierFD fdCodingStatusNotifier;
        [SerializeField] CentralNotifierUiMeter meterChangeNotifier;

        public void DisplayMeterChange(UiMeterType meterType, int valueChange, float newValueAmount, float previousFillAmount)
        {
            // The meter type's enum name is passed as the label text, alongside the raw change and
            // the old and new fill amounts.
            meterChangeNotifier.Show(meterType.ToString(), valueChange, meterType, newValueAmount, previousFillAmount);
        }

        #region Notifier Scripts
        public GameObject alertQuickNotify;
        public AlertBar alertQuickNotifyContent;
        public AttackAlertNotifier attackAlertNotifier;

        public SneakingTimeNotifier sneakingTimeStartedNotifier;
        public SneakingTimeNotifier sneakingTimeFailedNotifier;

        public NotificationZone notifZone;
        public UiMeterGroup uiMeterGroup;

        public GameObject lowerCenterFdb;
        public TextMeshProUGUI lowerCenterFdbTXT;
        #endregion

        #region Signaleur

        public CanvasGroup atkFeedbackFps;

        public CommonTooltip tooltip;
        public Transform cursorTooltipTarget;

        // Pointeur
        public InteractionFeedback tpsPointer;
        /// <summary>
        /// Turned on while the radial menu is open and off when it closes, so clicks behind the
        /// menu are absorbed.
        /// </summary>
        public GameObject radialRaycastBlocker;

        #endregion

        #region SubManager
        public GameObject subtitlesManagers;
        public PointerCanvas fpsPointer;
        #endregion
        #region BubbleThought
        public BubbleThoughtManager btm;
        #endregion

        [FormerlySerializedAs("filtreFenleren")]
        public Image rttpFilter;
        public TMPro.TMP_ColorGradient pointerTextColorEnabled;
        public TMPro.TMP_ColorGradient pointerTextColorDisabled;

        public GameObject graphy;
        public GameObject debugAudioPanel;

        public PulsationOverlay pulsationOverlay;

        public FadeManager fadeManager;
        public GameObject blackLoading;
        public GameObject autoSaveFeedback;

        #region AutoSave
        /// <summary>
        /// Shows the save indicator and schedules HideAutoSave by name after 3 seconds; each call
        /// schedules its own hide, so the earliest pending one hides it.
        /// </summary>
        public void ShowAutoSaveFeedback()
        {
            autoSaveFeedback.SetActive(true);
            Invoke("HideAutoSave", 3);
        }

        void HideAutoSave()
        {
            autoSaveFeedback.SetActive(false);
        }
        #endregion
        #region Loading
        public void ShowBlackLoading()
        {
            blackLoading.gameObject.SetActive(true);
        }

        public void HideBlackLoading()
        {
            blackLoading.gameObject.SetActive(false);
        }
        #endregion

        /// <summary>
        /// Only story mode writes the step text; in other modes the label keeps whatever it held.
        /// </summary>
        public void UpdateStepTxt()
        {

            if (VarG.gameMode == GameMode.Story)
            {
                storyStepInfoTXT.text = "step: " + ChapterManager.currentStep.ToString();
            }
        }

        /// <summary>
        /// Each branch hides both the version and the story-step containers.
        /// </summary>
        public void DisplayBgTxt(bool displayOnOff = true)
        {
            if (displayOnOff)
            {
                if (!Application.isEditor)
                {
                    versionInfoContainer.SetActive(false);
                    storyStepInfoContainer.SetActive(false);
                }
                else
                {
                    versionInfoContainer.SetActive(false);
                    storyStepInfoContainer.SetActive(false);
                }
            }
            else
            {
                versionInfoContainer.SetActive(false);
                storyStepInfoContainer.SetActive(false);
            }
        }

        /// <summary>
        /// Receives every character released from stackedTrombi, including those dropped without a
        /// notifier.
        /// </summary>
        public List<CharacterBase> charactersFound = new List<CharacterBase>();
        /// <summary>
        /// Characters waiting to be announced; StackNewTrombi adds each at most once and entries
        /// are removed as they are released.
        /// </summary>
        public List<CharacterBase> stackedTrombi = new List<CharacterBase>();

        /// <summary>
        /// True for exactly nine characters; ReleaseTrombinoscopeStack uses it to skip their
        /// announcement unless the played unit is waldo or taldalor.
        /// </summary>
        public static bool IsCharacterCarthageOnly(CharacterBase c)
        {
            return c == CharacterBase.taldalor || c == CharacterBase.teddy || c == CharacterBase.kiwi || c == CharacterBase.epictetus || c == CharacterBase.jim || c == CharacterBase.stolz || c == CharacterBase.guy || c == CharacterBase.link || c == CharacterBase.luther;
        }

        /// <summary>
        /// Queues the character without duplicates and releases the whole queue at once unless a
        /// cutscene is playing, in which case the queue waits for a later release.
        /// </summary>
        public void StackNewTrombi(CharacterBase b)
        {
            if (!stackedTrombi.Contains(b))
            {
                stackedTrombi.Add(b);
            }
            if (!CutsceneManager.IsPlayingCutscene())
            {
                ReleaseTrombinoscopeStack();
            }
        }

        /// <summary>
        /// Walks the stack from the end so that removing the current entry never shifts the entries
        /// still to visit. Example with stack [A, B], B Carthage-only and the played unit neither
        /// waldo nor taldalor: at i = 1 B goes to charactersFound and is removed directly; at i = 0
        /// A goes to charactersFound and DisplayTrombinoscope removes it and shows its notifier,
        /// leaving the stack empty.
        /// </summary>
        public void ReleaseTrombinoscopeStack()
        {
            for (int i = stackedTrombi.Count - 1; i >= 0; i--)
            {
                charactersFound.Add(stackedTrombi[i]);
                // Characters for which IsCharacterCarthageOnly is true are dropped without a
                // notifier unless the played unit is waldo or taldalor. They are removed here because
                // they never reach DisplayTrombinoscope.
                if (RealPlayerParametersV2.instance.playedUnit.character != CharacterBase.waldo && RealPlayerParametersV2.instance.playedUnit.character != CharacterBase.taldalor && IsCharacterCarthageOnly(stackedTrombi[i]))
                {
                    stackedTrombi.Remove(stackedTrombi[i]);
                    continue;
                }
                // DisplayTrombinoscope removes this entry by value, which is why no removal
                // happens on this path; the index is read before that call, so the removal does
                // not disturb it.
                instance.DisplayTrombinoscope(stackedTrombi[i]);
            }
        }

        public void DisplayObjectiveNotifier(GameObjectiveInstance _i)
        {
            objectiveNotifier.Show(MSG.GetWord("newGameObjective"), _i.objectiveRef.GetTranslatedName());
        }

        public void DisplayOptionalObjectiveNotifier(GameObjectiveInstance _i)
        {
            optionalObjectiveNotifier.Show(MSG.GetWord("newOptionalGameObjective"), _i.objectiveRef.GetTranslatedName());
        }

        public void DisplayChallengeCompleteNotifier(GameObjectiveInstance _i)
        {
            challengeCompletedNotifier.Show(MSG.GetWord("challengeCompleted"), _i.objectiveRef.GetTranslatedName());
        }

        /// <summary>
        /// Given and retrieved items share one notifier, so the icon is swapped before each Show to
        /// match the item just reported.
        /// </summary>
        public void DisplayItemGivenNotifier(Inventory.InventoryItem _item)
        {
            itemRetrievedNotifier.icon.sprite = _item.itemSprite;
            itemRetrievedNotifier.Show(MSG.GetWord("itemGiven"), _item.GetTranslatedName());
        }

        public void DisplayItemRetrievedNotifier(Inventory.InventoryItem _item)
        {
            itemRetrievedNotifier.icon.sprite = _item.itemSprite;
            itemRetrievedNotifier.Show(MSG.GetWord("itemRetrieved"), _item.GetTranslatedName());
        }

        /// <summary>
        /// Money gained (InventoryMoney.Add): the retrieved-item notifier with the pocket-money
        /// icon and the amount (helper real).
        /// </summary>
        public void DisplayGainMoneyNotifier(int _money)
        {
            // Looks the pocket-money item up by its enum name to borrow its icon and translated
            // name. For _money = 25 the second line reads "+25 " followed by that name.
            Inventory.InventoryItem pocketMoney = Inventory.InventoryItem.GetByName(Inv.pocketMoney.ToString());
            itemRetrievedNotifier.icon.sprite = pocketMoney.itemSprite;
            itemRetrievedNotifier.Show(MSG.GetWord("itemRetrieved"), "+" + _money + " " + pocketMoney.GetTranslatedName());
        }

        /// <summary>
        /// Messages arriving during any cutscene, in any game mode, are dropped rather than queued;
        /// other notifiers only check cutscenes in story mode.
        /// </summary>
        public void DisplayPhoneSmsNotifier(CharacterBase _origin, string smsContentTranslated)
        {
            if (CutsceneManager.IsPlayingCutscene())
            {
                return;
            }
            Debug.Log("DisplayPhoneSmsNotifier " + _origin.ToString());
            // The sender's portrait is chosen with the average earth costume type, and the title
            // replaces [X] in the translated template with the sender's translated name.
            phoneSmsNotifier.icon.sprite = SpriteSheet.GetHintPortrait(_origin, VarG.otherData.averageEarthCostumeType);
            phoneSmsNotifier.Show(
                MSG.GetWord("smsFromX").Replace("[X]", RealUnit.GetByCharacter(_origin).nomTraduit), smsContentTranslated);
        }

        public void DisplayAddedToTeam(CharacterBase _origin)
        {
            // Shows the text first and then sets the portrait sprite on the already shown
            // notifier.
            addedToTeamNotifier.Show(MSG.GetWord("teamMemberAdded"), RealUnit.GetByCharacter(_origin).nomTraduit);
            addedToTeamNotifier.icon.sprite = SpriteSheet.GetHintPortrait(_origin, VarG.otherData.averageEarthCostumeType);
        }

        public void DisplayDiaryStopped()
        {
            diaryStoppedNotifier.Show(MSG.GetWord("videoPlaybackStopped"), "");
        }

        /// <summary>
        /// Returns without showing anything when time-marker notifications are switched off in
        /// settings or the game is in story mode.
        /// </summary>
        public void DisplayTimeMarkerNotifier(AgendaTimeMarkerType markerType, string additionalParam = "")
        {
            if (!Save.SavedSettingsOptions.timeMarkerNotifs.ToBool() || VarG.gameMode == GameMode.Story)
            {
                return;
            }
            Debug.Log("TIME MARKER NOTIFIER ADDED: " + markerType.ToString());
            // The tooltip key is "tm_" plus the marker name; for the four lw* marker types below,
            // [X] in that text is replaced by additionalParam with its first letter uppercased.
            string text = MSG.GetTooltip("tm_" + markerType.ToString());
            switch (markerType)
            {
                case AgendaTimeMarkerType.lwRecoverEnds:
                case AgendaTimeMarkerType.lwTiredEnds:
                case AgendaTimeMarkerType.lwExhaustedEnds:
                case AgendaTimeMarkerType.lwXanafiedReuse:
                    text = text.Replace("[X]", (additionalParam).UppercaseFirst());
                    break;
            }
            timeMarkerNotifier.Show(MSG.GetWord("newAgendaMarker"), text);
        }

        public void DisplayNoMoreAlertNotifier()
        {
            noMoreAlertNotifier.Show(MSG.GetWord("noMoreAlerts"), MSG.GetWord("youCanEndMission"));
        }

        /// <summary>
        /// Skipped during story-mode cutscenes, and only shown when the notifier is not already
        /// active, so repeated calls while it is up do nothing.
        /// </summary>
        public void TryDisplayNoMoreAlerts()
        {
            if (VarG.gameMode == GameMode.Story && CutsceneManager.IsPlayingCutscene())
            {
                return;
            }
            if (!noMoreAlertNotifier.isActiveAndEnabled)
            {
                DisplayNoMoreAlertNotifier();
                noMoreAlertNotifier.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only the first lead of the subject is examined. A web-search lead shows the web
        /// notifier, and a search-in lead picks the hermitage, admin archives or library notifier
        /// by location. A subject with no leads, any other lead type or any other location only
        /// logs a debug line.
        /// </summary>
        public void DisplayWebSuggestionNotifier(ResearchSubject _researchSubject)
        {
            if (_researchSubject.leads.Count == 0)
            {
                MSG.AffDebugInfo("No lead could be found for researchSubject " + _researchSubject.nomTraduit);
            }
            else if (_researchSubject.leads[0].leadType == ResearchLeadType.webSearch)
            {
                // The web notifier shows the name returned by
                // GetLeadWeb(false).GetUnderSubjectName_Translated(); the location notifiers below
                // show the subject's translated name.
                webSuggestNotifier.Show(MSG.GetWord("webSearch").UppercaseFirst(), _researchSubject.GetLeadWeb(false).GetUnderSubjectName_Translated().UppercaseFirst());
            }
            else
            {
                if (_researchSubject.leads[0].leadType != ResearchLeadType.searchIn)
                {
                    MSG.AffDebugInfo("leadType " + _researchSubject.leads[0].leadType.ToString() + " for researchSubject " + _researchSubject.nomTraduit + " not yet supported");
                    return;
                }
                if (_researchSubject.leads[0].searchIn == LocationProperty.hermitage)
                {
                    hermitageSuggestNotifier.Show(MSG.GetWord("hermitageSearch").UppercaseFirst(), _researchSubject.nomTraduit.UppercaseFirst());
                    return;
                }
                if (_researchSubject.leads[0].searchIn == LocationProperty.adminArchives)
                {
                    archivesSuggestNotifier.Show(MSG.GetWord("archivesSearch").UppercaseFirst(), _researchSubject.nomTraduit.UppercaseFirst());
                    return;
                }
                if (_researchSubject.leads[0].searchIn == LocationProperty.library)
                {
                    librarySuggestNotifier.Show(MSG.GetWord("librarySearch").UppercaseFirst(), _researchSubject.nomTraduit.UppercaseFirst());
                    return;
                }
                MSG.AffDebugInfo("leadSearchIn " + _researchSubject.leads[0].searchIn.ToString() + " for researchSubject " + _researchSubject.nomTraduit + " not yet supported");
            }
        }

        // Audio Pour le Profiler
        public static void UpdateAudioPanelVisibility()
        {
            if (instance)
            {
                // Mirrors the debug log list's audio flag; does nothing before the canvas exists.
                instance.debugAudioPanel.SetActive(DebugLogList.instance.displayAudioDebug);
            }
        }

        /// <summary>
        /// Logs the message as an error in every case; outside play mode the panel is not touched.
        /// </summary>
        public void AddCriticalMessage(string msg = "")
        {
            Debug.LogError(msg);

            if (!Application.isPlaying)
            {
                return;
            }

            if (!debuggingPanels.activeSelf)
                debuggingPanels.SetActive(true);

            // GetComponentInChildren<Transform> returns the array's own Transform, and enumerating
            // a Transform visits its direct children, so this compares the new message with each
            // existing entry's text and returns on an identical one.
            foreach (Transform child in criticalInfoArray.GetComponentInChildren<Transform>(true))
            {
                if (child.GetComponentInChildren<TextMeshProUGUI>(true).text == msg)
                {
                    return;
                }
            }
            // Parents the new entry under the array and sets its text.
            var errorIcon = Instantiate<GameObject>(criticalInfoPrefab, criticalInfoArray.transform);
            errorIcon.GetComponentInChildren<TextMeshProUGUI>(true).text = msg;

            // Two click listeners: the first destroys the entry, the second starts
            // CheckCriticalLeft on this canvas, which keeps running after the entry is gone.
            errorIcon.GetComponentInChildren<Button>(true).onClick.AddListener(() => Destroy(errorIcon));

            errorIcon.GetComponentInChildren<Button>(true).onClick.AddListener(() =>
            {
                StartCoroutine(CheckCriticalLeft());
            });

            errorIcon.SetActive(true);
            criticalInfoPanel.SetActive(true);
        }

        /// <summary>
        /// The half-second wait lets the deferred Destroy of the clicked entry complete before
        /// counting; the panel closes once the array has one child or fewer.
        /// </summary>
        public IEnumerator CheckCriticalLeft()
        {
            yield return new WaitForSeconds(.5f);

            Debug.Log("CheckCriticalLeft");
            //if left, disable the bar
            if (criticalInfoArray.GetComponentInChildren<Transform>(true).childCount <= 1)
            {
                criticalInfoPanel.SetActive(false);
            }
        }

        #region Transparency
        public void Enable(bool onOff)
        {
        }

        public void SetVisible(bool onOff)
        {
            graphicRaycaster.enabled = onOff;
            if (onOff)
            {
                canvasGroup.alpha = 1;
            }
            else
            {
                canvasGroup.alpha = 0;
            }
        }

        /// <summary>
        /// A speed of 0 kills any running fade and snaps the feedback to invisible. Any other speed
        /// starts a one-second fade to full only when alpha is exactly 0, so calls that come in
        /// while the fade is under way, with alpha already above 0, do not restart it.
        /// </summary>
        public void UpdateAtkScreen(float _speed)
        {
            // 0 = stop speeding
            if (_speed == 0)
            {
                atkFeedbackFps.DOKill();
                atkFeedbackFps.alpha = 0;
                return;
            }

            if (atkFeedbackFps.alpha == 0f)
            {
                atkFeedbackFps.DOKill();
                atkFeedbackFps.DOFade(1, 1);
            }
        }
        #endregion
        #region Getters
        /// <summary>
        /// Each getter below returns false when no canvas instance exists, so callers can query
        /// freely during scene setup or teardown.
        /// </summary>
        public static bool IsGainOverlayVisible()
        {
            if (!instance)
            {
                return false;
            }

            if (instance.realGainOverlay.IsDisplayed())
            {
                return true;
            }
            return false;
        }

        public static bool IsInteractionOverlayVisible()
        {
            if (!instance)
            {
                return false;
            }

            if (instance.interactionOverlay.IsDisplayed())
            {
                return true;
            }

            return false;
        }

        public static bool IsAssembleTeamVisible()
        {
            if (!instance)
            {
                return false;
            }

            if (instance.assembleTeamScreen.gameObject.activeSelf)
            {
                return true;
            }

            return false;
        }

        public static bool IsAttackAlertNotifierVisible()
        {
            if (!instance)
            {
                return false;
            }
            return instance.attackAlertNotifier.gameObject.activeSelf;
        }

        public static bool IsSneakingTimeNotifierVisible()
        {
            if (!instance)
            {
                return false;
            }

            if (instance.sneakingTimeStartedNotifier.gameObject.activeSelf || instance.sneakingTimeFailedNotifier.gameObject.activeSelf)
            {
                return true;
            }
            return false;
        }

        public static bool IsAssembleTeamOrAlertVisible()
        {
            if (!instance)
            {
                return false;
            }
            if (instance.assembleTeamScreen.gameObject.activeSelf || instance.attackAlertNotifier.gameObject.activeSelf)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts the five main overlays plus both sneaking-time notifiers; the assemble-team
        /// screen and the attack alert are checked separately by IsAssembleTeamOrAlertVisible.
        /// </summary>
        public static bool IsAnyOverlayVisible()
        {
            if (!instance)
            {
                return false;
            }

            if (instance.realGainOverlay.IsDisplayed() || instance.interactionOverlay.IsDisplayed() ||
                instance.destinationOverlay.IsDisplayed() || instance.inventoryOverlay.IsDisplayed() ||
                instance.quickInventoryOverlay.IsDisplayed() || instance.sneakingTimeFailedNotifier.IsDisplayed() ||
                instance.sneakingTimeStartedNotifier.IsDisplayed())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when one of the five main overlays is both displayed and flagged to freeze
        /// time; the sneaking-time notifiers are not considered here.
        /// </summary>
        public static bool IsAnyFreezeTimeOverlay_Displayed()
        {
            if (instance == null)
            {
                return false;
            }
            if (instance.realGainOverlay.IsDisplayed() && instance.realGainOverlay.freezeTime)
            {
                return true;
            }
            if (instance.interactionOverlay.IsDisplayed() && instance.interactionOverlay.freezeTime)
            {
                return true;
            }
            if (instance.destinationOverlay.IsDisplayed() && instance.destinationOverlay.freezeTime)
            {
                return true;
            }
            if (instance.inventoryOverlay.IsDisplayed() && instance.inventoryOverlay.freezeTime)
            {
                return true;
            }
            if (instance.quickInventoryOverlay.IsDisplayed() && instance.quickInventoryOverlay.freezeTime)
            {
                return true;
            }
            return false;
        }

        public ItemTag GetInteractionOverlayTag()
        {
            return interactionOverlay.currentItemTag;
        }
        #endregion

        #region NotificationZone Handler
        /// <summary>
        /// Static entry point that re-evaluates the third-person pointer on the current instance
        /// after the gain overlay hides.
        /// </summary>
        public static void OnHideGainOverlay()
        {
            instance.CheckTpsPointerVisibility();
        }

        public void OnDisplayingOverlayComplete()
        {
            CheckTpsPointerVisibility();
        }

        public void OnHidingOverlayComplete()
        {
            CheckTpsPointerVisibility();
        }

        /// <summary>
        /// Deactivates the notification zone's GameObject outright and hides quick info, alerts and
        /// objective notifiers immediately; the third-person pointer is hidden without
        /// re-evaluating the other conditions.
        /// </summary>
        public void OnCutsceneStarted()
        {
            if (notifZone)
            {
                notifZone.gameObject.SetActive(false);
            }
            quickInfoOverlay.Display(false, false);
            alertQuickNotify.SetActive(false);
            objectiveNotifier.Hide(true);
            optionalObjectiveNotifier.Hide(true);
            TempHideTpsPointer();
        }

        /// <summary>
        /// Restores the notification zone through UpdateVisibility(false) rather than reactivating
        /// it directly, then lets the pointer checks decide whether the third-person pointer comes
        /// back.
        /// </summary>
        public void OnCutsceneEnded()
        {
            if (notifZone)
            {
                notifZone.UpdateVisibility(false);
            }
            CheckTpsPointerVisibility();
        }

        public void OnKnockOutCalled()
        {
            HideInteractionOverlay(true);
            objectiveNotifier.Hide(true);
            optionalObjectiveNotifier.Hide(true);
            CheckTpsPointerVisibility();
        }
        #endregion
        #region Gestion Painter Alert
        /// <summary>
        /// Ignored while the system loading screen is up; otherwise animates the pointer of the
        /// current camera, and a pupitre camera animates neither.
        /// </summary>
        public void OnClick()
        {
            if (SystemWorldCanvas.IsLoadingScreenVisible())
            {
                return;
            }
            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                fpsPointer.AnimatePointer();
            }
            else if (CameraBrain.instance.realCameraType == RealCameraType.tps)
            {
                tpsPointer.AnimatePointer();
            }
        }
        #endregion
        #region Gestion Bulle Pensée


        /// <summary>
        /// Removes the character from the pending stack before showing it, so a direct call and
        /// ReleaseTrombinoscopeStack both leave the stack without it.
        /// </summary>
        public void DisplayTrombinoscope(CharacterBase _character)
        {
            stackedTrombi.Remove(_character);
            trombinoscopeNotifier.Show("Trombinoscope", RealUnit.GetByCharacter(_character).nomTraduit);
        }
        #endregion

        #region Gestion Tooltip
        /// <summary>
        /// The first-person pointer hides while any popup, the radial menu, a fade, an overlay, the
        /// assemble-team screen or attack alert, or a knock-out sequence is active, and shows
        /// otherwise.
        /// </summary>
        public void CheckFpsPointerVisibility()
        {
            if (PopupManager.IsTherePopupActivated(false) || RadialMenuV2.IsDisplayed() || FadeManager.IsFadingScreen() ||
                IsAnyOverlayVisible() || IsAssembleTeamOrAlertVisible() || KnockOutSequence.IsPlaying())
            {
                fpsPointer.Hide();
            }
            else
            {
                fpsPointer.Show();
            }
        }
        #endregion

        #region Gestion Pointeur
        public void TempHideTpsPointer()
        {
            tpsPointer.HideTemp("HIDE TPS FEEDBACK");
        }

        /// <summary>
        /// Conditions are checked in order and the first match hides the pointer with its own
        /// reason string; only when none applies is the pointer unhidden. Nothing is done while the
        /// application is quitting.
        /// </summary>
        public void CheckTpsPointerVisibility()
        {
            if (VarG.isQuittingApplication) return;

            if (RadialMenuV2.IsDisplayed() || IsAnyOverlayVisible() || IsAssembleTeamOrAlertVisible() || KnockOutSequence.IsPlaying() || ReadmeOverlay.IsVisible())
            {
                tpsPointer.HideTemp("HIDE TPS FEEDBACK");
            }
            else if (PopupManager.IsTherePopupActivated(true))
            {
                tpsPointer.HideTemp("HIDE TPS FEEDBACK (popupActivated)");
            }
            else if (CameraBrain.instance.realCameraType != RealCameraType.tps)
            {
                tpsPointer.HideTemp("HHIDE TPS FEEDBACK (camera not TPS)");
            }
            else if (FadeManager.IsFadingScreen())
            {
                tpsPointer.HideTemp("HIDE TPS FEEDBACK (screenIsFading)");
            }
            else
            {
                DebugLogList.LogTpsFeedback("SHOW HIDE TPS FEEDBACK");
                tpsPointer.UnhideTemp();
            }
        }

        /// <summary>
        /// Picks the pointer style and label for a hovered element. Talk, Observe, WakeUp and
        /// Listen use their lowercased enum name as the word key, for example Listen gives
        /// "listen", and the laptop and chair styles use fixed keys. All other styles fall to the
        /// item logic below.
        /// </summary>
        public void AutoSetPointer(InteractiveElement iE, Inventory.InventoryItem itemRef, Inventory.InventoryItem itemOverride, PointerStyle overrideDefaultPointerOnHover, PupitreType pupitreType, LocationProperty toLoc = LocationProperty.none)
        {
            bool IsInterfaceItem()
            {
                if (itemOverride != null)
                {
                    return itemOverride.nom == "scInterface" || itemOverride.nom == "lpInterface" || itemOverride.nom == "pcInterface" || itemOverride.nom == "caInterface" || itemOverride.nom == "icInterface";
                }
                return itemRef.nom == "scInterface" || itemRef.nom == "lpInterface" || itemRef.nom == "pcInterface" || itemRef.nom == "caInterface" || itemRef.nom == "icInterface";
            }

            // The pointer is drawn greyed when the element spawns a laptop manually but no laptop
            // instance is possessed.
            bool greyMode = iE.interactiveEventType == InteractiveEventType.spawnLaptopManually && !Inventory.InventoryManager.IsItemInstancePossessed("laptop");
            switch (overrideDefaultPointerOnHover)
            {
                case PointerStyle.Talk:
                case PointerStyle.Observe:
                case PointerStyle.WakeUp:
                case PointerStyle.Listen:
                    SetPointerStyle(overrideDefaultPointerOnHover, MSG.GetWord(overrideDefaultPointerOnHover.ToString().ToLower()), greyMode);
                    return;
                case PointerStyle.SelectLaptop:
                    SetPointerStyle(overrideDefaultPointerOnHover, MSG.GetWord("setupLaptop"), greyMode);
                    return;
                case PointerStyle.CloseLaptop:
                    SetPointerStyle(overrideDefaultPointerOnHover, MSG.GetWord("close"), greyMode);
                    return;
                case PointerStyle.OpenLaptop:
                    SetPointerStyle(overrideDefaultPointerOnHover, MSG.GetWord("open"), greyMode);
                    return;
                case PointerStyle.SitChair:
                    SetPointerStyle(overrideDefaultPointerOnHover, MSG.GetWord("sitchair"), greyMode);
                    return;
                default:
                    // An item override replaces itemRef for everything that follows, so the door
                    // branch below can still tell the two cases apart only through itemOverride.
                    if (itemOverride != null)
                    {
                        itemRef = itemOverride;
                    }

                    if (itemRef != null)
                    {
                        if (overrideDefaultPointerOnHover != PointerStyle.None)
                        {
                            SetPointerStyle(overrideDefaultPointerOnHover, iE.GetTranslatedName(), greyMode);
                            return;
                        }

                        // For the five interface items, a shut-down pupitre offers BootComputer
                        // and any other status offers EnterInterface; without a GameScene no style
                        // is set.
                        if (IsInterfaceItem())
                        {
                            if (GameScene.Instance)
                            {
                                if (Pupitre.GetByPupitreType(pupitreType).GetStatus() == BootStatus.shutdown)
                                {
                                    SetPointerStyle(PointerStyle.BootComputer, iE.GetTranslatedName(), greyMode);
                                }
                                else
                                {
                                    SetPointerStyle(PointerStyle.EnterInterface, iE.GetTranslatedName(), greyMode);
                                }
                            }
                        }
                        else if (iE.IsDoor() && toLoc != LocationProperty.none)
                        {
                            if (itemOverride != null)
                            {
                                SetPointerStyle(itemRef.pointerOnHover, iE.GetTranslatedName(), greyMode);
                            }
                            else
                            {
                                // The label comes from the destination's lowercased name with
                                // "damaged" removed, so a damaged location and its intact
                                // counterpart share one translated name.
                                SetPointerStyle(itemRef.pointerOnHover, MSG.GetName(toLoc.ToString().ToLower().Replace("damaged", "")), greyMode);
                            }
                        }
                        else
                        {
                            SetPointerStyle(itemRef.pointerOnHover, iE.GetTranslatedName(), greyMode);
                        }
                    }
                    else if (overrideDefaultPointerOnHover != PointerStyle.None)
                    {
                        SetPointerStyle(overrideDefaultPointerOnHover, iE.GetTranslatedName(), greyMode);
                    }
                    return;
            }
        }

        /// <summary>
        /// Uses the element's own item, override, pointer style and destination, with no pupitre
        /// type.
        /// </summary>
        public void IE_Colision(InteractiveElement iE)
        {
            DebugLogList.LogTpsFeedback(iE.name + " - Show");
            AutoSetPointer(iE, iE.itemRef, iE.GetItemOverride(), iE.overrideDefaultPointerOnHover, PupitreType.NONE, iE.toLoc);
        }

        /// <summary>
        /// The loading-screen check only blocks real styles, so None still clears the pointers
        /// while loading; a restart blocks everything. WakeUp is drawn as Use, though its label was
        /// already chosen by AutoSetPointer.
        /// </summary>
        public void SetPointerStyle(PointerStyle _pointerType, string _texte = "", bool greyMode = false)
        {
            if (RAZ.restarting || _pointerType != PointerStyle.None && SystemWorldCanvas.IsLoadingScreenVisible())
            {
                return;
            }

            // Skips styling in a game scene until all programs have been created.
            if (GameScene.Instance != null && !ProgramsF.allCreated)
            {
                return;
            }

            if (_pointerType == PointerStyle.WakeUp)
            {
                _pointerType = PointerStyle.Use;
            }

            // None is sent to both pointers so the one on screen is cleared whichever camera is
            // active; real styles go only to the first-person pointer in fps and to the
            // third-person pointer for every other camera type.
            if (_pointerType == PointerStyle.None)
            {
                fpsPointer.SetPointerVisual(_pointerType, _texte, greyMode);
                tpsPointer.SetPointerVisual(_pointerType, _texte, greyMode);
                return;
            }

            if (CameraBrain.instance.realCameraType == RealCameraType.fps)
            {
                fpsPointer.SetPointerVisual(_pointerType, _texte, greyMode);
            }
            else
            {
                tpsPointer.SetPointerVisual(_pointerType, _texte, greyMode);
            }
        }
        #endregion

        /// <summary>
        /// Updates the quick alerts once per second; the loop ends once the component is disabled,
        /// checked after each one-second wait.
        /// </summary>
        public IEnumerator CheckQuickNewAlert()
        {
            while (enabled)
            {
                quickInfoOverlay.alertsManager.DoUpdate();
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Both branches keep the Xana monster indicator inactive.
        /// </summary>
        public void Update()
        {
            if (RealUnitUtilities.latestXanaMonsterCreated != null)
            {
                xanaAiMonster.gameObject.SetActive(false);
            }
            else
            {
                xanaAiMonster.gameObject.SetActive(false);
            }
            // Casts a 4-unit ray from the camera along its forward axis on the interaction layer;
            // when it hits an interactive element other than the last hovered one, the old hover
            // is cleared.
            if (InteractiveElement.lastHovered != null && Physics.Raycast(CameraBrain.instance.cam.transform.position, CameraBrain.instance.cam.transform.forward, out RaycastHit hitInfo, 4, LayerMaskParameterList.instance.interactLayerMask.value) && hitInfo.collider.GetComponent<InteractiveElement>() && hitInfo.collider.GetComponent<InteractiveElement>() != InteractiveElement.lastHovered)
            {
                InteractiveElement.KillLastHovered();
            }
        }

        #region Element Importants
        /// <summary>
        /// The multi-action overlay links the numpad display; the single-action overload below
        /// clears that link and links an interactive element instead.
        /// </summary>
        public void DisplayInteractionOverlay(InteractionOverlayActions[] actions, NumpadDisplay _eDisplay = null, string subTitle = "", string subTitle2 = "")
        {
            interactionOverlay.Show(actions, subTitle, subTitle2);
            interactionOverlay.LinkElevatorDisplay(_eDisplay);
        }

        public void DisplayInteractionOverlay(InteractionOverlayActions action, InteractiveElement _interactiveElement = null, string subTitle = "", string subTitle2 = "")
        {
            interactionOverlay.Show(action, subTitle, subTitle2);
            interactionOverlay.LinkElevatorDisplay(null);
            interactionOverlay.LinkInteractiveElement(_interactiveElement);
        }

        public void HideInteractionOverlay(bool direct = false)
        {
            interactionOverlay.Hide(direct);
        }

        public void ShowLowerCenterFeedback(string translatedTXT)
        {
            lowerCenterFdbTXT.text = translatedTXT;
            lowerCenterFdb.SetActive(true);
        }

        public void HideLowerCenterFeedback()
        {
            lowerCenterFdb.SetActive(false);
        }

        /// <summary>
        /// Runs after Awake has set up the instance, initialising the bubble thoughts, tooltip and
        /// interaction overlay before starting the alert poll.
        /// </summary>
        public void Start()
        {
            btm.Init();
            tooltip.Hide(true);
            interactionOverlay.Initialiser();

            StartCoroutine(CheckQuickNewAlert());
        }

        /// <summary>
        /// In play mode a second canvas destroys itself and keeps the existing instance; outside
        /// play mode the newest component takes the slot. Everything after registration puts the
        /// widgets in their starting state, mostly hidden.
        /// </summary>
        public void Awake()
        {
            if (Application.isPlaying && instance != null)
            {
                Destroy(gameObject);
                return;
            }
            instance = this;

            rttpFilter.gameObject.SetActive(false);
            graphicRaycaster = GetComponent<GraphicRaycaster>();
            canvasGroup = GetComponent<CanvasGroup>();
            subtitlesManagers.SetActive(true);

            fadeManager.Init();
            notifZone.gameObject.SetActive(true);
            quickInfoOverlay.gameObject.SetActive(false);
            quickInfoOverlay.ForceInit();
            criticalInfoPrefab.SetActive(false);
            criticalInfoPanel.SetActive(false);
            multiverseInfoPrefab.SetActive(false);
            multiverseInfoPanel.SetActive(false);
            debugInfoPrefab.SetActive(false);
            debugInfoPanel.SetActive(false);

            objectiveNotifier.gameObject.SetActive(false);
            optionalObjectiveNotifier.gameObject.SetActive(false);
            itemRetrievedNotifier.gameObject.SetActive(false);
            fileRecovered.gameObject.SetActive(false);
            phoneSmsNotifier.gameObject.SetActive(false);
            destinationFeedback.gameObject.SetActive(false);

            destinationOverlay.Init();
            attackAlertNotifier.Hide();
            sneakingTimeStartedNotifier.Hide();
            sneakingTimeFailedNotifier.Hide();
            assembleTeamScreen.Display(false, true);
            versionInfoContainer.SetActive(false);
            storyStepInfoContainer.SetActive(false);
            lowerCenterFdb.SetActive(false);
            xanaAiMonster.gameObject.SetActive(false);
            pulsationOverlay.gameObject.SetActive(false);
            radialRaycastBlocker.SetActive(false);
            atkFeedbackFps.gameObject.SetActive(false);
            autoSaveFeedback.SetActive(false);

            // The TargetMarker is added only once, and the hovering panel is hidden only when it
            // is added.
            if (hoveringPanel.GetComponent<TargetMarker>() == null)
            {
                hoveringPanel.AddComponent<TargetMarker>();
                hoveringPanel.SetActive(false);
            }
            // The FPS/RAM counter shows only when its saved setting equals 1; OnPauseDisabled
            // applies the same rule again.
            graphy.SetActive(Save.SavedSettingsOptions.fpsRamCounter.currentValue == 1);
            UpdateAudioPanelVisibility();

            blackLoading.gameObject.SetActive(false);
        }
        #endregion
        #region Editeur
        public void DisplayHolovisEntry(string _filename, Sprite sprite)
        {
            holovisNotifier.icon.sprite = sprite;
            holovisNotifier.Show(MSG.GetWord("holovisEntry"), _filename);
        }

        public void DisplayFileRecovered(string _filename)
        {
            // Every "rec_" occurrence is removed from the name, so "rec_report" is shown as
            // "report".
            fileRecovered.Show(MSG.GetWord("fileRecovered"), _filename.Replace("rec_", ""));
        }

        public void DisplayFd_CodingStatus(Inventory.InventoryItem _floppy, CodingStatus prevCodingStatus, CodingStatus newCodingStatus)
        {
            // The previous and new coding statuses are looked up as sentence keys by their enum
            // names.
            fdCodingStatusNotifier.Show(_floppy.GetTranslatedName(), MSG.GetSentence(prevCodingStatus.ToString()), MSG.GetSentence(newCodingStatus.ToString()), _floppy.itemSprite);
        }

        /// <summary>
        /// Suppressed during story-mode cutscenes, for tower deactivation alerts, for alert types
        /// that have their own notifier, and while the attack alert notifier is displayed.
        /// </summary>
        public void TryDisplayQuickAlert(GameplayAlertType tooltipType)
        {
            if (VarG.gameMode == GameMode.Story && CutsceneManager.IsPlayingCutscene())
            {
                return;
            }
            if (tooltipType == GameplayAlertType.deactivateLyokoTower || tooltipType == GameplayAlertType.deactivateReplikaTower)
            {
                return;
            }

            if (AlertBar.ShouldbeFakeHide(tooltipType))
            {
                return; //has it own notifier
            }

            if (!attackAlertNotifier.IsDisplayed())
            {
                alertQuickNotifyContent.DisplayAsCornerNotif(tooltipType);
                alertQuickNotify.SetActive(true);
            }
        }
        #endregion

        /// <summary>
        /// Opening the radial menu rechecks the cursor, shows quick info, re-evaluates the
        /// third-person pointer, shrinks the first-person pointer to a dot, blocks raycasts behind
        /// the menu and drops keyboard focus from programs.
        /// </summary>
        public void OnRadialMenuEnabled()
        {
            CursorManager.Check();
            quickInfoOverlay.Display();
            CheckTpsPointerVisibility();
            fpsPointer.ForceSimpleDot();
            radialRaycastBlocker.SetActive(true);
            ProgramsF.KillAllKeyboardFocus();
        }

        public void OnRadialMenuDisabled()
        {
            CursorManager.Check();
            quickInfoOverlay.Hide(false);
            CheckTpsPointerVisibility();
            fpsPointer.UnForceSimpleDot();
            radialRaycastBlocker.SetActive(false);
        }

        /// <summary>
        /// Same cursor, pointer and focus handling as opening the radial menu, without quick info
        /// or the raycast blocker.
        /// </summary>
        public void OnReadmeReactivatingPauseManually()
        {
            CursorManager.Check();
            CheckTpsPointerVisibility();
            fpsPointer.ForceSimpleDot();
            ProgramsF.KillAllKeyboardFocus();
        }

        /// <summary>
        /// fps and pupitre enable the attack feedback at zero alpha and hide the third-person
        /// pointer; tps disables that feedback and re-evaluates the third-person pointer. Other
        /// camera types change nothing.
        /// </summary>
        public void OnCameraTypeChange(RealCameraType camType, PupitreType _pupitreType = PupitreType.NONE)
        {
            switch (camType)
            {
                case RealCameraType.fps:
                    atkFeedbackFps.alpha = 0;
                    atkFeedbackFps.gameObject.SetActive(true);
                    TempHideTpsPointer();
                    return;
                case RealCameraType.pupitre:
                    atkFeedbackFps.alpha = 0;
                    atkFeedbackFps.gameObject.SetActive(true);
                    TempHideTpsPointer();
                    return;
                case RealCameraType.tps:
                    atkFeedbackFps.alpha = 0;
                    atkFeedbackFps.gameObject.SetActive(false);
                    CheckTpsPointerVisibility();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Forces the first-person camera type before applying it, using the closest pupitre's
        /// type.
        /// </summary>
        public void OnShopSequenceCompleted()
        {
            MSG.AffDebugInfo("save and load previous camera Type to do");
            CameraBrain.instance.realCameraType = RealCameraType.fps;
            OnCameraTypeChange(CameraBrain.instance.realCameraType, Pupitre.GetClosest().Get_pType());
        }

        /// <summary>
        /// Reapplies the current camera type instead of forcing fps as the other sequence handlers
        /// do.
        /// </summary>
        public void OnDiarySequenceCompleted()
        {
            OnCameraTypeChange(CameraBrain.instance.realCameraType, Pupitre.GetClosest().Get_pType());
        }

        public void OnSocialSequenceCompleted()
        {
            CameraBrain.instance.realCameraType = RealCameraType.fps;
            OnCameraTypeChange(CameraBrain.instance.realCameraType, Pupitre.GetClosest().Get_pType());
        }

        public void OnHolovisSequenceCompleted()
        {
            CameraBrain.instance.realCameraType = RealCameraType.fps;
            OnCameraTypeChange(CameraBrain.instance.realCameraType, Pupitre.GetClosest().Get_pType());
        }

        /// <summary>
        /// Makes the canvas visible only if pause mode is now off, and reapplies the FPS/RAM
        /// counter setting.
        /// </summary>
        public void OnPauseDisabled()
        {
            SetVisible(!VarG.modePause);
            graphy.SetActive(Save.SavedSettingsOptions.fpsRamCounter.currentValue == 1);
        }
    }

}
