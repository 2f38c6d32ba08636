/*
 * Runs the wake-up scene after the player is knocked out or goes to sleep. It places the sequence
 * object on the player, hides the player model, fades in from dark and starts a feedback
 * coroutine. Call is the knockout path: it first finds a character to kneel beside the player, and
 * it may end the game when nobody is found. CallInBed moves the player to the bed instead.
 * CallInstance is the entry point and loads the prefab when no instance exists. EndSequence undoes
 * the setup, brings the music back only if the jingle played, and removes up to three vitality
 * levels.
 */
using System.Collections.Generic;
using UnityEngine;

using IFSCL.UI;
using IFSCL.Cutscenes;

namespace IFSCL.RealWorld
{
    public class WakeUpSequence : SequenceTemplate
    {
        public static WakeUpSequence instance;
        /// <summary>
        /// Remembered so that EndSequence restores the safe music only after the knockout jingle
        /// played.
        /// </summary>
        public bool hasCalledJingle = false;



        /// <summary>
        /// The nearby search stops at the first available Lyoko Guerrier in the player's location,
        /// so it yields at most one helper. Only when it finds none does the search cover the whole
        /// world, and then it returns every available one who is also isKnownFromSC.
        /// </summary>
        public static List<RealUnit> Get_PeopleKneelingAround()
        {
            List<RealUnit> result = new List<RealUnit>();

            foreach (RealUnit rU_people_wPlayer in RealUnitUtilities.GetAll_InLocation(RealPlayerParametersV2.instance.GetLocationCached()))
            {
                if (LyokoGuerrier.IsLyokoGuerrier(rU_people_wPlayer.character) && LyokoGuerrier.GetByCharacter(rU_people_wPlayer.character).IsAvailableForWakeUp())
                {
                    result.Add(rU_people_wPlayer);
                    print("found " + rU_people_wPlayer.nomTraduit + " to help");
                    break;
                }
            }
            // is nobody nearby ?
            if (result.Count == 0)
            {
                foreach (RealUnit rU_people_wPlayer in RealUnitUtilities.GetAll_InWorld(RealPlayerParametersV2.instance.GetWorld()))
                {
                    if (LyokoGuerrier.IsLyokoGuerrier(rU_people_wPlayer.character) && LyokoGuerrier.GetByCharacter(rU_people_wPlayer.character).IsAvailableForWakeUp()
                        && (LyokoGuerrier.GetByCharacter(rU_people_wPlayer.character).isKnownFromSC))
                    {
                        result.Add(rU_people_wPlayer);
                        print("found " + rU_people_wPlayer.nomTraduit + " to help");
                    }
                }
            }

            return result;
        }

        public void Call(bool doGameOver_IfNobody, bool withJingle, bool withDelayedExit)
        {
            if (withJingle)
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_WAKEUP);

            List<RealUnit> unitsKneeling = Get_PeopleKneelingAround();
            hasCalledJingle = withJingle;

            bool kneelIsFirstOne = false;
            // The first helper in the list kneels beside the played unit, and any others are
            // teleported to the player's location.
            foreach (RealUnit rU_people in unitsKneeling)
            {
                if (kneelIsFirstOne)
                {
                    rU_people.RealTeleport_LocOrBuffer(RealPlayerParametersV2.instance.GetLocationCached());
                }
                else
                {
                    rU_people.kneelProfile.KneelToRealUnit(RealPlayerParametersV2.instance.playedUnit, true);
                    kneelIsFirstOne = true;
                }
            }

            // When nobody is found and doGameOver_IfNobody is false, the sequence still runs
            // without a helper.
            if (unitsKneeling.Count == 0)
            {
                print("CANNOT find anybody to bring next to player");
                if (doGameOver_IfNobody)
                {
                    CutsceneManager.GetPlayerC().SetDirector(null);
                    Results.CallGameEnded("gameOver_noWakeUp", true, ResultType.Fail);
                    return;
                }
            }

            this.gameObject.transform.position = RealPlayerParametersV2.instance.gameObject.transform.position;
            gameObject.SetActive(true);
            RealPlayerParametersV2.instance.HideModel();
            inputAvailable = true;
            FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
            ShowFeedbackCC = StartCoroutine(ShowFeedback(4f));


            // A pending auto-exit is stopped first, so a repeated Call does not leave an older one
            // running. When withDelayedExit is false, no new one is started.
            if (AutoExitCC != null)
            {
                StopCoroutine(AutoExitCC);
            }
            if (withDelayedExit)
            {
                AutoExitCC = StartCoroutine(AutoExit());
            }
        }


        public void CallInBed()
        {
            inputAvailable = true;
            hasCalledJingle = false;

            // The teleport to the bedroom comes first, then the player is set on the bed's spot,
            // and then the sequence object follows the player there.
            RealPlayerParametersV2.instance.TeleportTo(LocationProperty.bedroomJ, FadeType.None, "");
            RealPlayerParametersV2.instance.transform.position = BedroomjLocManager.instance.sleepBedPos.transform.position;
            this.gameObject.transform.position = RealPlayerParametersV2.instance.gameObject.transform.position;
            gameObject.SetActive(true);
            RealPlayerParametersV2.instance.HideModel();
            FadeManager.instance.DoFadeOut(FadeType.Dark, 1f, null, 0f);
            ShowFeedbackCC = StartCoroutine(ShowFeedback(4f));
        }

        public void Awake()
        {
            // While playing, a second copy removes its own component, so the first one stays the
            // instance.
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }
            instance = this;
        }

        /// <summary>
        /// The bed type ignores doGameOver_IfNobody. The knockout path always plays the jingle and
        /// schedules a delayed exit.
        /// </summary>
        public static void CallInstance(bool doGameOver_IfNobody, bool isBedType = false)
        {
            if (instance == null)
            {
                instance = (Instantiate(Resources.Load("Sequences/WakeUpSequence")) as GameObject).GetComponent<WakeUpSequence>();
            }
            if (isBedType == true)
                instance.CallInBed();
            else
                instance.Call(doGameOver_IfNobody, true, true);
        }

        public static bool IsPlaying()
        {
            return instance != null && instance.gameObject.activeSelf;
        }

        public override void EndSequence()
        {
            base.EndSequence();
            if (hasCalledJingle)
                BanqueSonore.FadeInMusic(MusicType.safe, 1);
            CutsceneManager.GetPlayerC().SetDirector(null);
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealPlayerParametersV2.instance.OnWakeUpOutClick();
            if (StoryConstantREF.GetByEnum(StoryConstantType.playerVitalityLocked).IsOn())
            {
                StoryConstantREF.GetByEnum(StoryConstantType.playerVitalityLocked).Set(false, true);
            }

            // The loss shrinks until the remaining level stays above zero. At level 2, both 2-3
            // and 2-2 are not above zero, so one level is lost. At level 5, three levels are lost.
            int count_of_level_loss = 3;
            while (UiMeterManager.GetManager(UiMeterType.Vitality).currentLevel - count_of_level_loss <= 0) count_of_level_loss--;
            UiMeterManager.GetManager(UiMeterType.Vitality).Decrease(count_of_level_loss, true);


            // Deactivating the object makes IsPlaying report false.
            this.gameObject.SetActive(false);
        }
    }
}
