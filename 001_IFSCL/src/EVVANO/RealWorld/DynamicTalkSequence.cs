/*
 * Plays talk cutscenes through one shared instance, which is created from a Resources prefab on
 * first use and drives the cutscene manager's director with a chosen timeline. The static entry
 * points first fill the instance's state: the guide spoken to, the question clip's exchanges and
 * the completion delegate. They then hand off to one private call that prepares the camera, starts
 * the cutscene and binds its tracks. Option methods that run during the talk act on the stored
 * guide and the laptop. The sequence ends when an end notification matches the asset it started,
 * or earlier from Update when an elevator closes between player and guide.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using IFSCL.RealWorld.Inventory;
using IFSCL.UI;
using IFSCL;
using IFSCL.RealWorld;
using IFSCL.Cutscenes;
namespace EVVANO.RealWorld
{
public class DynamicTalkSequence : OutPupitreSequence
{
    /// <summary>
    /// Shared instance: the static entry points create it from the prefab when it is null, and
    /// Awake removes any later component while playing.
    /// </summary>
    public static DynamicTalkSequence instance;
    [Tooltip("optionnel")]
    public CharacterBase interlocuteur;
    public TimelineAsset defaultLgTimeline;
    [Header("DynamicOptions")]
    public CineEventQuestion dynamicQuestionClip;
    public LyokoGuerrier lastLG;
    public TimelineAsset defaultLgTimelineWithQuestions;

    public override void Awake()
    {
        // In play mode a second component destroys itself so the first one stays the instance;
        // outside play mode the newest component always takes over. The container stays hidden
        // until a sequence starts.
        if (Application.isPlaying && instance)
        {
            Destroy(this);
        }
        else
        {
            instance = this;
            container.SetActive(false);
            base.Awake();
        }
    }//Awake

    /// <summary>
    /// For code and event associations, call OnCutsceneEnded()
    /// </summary>
    /// <param name="_valueTimelineAsset"></param>
    /// <param name="_delegateOnComplete"></param>
    private void Call(TimelineAsset _valueTimelineAsset, CompleteAction _delegateOnComplete = null, CineExchange _replacedCineExchange = null, bool withoutQuestions = true)
    {
        DebugLogList.LogCutscene("Call DynamicTalkSequence");
        // Only one cutscene can run at a time: if one is already playing, that one is skipped or
        // ended and this request is dropped rather than queued, so its delegate never runs.
        if (CutsceneManager.IsPlayingCutscene())
        {
            MSG.AffCriticalInfo($"CutsceneManager is already playing cutscene '{CutsceneManager.cutscenePlayer.GetFullName()}', cannot play '{_valueTimelineAsset.name}");
            CutsceneManager.SkipOrEndCurrent(false);
            return;
        }
        // This overwrites any earlier delegate, so only the latest call's completion action is
        // kept.
        delegateComplete = _delegateOnComplete;
        cutsceneContainer.linkedDirector.playableAsset = _valueTimelineAsset;
        // A call with no replaced exchange counts as the original call; this flag feeds PrepareCam
        // and decides how the questions track is muted.
        bool isOriginalCall = _replacedCineExchange == null;
        PrepareCam(isOriginalCall, true, true, true);
        if (wasInPupitre != null) DebugLogList.LogCutscene("wasInPupitre = "+wasInPupitre);
        CutsceneManager.SetAndPlayCutscene(_valueTimelineAsset, DirectorWrapMode.None, true, cutsceneContainer);
        RealPlayerParametersV2.instance.OnStartDynamicTalk_OrCutscene(wasOnChair, wasInPupitre, BaseAnimPauses.none);
        // The director's initial time is reset to zero after the cutscene has been set on it.
        CutsceneManager.cutscenePlayer.playableDirector.initialTime = 0d;
        if (_replacedCineExchange != null)
        {
            // When an exchange replaces the default content, its bindings are assigned on the
            // director's timeline before the control track bindings are.
            CutsceneTrackManager.AssignBindingsExchangeReplacement(_replacedCineExchange, CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(),
                CutsceneManager.cutscenePlayer.GetDirector());
        }
        CutsceneTrackManager.AssignBindingsControlTrack(CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset(), CutsceneManager.cutscenePlayer.GetDirector());
        // The original call always unmutes the questions track. A replacement call mutes it when
        // withoutQuestions is true, which is the default, so CallCEX plays with questions muted.
        if (isOriginalCall) { CutsceneTrackManager.MuteQuestionsTrack(false, CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset()); } else { CutsceneTrackManager.MuteQuestionsTrack(withoutQuestions, CutsceneManager.cutscenePlayer.GetDirector_TimelineAsset()); }
    }//Call

    public static void CallDefaultInstance_AsQuestionList(LyokoGuerrier _lastLG, List<QuestionTypes> questions, CompleteAction _delegateOnComplete = null)
    {
        if (instance == null)
        {
            GameObject sequenceObject = GameObject.Instantiate(Resources.Load("Sequences/DynamicTalkSequence")) as GameObject;
            if (sequenceObject != null) instance = sequenceObject.GetComponent<DynamicTalkSequence>();
        }
        instance.lastLG = _lastLG;
        // Each question type maps to an exchange named "fq" plus its name with the first letter
        // uppercased. For example, nevermind gives "fqNevermind", and that exchange is always
        // appended as the last option.
        List<CineExchange> cineExchanges = questions.Select(qt => CineExchange.Get("fq" + qt.ToString().UppercaseFirst())).ToList();
        cineExchanges.Add(CineExchange.Get("fq" + QuestionTypes.nevermind.ToString().UppercaseFirst()));
        instance.dynamicQuestionClip.valueCineExchanges = cineExchanges.ToArray();

        // The guide's AI stays off during the talk. The re-enable step is appended to the
        // delegate, so it runs after the caller's own action, or alone if the caller passed null.
        if (_lastLG.GetRealGuide().AI.enabled) _lastLG.GetRealGuide().DisableAI();
        _delegateOnComplete += () => { _lastLG.GetRealGuide().RepositionAndTryEnableAI(); };

        instance.Call(instance.defaultLgTimelineWithQuestions, _delegateOnComplete, null, false);
    }//CallInstance
    public static void CallInstance(TimelineAsset _valueTimelineAsset, CompleteAction _delegateOnComplete = null)
    {
        if (instance == null)
        {
            instance = (GameObject.Instantiate(Resources.Load("Sequences/DynamicTalkSequence")) as GameObject).GetComponent<DynamicTalkSequence>();
        }
        instance.Call(_valueTimelineAsset, _delegateOnComplete);
    }//CallInstance

    /// <summary>
    /// Used for code and event associations. Relies on "DefaultTalkSequence" instance of DynamicTalkSequence
    /// </summary>
    /// <param name="_lastLG"></param>
    /// <param name="_cineExchangeFileName"></param>
    /// <param name="_delegateOnComplete"></param>
    public static void CallCEX(RealUnit _lastLG, string _cineExchangeFileName, CompleteAction _delegateOnComplete = null)
    {
        CallCEX(_lastLG, CineExchange.Get(_cineExchangeFileName), _delegateOnComplete);
    }//CallCEX

    /// <summary>
    /// Used for code and event associations. Relies on "DefaultTalkSequence" instance of DynamicTalkSequence. Uses a CineExchange file and its embedded
    /// overrides
    /// </summary>
    /// <param name="_lastLG"></param>
    /// <param name="_cineExchange"></param>
    /// <param name="_delegateOnComplete"></param>
    public static void CallCEX(RealUnit _lastLG, CineExchange _cineExchange, CompleteAction _delegateOnComplete = null)
    {
        if (instance == null)
        {
            GameObject sequenceObject = GameObject.Instantiate(Resources.Load("Sequences/DynamicTalkSequence")) as GameObject;
            if (sequenceObject != null) instance = sequenceObject.GetComponent<DynamicTalkSequence>();
        }
        // The stored guide is looked up by the unit's character, so the option methods act on the
        // LyokoGuerrier for that character rather than on the unit passed in.
        instance.lastLG = LyokoGuerrier.GetByCharacter(_lastLG.character);
        if (_lastLG.GetRealGuide().AI.enabled) _lastLG.GetRealGuide().DisableAI();
        // AI is turned back on at completion only when the unit is stuck in a scanner that is not
        // closed; in every other case it stays disabled after the talk.
        if (_lastLG.IsStuckInScanner() && !_lastLG.IsInsideClosedScanner()) _delegateOnComplete += () => { _lastLG.GetRealGuide().RepositionAndTryEnableAI(); };
        instance.Call(instance.defaultLgTimeline, _delegateOnComplete, _cineExchange);
    }//CallCEX

    #region DynamicTalk Options
    /// <summary>
    /// Removes the laptop, then asks the guide to confirm a teleport to the bridge factory. Only
    /// after confirmation does it teleport the guide, set the objective and record the guide as
    /// ordered to plug the laptop.
    /// </summary>
    public void GiveAndSend(bool withFeedback = true)
    {
        LaptopDynamic.instance.RemoveLaptopEntirely();
        lastLG.DynamicTalk_ConfirmTeleportTo(LocationProperty.bridgeFactory, () =>
        {
            // A guide in the cardboard world goes to that world's objective; any other guide goes
            // to the bridge objective reached from the cathedral.
            if (lastLG.GetWorld() == WorldType.cardboard) lastLG.RealTeleport("obj_" + WorldType.cardboard.ToString());
            else lastLG.RealTeleport(IFSCL.RealWorld.RealObjectif.GetByName("obj_bridgeFactory_from_cathedral"));
            lastLG.SetObjectif(LocationProperty.bridgeFactory, false);
            LyokoGuerrier.hasOrderToPlugLaptop = lastLG;
            if (withFeedback) RealWorldCanvas.instance.DisplayItemGivenNotifier(InventoryItem.GetByName("laptop"));
            lastLG.realFollow = null;
        });
    }//GiveAndSend
    /// <summary>
    /// Hands the laptop over at once and clears any pending plug order, so no guide is left holding
    /// that order.
    /// </summary>
    public void Give(bool withFeedback = true)
    {
        LaptopDynamic.instance.RemoveLaptopEntirely();
        LyokoGuerrier.hasOrderToPlugLaptop = null;
        if (withFeedback) RealWorldCanvas.instance.DisplayItemGivenNotifier(InventoryItem.GetByName("laptop"));
        lastLG.realFollow = null;
    }//Give
    public void RetrieveObject(bool withFeedback = true)
    {
        LyokoGuerrier.hasOrderToPlugLaptop = null;
        lastLG.realFollow = null;
        // The retrieve result is added to the cutscene container's on-complete results instead of
        // being applied here.
        var resultAction = new EventResultAction() { resultType = EventResult.retrieveLaptop, boolValue = true };
        CutsceneManager.CONTAINER.AddCustomOnCompleteEventResult(resultAction);
    }//RetrieveObject
    public void DBG_AskSendLp(LyokoGuerrier _lg)
    {
        lastLG = _lg;
        GiveAndSend();
    }//DBG_AskSendLp
    /// <summary>
    /// The sequence ends only if the finished asset is the one this instance's director holds, so
    /// the endings of other cutscenes are ignored.
    /// </summary>
    public static void OnCutsceneEnded(PlayableAsset prevPlayableAsset)
    {
        if (instance != null && instance.cutsceneContainer.linkedDirector.playableAsset == prevPlayableAsset)
        {
            instance.OnEndingSequence();
        }
    }
    #endregion

    public static bool IsPlaying()
    {
        // A talk counts as playing when the instance exists and its container is active.
        return instance && instance.container.activeSelf;
    }//IsPlaying
    public void Update()
    {
        // Each frame during a talk, if the player and the guide differ in being inside the
        // elevator and its doors are closed or almost closed, the cutscene is cut short.
        if (IsPlaying() && lastLG!=null && RealPlayerParametersV2.instance.isInsideElevator != lastLG.realGuide.isInsideElevator && Elevator3D.Instance.IsClosedOrAlmost())
        {
            MSG.AffDebugInfo("cut dynamic talk, elevator close doors in between");
            CutsceneManager.SkipOrEndCurrent(false);
        }
    }//Update
}//DynamicTalkSequence
}
