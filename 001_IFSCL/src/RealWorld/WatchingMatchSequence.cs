/*
 * Runs a timeline sequence of the player watching a match, then applies its time and inspiration
 * effects. CallInstance stores the completion callback, loads the prefab from Resources if no
 * instance exists, and starts it through Call, which plays a jingle, binds the timeline tracks,
 * moves the player to the stage's posWatchSoccerMatch transform and plays the director.
 * EndSequence restores music if a jingle played, advances time, raises inspiration, releases the
 * player, deactivates the object and fires the callback.
 */
using IFSCL.UI;
using IFSCL.Cutscenes;
using UnityEngine;
using Cinemachine;
using DG.Tweening;
using UnityEngine.Playables;

namespace IFSCL.RealWorld
{
    public class WatchingMatchSequence : SequenceTemplate
    {

        #region static

        public static WatchingMatchSequence instance;

        public delegate void DelegateAction();
        public static DelegateAction onCompleteWatching;

        #endregion

        public bool hasCalledJingle;
        #region instance & init

        public static void CallInstance(DelegateAction _onCompleteWatching = null)
        {
            // The callback is replaced on every call, even with null, so only the latest caller is
            // notified.
            onCompleteWatching = _onCompleteWatching;

            if (instance == null)
            {
                instance = (GameObject.Instantiate(Resources.Load("Sequences/WatchingMatchSequence"))
                as GameObject).GetComponent<WatchingMatchSequence>();


            }
            instance.Call(true);
        }

        public void Awake()
        {
            // In play mode, if an instance already exists, this component is removed and the
            // existing instance is kept.
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }

            instance = this;
        }

        private void Call(bool withJingle)
        {


            if (withJingle)
            {
                BanqueSonore.PlayJingle(BanqueSonore.instance.data.jingleGainObject);
            }
            // Remembered so that EndSequence fades the music back in only when a jingle played.
            hasCalledJingle = withJingle;

            AssignBindings();

            RealPlayerParametersV2.instance.OnWatchingMatchStart();

            RealPlayerParametersV2.instance.transform.position = RealWorldStage.instance.posWatchSoccerMatch.transform.position;
            RealPlayerParametersV2.instance.transform.rotation = RealWorldStage.instance.posWatchSoccerMatch.transform.rotation;

            gameObject.SetActive(true);
            director.Play();


        }

        /// <summary>
        /// The object's active state serves as the playing flag, because Call activates it and
        /// EndSequence deactivates it.
        /// </summary>
        public static bool IsPlaying() => (instance != null && instance.gameObject.activeSelf);

        #endregion

        #region Interface Actions

        public void AssignBindings()
        {
            CutsceneTrackManager.AssignBindings(director, timelineAsset, true);
        }
        #endregion

        #region sequenceCallbacks
        public override void EndSequence()
        {
            base.EndSequence();
            if (hasCalledJingle)
            {
                BanqueSonore.FadeInMusic(MusicType.safe, 1f);
            }
            AgendaDisplay.DoTimeSkipEffect();


            TimeManager.ABSTRACT_TIME.AddTimeUnits(GameBalanceList.GetGapRequest(DestinationPurpose.watchingMatch, false), true);
            VarG.inspiration.Increase(GameBalanceList.GetInspirationChange(DestinationPurpose.watchingMatch, false), true);



            CutsceneManager.GetPlayerC().SetDirector(null);
            RealWorldCanvas.instance.HideLowerCenterFeedback();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
            RealPlayerParametersV2.instance.OnWatchingMatchEnds();
            // Deactivated before the callback runs, so IsPlaying already returns false inside it.
            gameObject.SetActive(false);

            onCompleteWatching?.Invoke();
        }
        #endregion sequenceCallbacks
    }
}
