/*
 * Plays the knock-out cutscene for the played character and then resolves it either as a rescue or
 * as a wake-up. The static CallInstance records whether the player was seated, makes them leave
 * any chair, creates the single instance if needed and, unless a rescuer is forced, picks the
 * first available Lyoko unit in the player's location. Call loads the 3D models, waits for them in
 * a coroutine, binds their Animators to timeline tracks and plays the director. Timeline signals
 * then branch the playback, spawn hit effects and finally call EndSequence. Particle systems are
 * pooled across hits through two shared lists.
 */
using IFSCL.Cutscenes;
using IFSCL.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Timeline;
using DynamicTalkSequence = EVVANO.RealWorld.DynamicTalkSequence;

namespace IFSCL.RealWorld
{
    public class KnockOutSequence : SequenceTemplate
    {
        /// <summary>
        /// Single shared instance; Awake removes later duplicates while playing, and CallInstance
        /// creates one on demand.
        /// </summary>
        public static KnockOutSequence instance;
        public GameObject container;
        public GameObject camTarget_enemy;
        public LG_3dSwap targetCharacter;
        public LG_3dSwap targetSavior;

        public ParticleSystem prefabVfxReceive;

        /// <summary>
        /// Systems set up during the current hit; this list is emptied at the end of
        /// Signal_OnPlayerReceiveAttack.
        /// </summary>
        public List<ParticleSystem> spawnedParticles = new List<ParticleSystem>();
        /// <summary>
        /// Pool of every system spawned so far, reused by later hits and deactivated in
        /// EndSequence.
        /// </summary>
        public List<ParticleSystem> recycledParticles = new List<ParticleSystem>();

        /// <summary>
        /// Null means nobody rescues the player, which selects the knock branch in
        /// Signal_ChooseResult and the wake-up path in EndSequence.
        /// </summary>
        public RealUnit savior;
        public bool doGameOver_IfNobody = true;

        public void Awake()
        {
            // Destroy(this) removes only this component, leaving the duplicate's GameObject in
            // place.
            if (Application.isPlaying && instance)
            {
                Destroy(this);
                return;
            }
            instance = this;
            // The container stays hidden until Call; IsPlaying reads its active state.
            container.SetActive(false);
            prefabVfxReceive.gameObject.SetActive(false);
        }

        #region do thing  |  setBindings
        public void AssignBindings()
        {
            CutsceneTrackManager.AssignBindings(director, timelineAsset, true); // Character
        }
        #endregion


        #region Avant hur = bindings
        public void Signal_FadeKnockSequence()
        {
            Debug.Log("SIGNAL fadeKnock");
            // EndSequence is passed as the fade's completion callback, so it runs once the screen
            // is dark.
            FadeManager.instance.DoFadeIn(FadeType.Dark, 0.5f, EndSequence);
        }

        public void Signal_Play_SAVED_JINGLE()
        {
            BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_SAVED);
        }

        /// <summary>
        /// Markers on root track 0 are matched by their ToString text. With a savior, playback
        /// jumps to the first DESTINATION_SAVE marker, otherwise to DESTINATION_KNOCK; if no marker
        /// matches, the timeline simply continues.
        /// </summary>
        public void Signal_ChooseResult()
        {
            foreach (IMarker mark in timelineAsset.GetRootTrack(0).GetMarkers())
            {
                if (savior != null)
                {
                    if (mark.ToString().Contains("DESTINATION_SAVE"))
                    {
                        director.Pause();
                        director.time = mark.time;
                        director.Play();
                        break;
                    }
                }
                else
                {
                    if (mark.ToString().Contains("DESTINATION_KNOCK"))
                    {
                        director.Pause();
                        director.time = mark.time;
                        director.Play();
                        break;
                    }
                }
            }
        }

        public void Signal_OnComplete()
        {
            Debug.Log("SIGNAL onComplete");
            EndSequence();
        }
        #endregion


        public static bool IsPlaying()
        {
            return instance != null && instance.container.activeSelf;
        }

        public void DebugCall(GameObject _enemyTarget, CharacterBase _savior = CharacterBase.ulrich, bool _doGameOver_IfNobody = true)
        {
            CallInstance(_enemyTarget, RealUnit.GetByCharacter(_savior), _doGameOver_IfNobody);
        }

        public static void CallInstance(GameObject _enemyTarget, RealUnit forceSavior = null, bool _doGameOver_IfNobody = true)
        {
            bool wasOnChair = false;
            // wasOnChair is read before LeaveChair, which may clear currentChair.
            if(RealPlayerParametersV2.instance) { wasOnChair = RealPlayerParametersV2.instance.currentChair != null; RealPlayerParametersV2.instance.LeaveChair(true, true); }
            if (instance == null)
            {
                // Loads the prefab from Resources when no instance exists yet.
                instance = ((GameObject)Instantiate(Resources.Load("Sequences/KnockOutSequence"))).GetComponent<KnockOutSequence>();
            }
            if (forceSavior == null)
            {
                // A rescuer is searched for only when none is forced; if no unit qualifies,
                // forceSavior stays null and the knock branch plays.
                foreach (RealUnit ru in RealUnitUtilities.GetAll_InLocation(RealPlayerParametersV2.instance.GetLocationCached()))
                {
                    if (LyokoGuerrier.IsLyokoGuerrier(ru.character) && LyokoGuerrier.GetByCharacter(ru.character).IsAvailableForRescue())
                    {
                        forceSavior = ru;
                        break;
                    }
                }
            }
            instance.Call(_enemyTarget, forceSavior, _doGameOver_IfNobody, wasOnChair);
        }

        public void Call(GameObject _enemyTarget, RealUnit _savior, bool _doGameOver_IfNobody, bool wasOnChair)
        {
            container.SetActive(true);
            CursorManager.Check();
            RadialMenuV2.Check();
            BubbleThoughtManager.Kill();
            // A running dialogue cutscene is skipped so it does not overlap the knock-out.
            if (DynamicTalkSequence.IsPlaying())
            {
                CutscenePlayer.Instance.Skip(true, false);
            }
            RealWorldCanvas.instance.OnKnockOutCalled();
            Elevator3D.Instance.CutAction(true);
            savior = _savior;
            // Set by the model-load callbacks, which may complete on later frames; Lag polls them.
            bool targetLoaded = false;
            bool saviorLoaded = false;

            doGameOver_IfNobody = _doGameOver_IfNobody;

            AssignBindings();

            targetCharacter.SetCharacterModel(RealPlayerParametersV2.instance.playedUnit.character, RealPlayerParametersV2.instance.model3d_Container.currentCostume, null, delegate 
            {
                targetLoaded = true;
                targetCharacter.ApplyRootMotion(true);
            });

            if (savior != null)
            {
                targetSavior.SetCharacterModel(savior.character, CostumeType.EarthS3, null, delegate
                {
                    saviorLoaded = true;
                    targetSavior.ApplyRootMotion(true);
                });
            }


            // Local coroutine that captures _enemyTarget, wasOnChair and both load flags.
            IEnumerator Lag ()
            {
                // With a savior, both models must finish loading; without one, only the target
                // model must. The flags are checked once per frame.
                while ((savior != null && (!saviorLoaded || !targetLoaded)) || (savior == null && !targetLoaded))
                {
                    yield return new WaitForEndOfFrame();
                }

                foreach (TrackAsset track in timelineAsset.GetOutputTracks())
                {
                    if (track.name == "SPAWN_CHARACTER")
                    {
                        director.SetGenericBinding(track, targetCharacter.GetComponentInChildren<Animator>());
                    }
                    // This binding depends on the swap component existing, not on a savior being
                    // set.
                    if (targetSavior != null && track.name == "SPAWN_SAVIOR")
                    {
                        director.SetGenericBinding(track, targetSavior.GetComponentInChildren<Animator>());
                    }
                }

                director.time = 0;

                // A seated player starts at the STARTUP_ARMCHAIR marker instead of time 0.
                if (wasOnChair)
                {
                    foreach (IMarker mark in timelineAsset.GetRootTrack(0).GetMarkers())
                    {
                        if (mark.ToString().Contains("STARTUP_ARMCHAIR"))
                        {
                            director.time = mark.time;
                            break;
                        }
                    }
                }

                // The cutscene cannot be skipped once it starts.
                CutsceneManager.currentSkippable = false;

                director.Play();
                camTarget_enemy = _enemyTarget;
            }

            StartCoroutine(Lag());
        }

        /// <summary>
        /// Makes the system emit from the given skinned mesh's surface, activates it and records it
        /// as used for this hit.
        /// </summary>
        void SetupParticle(ParticleSystem _ps, SkinnedMeshRenderer _rr)
        {
            ParticleSystem.ShapeModule s = _ps.shape;
            s.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
            s.skinnedMeshRenderer = _rr;
            _ps.gameObject.SetActive(true);

            spawnedParticles.Add(_ps);
        }

        /// <summary>
        /// Runs from the fade callback or the completion signal. It stops and hides the scene, then
        /// either shows the rescue popup and fades back in, or completes the knock-out and starts
        /// the wake-up sequence.
        /// </summary>
        public override void EndSequence()
        {
            // The missing instance is only reported, and the method still continues.
            if (instance == null) MSG.AffCriticalInfo("KnockOutSequence.instance not found");

            director.Stop();
            container.SetActive(false);
            foreach (ParticleSystem particle in recycledParticles) { particle.gameObject.SetActive(false); }

            if (savior != null)
            {
                LyokoGuerrier.GetByCharacter(savior.character).LureXanaOut();

                // The rescuer's translated name, with its first letter uppercased, replaces the
                // [X] placeholder.
                PopupManager.DisplayWarning(TypePopup.afterKnock, MSG.GetPopupSentence("xSavedYouTime").Replace("[X]", savior.nomTraduit.UppercaseFirst()));
                // Cleared so the next call starts without a savior.
                savior = null;
                CutsceneManager.GetPlayerC().SetDirector(null);
                FadeManager.instance.DoFadeOut(FadeType.Dark, .5f, null, 0f);
            }
            else
            {
                RealPlayerParametersV2.instance.OnKnockedOutComplete();
                WakeUpSequence.CallInstance(doGameOver_IfNobody, false);
            }

            CursorManager.Check();
            RealWorldCanvas.instance.CheckTpsPointerVisibility();
        }

        public void Signal_OnPlayerReceiveAttack()
        {
            Debug.Log("SIGNAL receiveAtk");
            // The dying jingle plays only when nobody is kneeling nearby and game over is enabled;
            // otherwise the simple jingle plays.
            if (WakeUpSequence.Get_PeopleKneelingAround().Count == 0 && doGameOver_IfNobody) BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_DIE);
            else BanqueSonore.PlayJingle(BanqueSonore.instance.data.JINGLE_KNOCK_OUT_SIMPLE);

            foreach (SkinnedMeshRenderer renderer in targetCharacter.ReturnSkinnedForVfx())
            {
                bool recycled = false;

                // Takes the first pooled system not already used this hit. Because SetupParticle
                // adds it to spawnedParticles, each renderer gets a distinct one. For example, 3
                // renderers and 2 pooled systems give two reuses and one new instance.
                foreach (ParticleSystem parts in recycledParticles.Where(_ps => _ps != null && !spawnedParticles.Contains(_ps)))
                {
                    SetupParticle(parts, renderer);
                    recycled = true;
                    break;
                }

                if (!recycled)
                {
                    ParticleSystem ps = Instantiate(prefabVfxReceive, transform);
                    SetupParticle(ps, renderer);
                }

                Debug.Log("addVFX to skinnedMesh");
            }

            // Newly created systems join the pool, then spawnedParticles is cleared so the next
            // hit can reuse all of them.
            foreach (ParticleSystem _ps in spawnedParticles.Where(_ps => _ps != null && !recycledParticles.Contains(_ps)))
            {
                recycledParticles.Add(_ps);
            }
            spawnedParticles.Clear();
        }
    }
}
