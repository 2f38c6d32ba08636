/*
 * Drives a quick-info panel that opens and closes by tweening its RectTransform size delta. Awake
 * fills the localized tutorial texts, and ForceInit publishes the child managers to their static
 * accessors. Opening activates the panel and hides the alert quick-notify object. It then
 * refreshes the team portraits, the main portrait, the date, the time unit, the location and both
 * objective lists. Closing shrinks the panel and deactivates it, either at once or when the tween
 * completes.
 */
using DG.Tweening;
using DG.Tweening.Core;
using IFSCL.Programs;
using IFSCL.RealWorld;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL.UI
{
    public class QuickInfoOverlay : MonoBehaviour
    {
        public TextMeshProUGUI endMission_TXT;

        public TextMeshProUGUI endMissionContent_TXT;

        public TextMeshProUGUI createMission_TXT;

        public TextMeshProUGUI createMissionContent_TXT;

        public TextMeshProUGUI createMission2_TXT;

        public TextMeshProUGUI createMissionContent2_TXT;

        public LgPortrait_QuickInfo[] portraits;

        public GameObject portraitsContainer;

        public Image playerPortrait;

        public QuickAlertsManager alertsManager;

        public QuickObjectivesManager objectivesManager;

        public QuickObjectivesManager objectivesOptionalManager;

        public QuickChallengesManager challengesManager;

        public Countdown CU_tillKnockedOutEnds_C;

        public TextMeshProUGUI timeCycleTXT;

        public TextMeshProUGUI dayTXT;

        public TextMeshProUGUI locationTXT;

        public MainPortrait mainPortrait;

        public Sprite xanaSprite;

        public Sprite zellerSprite;

        public Sprite noneSprite;

        public void Awake()
        {
            createMission_TXT.text = MSG.GetSentence("createMissionTitleB");
            createMissionContent_TXT.text = MSG.GetSentence("createMissionTuto");
            createMission2_TXT.text = MSG.GetSentence("createMissionTitle2");
            createMissionContent2_TXT.text = MSG.GetSentence("createMissionTuto2");
            endMission_TXT.text = MSG.GetSentence("endMissionTitle");
            endMissionContent_TXT.text = MSG.GetSentence("endMissionTuto");
        }

        /// <summary>
        /// Display reads QuickObjectivesManager.Instance and InstanceOptional, so those accessors
        /// must already be set, by this call or otherwise, before the first Display(true).
        /// </summary>
        public void ForceInit()
        {
            QuickAlertsManager.SetInstance(alertsManager);
            QuickObjectivesManager.SetInstance(objectivesManager);
            QuickObjectivesManager.SetInstanceOptional(objectivesOptionalManager);
            QuickChallengesManager.SetInstance(challengesManager);
        }

        public void Display(bool onOff, bool direct = false)
        {
            // Kills any running size tween on this RectTransform so the new tween starts from the
            // current size; a pending close no longer runs its OnComplete and deactivates a panel
            // that is being reopened.
            GetComponent<RectTransform>().DOKill();
            if (onOff)
            {
                if (!gameObject.activeSelf)
                {
                    gameObject.SetActive(value: true);
                    // Runs only when the panel was inactive, so the notify object is hidden at
                    // once whether or not the open is animated.
                    RealWorldCanvas.instance.alertQuickNotify.SetActive(value: false);
                }
                if (direct)
                {
                    // A zero-duration tween snaps the size delta to zero; SetUpdate(true) makes
                    // the tween ignore Unity's time scale, so it also works while the game is
                    // paused.
                    GetComponent<RectTransform>().DOSizeDelta(Vector2.zero, 0f).SetUpdate(isIndependentUpdate: true);
                    RealWorldCanvas.instance.alertQuickNotify.SetActive(value: false);
                }
                else
                {
                    // Animated open over 0.2 seconds; in this branch the notify object is hidden
                    // only when the tween finishes.
                    GetComponent<RectTransform>().DOSizeDelta(Vector2.zero, 0.2f).SetUpdate(isIndependentUpdate: true)
                        .OnComplete(delegate
                        {
                            RealWorldCanvas.instance.alertQuickNotify.SetActive(value: false);
                        });
                }
                UpdateTeamStatus();
                DoUpdate();
                // Shows the abstract game date as a long date string with its first letter
                // uppercased.
                dayTXT.text = TimeManager.ABSTRACT_TIME.dateTime.ToLongDateString().UppercaseFirst();
                timeCycleTXT.text = TimeManager.ABSTRACT_TIME.GetCurrentUnit().GetTimeUnit_Translation(false);
                locationTXT.text = MSG.GetName(RealPlayerParametersV2.instance.GetWorld().ToString()) + " - " + MSG.GetLocationTranslation(RealPlayerParametersV2.instance.GetLocationCached()).UppercaseFirst();
                QuickObjectivesManager.Instance.DoUpdate();
                QuickObjectivesManager.InstanceOptional.DoUpdate();
            }
            else if (gameObject.activeSelf)
            {
                GetComponent<RectTransform>().DOKill();
                // Closing does nothing when the panel is already inactive, because the enclosing
                // branch checks activeSelf.
                if (direct)
                {
                    GetComponent<RectTransform>().DOSizeDelta(new Vector2(942f, 0f), 0f).SetUpdate(isIndependentUpdate: true);
                    gameObject.SetActive(value: false);
                }
                else
                {
                    // Shrinks over 0.1 seconds and only then deactivates, so the shrink stays
                    // visible.
                    GetComponent<RectTransform>().DOSizeDelta(new Vector2(942f, 0f), 0.1f).SetUpdate(isIndependentUpdate: true).OnComplete(Deactivate);
                }
            }
            void Deactivate()
            {
                gameObject.SetActive(value: false);
            }
        }

        public void Display()
        {
            Display(onOff: true);
        }

        public void Hide(bool _direct)
        {
            Display(onOff: false, _direct);
        }

        /// <summary>
        /// Fills portrait slots in LyokoGuerrier.listeLG order with the units that pass the filter,
        /// then clears every remaining slot.
        /// </summary>
        public void UpdateTeamStatus()
        {
            int num = 0;
            foreach (LyokoGuerrier item in LyokoGuerrier.listeLG)
            {
                // Taldalor is listed only in story mode chapter 0, and Waldo and the player's own
                // unit are never listed. Jeremie is listed even if not a temporary ally and not
                // known.
                if (item != null && (item.character != CharacterBase.taldalor || (VarG.gameMode == GameMode.Story && ChapterManager.currentChapter.id == 0)) && item.IsGameAvailable() && (item.IsTempAlly() || item.isKnownFromSC || item.character == CharacterBase.jeremie) && !item.isPlayer && item.character != CharacterBase.waldo)
                {
                    portraits[num].SetLG(item, false);
                    num++;
                }
            }
            if (num < portraits.Length)
            {
                // Example: with 3 eligible units and 5 slots, slots 0 to 2 hold units and slots 3
                // and 4 are reset with Raz.
                for (int i = num; i < portraits.Length; i++)
                {
                    portraits[i].Raz();
                }
            }
            // The player's portrait comes from the played unit's character and the current costume
            // type.
            playerPortrait.sprite = SpriteSheet.GetHintPortrait(RealPlayerParametersV2.instance.playedUnit.character, RealPlayerParametersV2.instance.costumeType);
        }

        /// <summary>
        /// Also refreshes alerts, then picks the main portrait face and whether it accepts clicks
        /// from the game date and a story flag.
        /// </summary>
        public void DoUpdate()
        {
            alertsManager.DoUpdate();
            // Example: a date in 1994 always gives the Zeller sprite with clicks disabled,
            // whatever the flag says.
            if (TimeManager.ABSTRACT_TIME.dateTime.Year < 2000)
            {
                mainPortrait.clickableZone.raycastTarget = false;
                mainPortrait.face.sprite = zellerSprite;
            }
            else if (StoryConstantList.listeLoaded != null && StoryConstantList.GetREF(StoryConstantType.xanaDiscovered).IsOn())
            {
                // Reached only when the story constant list is loaded and xanaDiscovered is on; an
                // unloaded list falls through to the none sprite.
                mainPortrait.clickableZone.raycastTarget = true;
                mainPortrait.face.sprite = xanaSprite;
            }
            else
            {
                mainPortrait.clickableZone.raycastTarget = false;
                mainPortrait.face.sprite = noneSprite;
            }
        }
    }
}
