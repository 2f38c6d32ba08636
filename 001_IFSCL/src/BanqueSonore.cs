/*
 * Central audio hub for the game: one persistent MonoBehaviour whose static methods play one-shot
 * sounds, jingles and three music layers (safe, contextual, crisis), and drive the exposed
 * parameters of a shared AudioMixer. Music requests go through PlaySafeMusic or
 * PlayContextualMusic. These remember the latest track in static fields, fade the matching
 * AudioSource in and start Music_LoadAsync, which loads the clip from Resources or Addressables
 * and hands it to Play. Source volumes are tweened with DOTween on the AudioSources, while group
 * levels are tweened on mixer parameters and mirrored in VolumeStatus fields. Awake must have run
 * before any static call, since nearly every method dereferences instance; Adapt re-applies the
 * saved volume settings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.AddressableAssets;
using IFSCL.RealWorld;
using IFSCL.Save;
using DG.Tweening;

namespace IFSCL
{
    public class BanqueSonore : MonoBehaviour
    {
        /// <summary>
        /// Set by the first Awake and read by the static methods. A later copy of this component
        /// destroys its own GameObject, so this keeps pointing to the first one.
        /// </summary>
        public static BanqueSonore instance;

        /// <summary>
        /// Supplies mainAudioMixer, whose exposed parameters every volume method reads or writes,
        /// and the clips that PlayTPSound plays.
        /// </summary>
        public BanqueSonoreData data;

        /// <summary>
        /// Mirrors the VolumeMusicGroup_Safe fade: it is set to isFadingIn or isFadingOut when a
        /// tween starts and to isIn or isOut in the tween's OnComplete. FadeOutMusicGroup skips a
        /// group already marked isOut, so this status must stay in step with the real mixer value.
        /// </summary>
        [BandLogic.HideFromDebug] public VolumeStatus safeMusicGroupStatus; //control this in artiste
        [BandLogic.HideFromDebug] public VolumeStatus crisisMusicGroupStatus; //control this in artiste
        [BandLogic.HideFromDebug] public VolumeStatus contextualMusicGroupStatus; //control this in artiste
        /// <summary>
        /// Tracks VolumeMusicGroup_NoContextual, which is driven as the inverse of the contextual
        /// group: fading contextual in fades this one out over the same length, and fading
        /// contextual out brings it back to 0 dB.
        /// </summary>
        [BandLogic.HideFromDebug] public VolumeStatus noContextualMusicContainerStatus; //control this in artiste

        /// <summary>
        /// Music entries, each pairing an asset name with a MusicTrack value. The play methods take
        /// the MusicTrack value, and Music_LoadAsync resolves it through AudioRef.GetByEnum to get
        /// the asset path and the loading route.
        /// </summary>
        [SerializeField] public AudioRef musicMenuScene = new AudioRef("dorrarix_THE_BOMBASTIC_TALE_OF_IFSCL", AudioRefType.music, MusicTrack.menuscene, false);
        [SerializeField] public AudioRef musicIntroScene = new AudioRef("guest_composer_TITLE_SCREEN", AudioRefType.music, MusicTrack.introscene, false);
        [SerializeField] public AudioRef musicFactoryCool = new AudioRef("ost_usine", AudioRefType.music, MusicTrack.factorycool, false);
        [SerializeField] public AudioRef musicFrontier = new AudioRef("continuum_ost_a_working_time_machine", AudioRefType.music, MusicTrack.frontier, false);
        [SerializeField] public AudioRef musicWorkingTimeMachine = new AudioRef("continuum_ost_a_working_time_machine", AudioRefType.music, MusicTrack.workingTimeMarchine, false);
        [SerializeField] public AudioRef musicNeuralCorridor = new AudioRef("free_lovefool_the_cardigans", AudioRefType.music, MusicTrack.neuralCorridor, true);
        [SerializeField] public AudioRef musicResearchItem = new AudioRef("syrorix_RESEARCH", AudioRefType.music, MusicTrack.researchItem, false);

        /// <summary>
        /// The Base/Ext/Int entries share the MusicTrack name part before the underscore
        /// (kadicMorning, kadicAfternoon, kadicTwilight). AreMusicVariations therefore treats a
        /// switch inside one set as a variation, which keeps the source volume instead of zeroing
        /// it.
        /// </summary>
        [SerializeField] public AudioRef musicKadicMorningBase = new AudioRef("dorrarix_KADIC_MORNING_BASE", AudioRefType.music, MusicTrack.kadicMorning_Base, false);
        [SerializeField] public AudioRef musicKadicMorningExt = new AudioRef("dorrarix_KADIC_MORNING_EXT", AudioRefType.music, MusicTrack.kadicMorning_Ext, false);
        [SerializeField] public AudioRef musicKadicMorningInt = new AudioRef("dorrarix_KADIC_MORNING_INT", AudioRefType.music, MusicTrack.kadicMorning_Int, false);
        [SerializeField] public AudioRef musicKadicAfternoonBase = new AudioRef("dorrarix_KADIC_AFTERNOON_BASE", AudioRefType.music, MusicTrack.kadicAfternoon_Base, false);
        [SerializeField] public AudioRef musicKadicAfternoonExt = new AudioRef("dorrarix_KADIC_AFTERNOON_EXT", AudioRefType.music, MusicTrack.kadicAfternoon_Ext, false);
        [SerializeField] public AudioRef musicKadicAfternoonInt = new AudioRef("dorrarix_KADIC_AFTERNOON_INT", AudioRefType.music, MusicTrack.kadicAfternoon_Int, false);
        [SerializeField] public AudioRef musicKadicTwilightBase = new AudioRef("dorrarix_KADIC_TWILIGHT_BASE", AudioRefType.music, MusicTrack.kadicTwilight_Base, false);
        [SerializeField] public AudioRef musicKadicTwilightExt = new AudioRef("dorrarix_KADIC_TWILIGHT_EXT", AudioRefType.music, MusicTrack.kadicTwilight_Ext, false);
        [SerializeField] public AudioRef musicKadicTwilightInt = new AudioRef("dorrarix_KADIC_TWILIGHT_INT", AudioRefType.music, MusicTrack.kadicTwilight_Int, false);
        [SerializeField] public AudioRef musicKadicRainyDay = new AudioRef("dorrarix_KADIC_RAINY_DAY", AudioRefType.music, MusicTrack.kadicRainyDay, false);
        [SerializeField] public AudioRef musicIshiyama = new AudioRef("dorrarix_ISHIYAMA_LOFI_CHILL", AudioRefType.music, MusicTrack.ishiyama, false);
        [SerializeField] public AudioRef musicInfiltration = new AudioRef("syrorix_INFILTRATION", AudioRefType.music, MusicTrack.infiltration, false);
        [SerializeField] public AudioRef musicShaeffer = new AudioRef("dorrarix_SCHAEFFER_FLASHBACK", AudioRefType.music, MusicTrack.schaefferFlashback, false);


        [SerializeField] public AudioRef musicBandLive = new AudioRef("dorrarix_KADIC_BAND_LIVE", AudioRefType.music, MusicTrack.bandLive, false);

        [SerializeField] public AudioRef musicXanapocalypseAelita = new AudioRef("dorrarix_XANAPOCALYPSE_AELITA", AudioRefType.music, MusicTrack.xanapocalypse_AELITA, false);
        [SerializeField] public AudioRef musicXanapocalypseKiwi = new AudioRef("dorrarix_XANAPOCALYPSE_KIWI", AudioRefType.music, MusicTrack.xanapocalypse_KIWI, false);
        [SerializeField] public AudioRef musicXanapocalypseTaldalor = new AudioRef("dorrarix_XANAPOCALYPSE_TALDALOR", AudioRefType.music, MusicTrack.xanapocalypse_TALDALOR, false);

        [SerializeField] public AudioRef musicPrologueDanger = new AudioRef("dorrarix_DANGER_ON_EARTH_2", AudioRefType.music, MusicTrack.prologueDanger, false);
        [SerializeField] public AudioRef musicFantomes = new AudioRef("dorrarix_FANTOMES", AudioRefType.music, MusicTrack.fantomes, false);

        /// <summary>
        /// All four MYSTERY_SHORT values split to the same first part "MYSTERY", so switching among
        /// them counts as a variation. NEUTRAL_SEQUENCE splits to "NEUTRAL" and does not.
        /// </summary>
        [SerializeField] public AudioRef MYSTERY_SHORT_a = new AudioRef("dorrarix_MYSTERY_SHORT_a", AudioRefType.music, MusicTrack.MYSTERY_SHORT_a, false);
        [SerializeField] public AudioRef MYSTERY_SHORT_b = new AudioRef("dorrarix_MYSTERY_SHORT_b", AudioRefType.music, MusicTrack.MYSTERY_SHORT_b, false);
        [SerializeField] public AudioRef MYSTERY_SHORT_c = new AudioRef("dorrarix_MYSTERY_SHORT_c", AudioRefType.music, MusicTrack.MYSTERY_SHORT_c, false);
        [SerializeField] public AudioRef MYSTERY_SHORT_a3 = new AudioRef("dorrarix_MYSTERY_SHORT_a3", AudioRefType.music, MusicTrack.MYSTERY_SHORT_a3, false);
        [SerializeField] public AudioRef NEUTRAL_SEQUENCE = new AudioRef("dorrarix_NEUTRAL_SEQUENCE", AudioRefType.music, MusicTrack.NEUTRAL_SEQUENCE, false);

        //MUSIC
        public AudioSource sourceBruitagesMenu;//tiki-taka
        /// <summary>
        /// Plays the one-shots from PlayOneShot_Interface; PauseSfx pauses and resumes only this
        /// source.
        /// </summary>
        public AudioSource sourceBruitagesInterface;
        /// <summary>
        /// Receives every PlayOneShot_Sfx call, including the teleport sounds from PlayTPSound.
        /// </summary>
        public AudioSource sourceWholeGame;//3songsmode
        /// <summary>
        /// PlayJingle resets this source to full volume before each jingle, and FadeOutJingles
        /// fades it to 0 over one second.
        /// </summary>
        public AudioSource sourceMusicJingle;
        /// <summary>
        /// GetMusicSourceByType maps MusicType.contextual, safe and crisis onto these three
        /// sources, so the fade methods and Play act on them through that switch.
        /// </summary>
        public AudioSource sourceMusic_Contextual;//"contextual music" inside safe music group
        public AudioSource sourceMusic_Safe;//"safe music" module
        public AudioSource sourceMusic_Crisis;//"crisis music" module
        public AudioSource sourceElevatorLoop;
        /// <summary>
        /// MuteCutscene disables and re-enables this component. KillAndResetTo0 and
        /// MuteFromLoadingScreen clear its clip and change its volume.
        /// </summary>
        public AudioSource sourceCutscene; //panneau lyoko <- potentialSwitch

        /// <summary>
        /// False after Awake and on application quit, true once Start has run.
        /// </summary>
        public static bool startCalled;

        public AudioLowPassFilter contextualMusic_cutoff;
        /// <summary>
        /// Last frequency passed to SetContextualMusic_LowCutoff. It starts at -1, so the first
        /// call always reaches the mixer, while a repeat of the same value returns early.
        /// </summary>
        private float cacheLatestCutOff = -1;

        //-- Async Operations
        private Coroutine contextualMusicLoadCC;
        /// <summary>
        /// Coroutines running Music_LoadAsync for each layer, kept so a new request can stop the
        /// previous one before starting its own.
        /// </summary>
        private Coroutine safeMusicLoadCC;

        /// <summary>
        /// Clips already played during the current value of TimeManager.GetCurrentTime().
        /// PlayOneShot_Interface and PlayOneShot_Sfx share this list, so a clip played through one
        /// is refused by the other until the time value changes.
        /// </summary>
        public static List<AudioClip> soundsOfCurrentSecond = new List<AudioClip>();
        public static float previousSecond;

        /// <summary>
        /// Single Addressables handle shared by the safe and contextual loads in Music_LoadAsync; a
        /// new load releases the previous handle when it is still valid.
        /// </summary>
        private static AsyncOperationHandle<AudioClip> handle;
        /// <summary>
        /// Holds a lambda that unsubscribes the pending completion callback of the latest
        /// Addressables music load. Each load overwrites it, so only the most recent load can be
        /// detached, and the callback sets it back to null once it fires.
        /// </summary>
        private HandleDeleteDelegate delegateCancel;

        //Step 0
        //========== AW DEFAULT ==========
        public static MusicTrack latestSafeMusicTrack = MusicTrack.none;
        /// <summary>
        /// Static, so these survive scene loads; Awake, FadeOutMusic, KillAndResetTo0 and
        /// RazFromRestart put them back to none.
        /// </summary>
        public static MusicTrack latestContextMusicTrack = MusicTrack.none;

        //Step 1
        //========== AW ==========

        void Awake()
        {
            //-------------------------------
            //------ SINGLETON PATTERN-------
            //-------------------------------
            if (instance != null)
            {
                // A duplicate component removes its whole GameObject and returns before touching
                // any static state, so the first instance keeps its fields.
                Destroy(this.gameObject);
                return;
            }

            // Static fields keep their values across scene loads, so they are cleared here before
            // the new instance takes over.
            latestContextMusicTrack = MusicTrack.none;
            latestSafeMusicTrack = MusicTrack.none;

            instance = this;
            startCalled = false; //Used to check if Artiste is disabled, or recently reenabled within the same frame than Start has been called
        }

        //Step 2
        //========== Start ==========
        void Start()
        {
            // Start runs after Awake, so from here on startCalled reads true until
            // OnApplicationQuit.
            startCalled = true;
        
            DebugLogList.LogAudio("BANQUE AUDIO STARTED");

            if (data.mainAudioMixer == null) { Debug.LogError("=> Instance.mainAudioMixer not properly loaded"); }
            else
            {
                // Initial mix: the non-contextual container and the safe group at 0 dB, and the
                // contextual and crisis groups at -80 dB, which is treated as silence throughout
                // this class. The status fields below are set to match.
                data.mainAudioMixer.SetFloat("VolumeMusicGroup_NoContextual", 0f);
                data.mainAudioMixer.SetFloat("VolumeMusicGroup_Contextual", -80f);
                data.mainAudioMixer.SetFloat("VolumeMusicGroup_Safe", 0f);
                data.mainAudioMixer.SetFloat("VolumeMusicGroup_Crisis", -80f);
            }

            noContextualMusicContainerStatus = VolumeStatus.isIn;
            contextualMusicGroupStatus = VolumeStatus.isOut;
            safeMusicGroupStatus = VolumeStatus.isIn;
            crisisMusicGroupStatus = VolumeStatus.isOut;

            // DontDestroyOnLoad only applies to root GameObjects, so the object is detached from
            // any parent first.
            if (gameObject.transform.parent != null) { gameObject.transform.parent = null; }
            DontDestroyOnLoad(transform.gameObject);
        }

        // ------------------------------------------------------------
        // ------------------------- PUBLIC SFX -----------------------
        // ------------------------------------------------------------

        // ---------------------- SFX Directional -----------------------
        //To be called once per OS per frame, due to PlayOneShot() being called in update
        public static void PlayOneShot_Interface(AudioClip aclip, OSTarget _osTarget)
        {
            // Starts a new dedupe window whenever the time value changes. For example, two calls
            // with the same clip under one time value play once, while a call after the value
            // advances plays again.
            if (previousSecond != TimeManager.GetCurrentTime())
            {
                previousSecond = TimeManager.GetCurrentTime();
                soundsOfCurrentSecond.Clear();
            }

            // Only the console closest to the player makes the sound; for any other target the
            // call does nothing and the clip is not recorded.
            if (Pupitre.GetClosestOs() == _osTarget)
            {
                // A repeated clip within the same time value is logged and dropped.
                if (soundsOfCurrentSecond.Contains(aclip) == true) { DebugLogList.LogAudio("not playing " + aclip.name + " it has been already playing during this second"); return; }
                soundsOfCurrentSecond.Add(aclip);
                PlayOneShot(instance.sourceBruitagesInterface, aclip);
            }
        }
        /// <summary>
        /// volumeRescale is forwarded to PlayOneShot, where 0 means "use the default scale", not
        /// silence.
        /// </summary>
        public static void PlayOneShot_Sfx(AudioClip aclip, float volumeRescale = 0)
        {
            if (previousSecond != TimeManager.GetCurrentTime())
            {
                previousSecond = TimeManager.GetCurrentTime();
                soundsOfCurrentSecond.Clear();
            }

            // The same per-time-value dedupe as the interface version, without the console check;
            // the clip is recorded after it starts playing.
            if (soundsOfCurrentSecond.Contains(aclip) == true) { DebugLogList.LogAudio("not playing " + aclip.name + " it has been already called/played during this same second"); return; }
            PlayOneShot(instance.sourceWholeGame, aclip, volumeRescale);
            soundsOfCurrentSecond.Add(aclip);
        }

        /// <summary>
        /// Menu sounds skip the dedupe list entirely, so the same clip can overlap itself.
        /// </summary>
        public static void PlayOneShot_Menu(AudioClip aclip)
        {
            PlayOneShot(instance.sourceBruitagesMenu, aclip);
        }


        /// <summary>
        /// true pauses and false resumes the interface source only; the other SFX and music sources
        /// keep playing.
        /// </summary>
        public static void PauseSfx(bool onOff)
        {
            if (onOff == true)
            {
                instance.sourceBruitagesInterface.Pause();
            }
            else
            {
                instance.sourceBruitagesInterface.UnPause();
            }
        }

        // ------------------------------------------------------------
        // ------------------------- PUBLIC MUSIC -----------------------
        // ------------------------------------------------------------

        //A)
        // ---------------------- ASYNC ADDRESSABLE GROUP-----------------------
        public static void PlaySafeMusic(MusicTrack _musicTrack, bool fade, MusicStartOption _startOption = MusicStartOption.zero)
        {
            // Skip all music requests while the application is quitting.
            if (VarG.isQuittingApplication) { return; }

            // Asking for the track already remembered as playing is ignored, so repeated calls do
            // not restart it. After FadeOutMusic or KillAndResetTo0 the memory is none, so the
            // same track can start again.
            if (latestSafeMusicTrack == _musicTrack) { return; }
            // Stops a load coroutine still in progress for this layer. On the Addressables route
            // the coroutine has already ended after subscribing, so this does not detach a pending
            // completion callback.
            if (instance.safeMusicLoadCC != null) { instance.StopCoroutine(instance.safeMusicLoadCC); }

            // Must be computed before latestSafeMusicTrack is overwritten below, because it
            // compares the new track against the previous one.
            bool isMusicVariation = AreMusicVariations(_musicTrack, latestSafeMusicTrack);

            DebugLogList.LogAudio("PlaySafeMusic " + _musicTrack.ToString() + " | is variation = " + isMusicVariation);

            // none means stop: remember none and fade the safe source to 0 over the default one
            // second.
            if (_musicTrack == MusicTrack.none)
            {
                latestSafeMusicTrack = _musicTrack;
                FadeOutMusic(MusicType.safe);
                return;
            }

            if (latestContextMusicTrack != MusicTrack.none) { return; }

            // For a new piece the source starts from silence before fading in; for a variation the
            // volume is kept, so the change is not heard as a dip.
            if (isMusicVariation == false)
            {
                instance.sourceMusic_Safe.volume = 0;//prevents a small artefact with previous volume
            }
            latestSafeMusicTrack = _musicTrack;

            // The fade-in starts on the current source before the new clip exists; Play later
            // swaps the clip in on the same source.
            FadeInMusic(MusicType.safe);
            instance.safeMusicLoadCC = instance.StartCoroutine(instance.Music_LoadAsync(_musicTrack, fade, _startOption, instance.sourceMusic_Safe));
        }

        public static void PlayContextualMusic(MusicTrack _musicTrack, bool fade, MusicStartOption _startOption = MusicStartOption.zero)
        {
            if (VarG.isQuittingApplication) { return; }

            if (latestContextMusicTrack == _musicTrack) { return; }
            if (instance.contextualMusicLoadCC != null) { instance.StopCoroutine(instance.contextualMusicLoadCC); }

            bool isMusicVariation = AreMusicVariations(_musicTrack, latestContextMusicTrack);

            DebugLogList.LogAudio("PlayContextualMusic " + _musicTrack.ToString() + " | is variation = " + isMusicVariation);

            if (_musicTrack == MusicTrack.none)
            {
                latestContextMusicTrack = _musicTrack;
                FadeOutMusic(MusicType.contextual);
                return;
            }

            // Detaches the completion callback of any Addressables load still pending, so an
            // earlier track cannot start playing after this newer request.
            instance.CutAsyncLoads();//be careful of the delegateCancel behavior below...
            if (isMusicVariation == false)
            {
                instance.sourceMusic_Contextual.volume = 0;//prevents a small artefact with previous volume
            }
            latestContextMusicTrack = _musicTrack;

            FadeInMusic(MusicType.contextual);
            instance.contextualMusicLoadCC = instance.StartCoroutine(instance.Music_LoadAsync(_musicTrack, fade, _startOption, instance.sourceMusic_Contextual));
        }

        /// <summary>
        /// Two tracks count as variations when their MusicTrack names match up to the first
        /// underscore. kadicMorning_Base and kadicMorning_Ext give "kadicMorning" twice, so true; a
        /// name without an underscore, such as kadicRainyDay, is compared whole. The check is
        /// symmetric, so argument order does not matter.
        /// </summary>
        public static bool AreMusicVariations(MusicTrack lastTrack, MusicTrack newTrack)
        {
            // none on either side is always a fresh start, never a variation.
            if (lastTrack == MusicTrack.none || newTrack == MusicTrack.none) { return false; } //consider this a new track, not a variation.

            if (lastTrack.ToString().Split('_')[0] == newTrack.ToString().Split('_')[0]) { return true; }

            return false;
        }


        //B)
        // ---------------------- JINGLES -----------------------
        public static void PlayJingle(AudioClip aclip)
        {
            DebugLogList.LogAudio("PlayJingle" + aclip.name);

            // Cancels a delayed fade-in left by an earlier jingle, so only the latest jingle
            // decides when the safe music comes back.
            if (instance.fadeInMusicDelayCC != null) { instance.StopCoroutine(instance.fadeInMusicDelayCC); }

            bool musicIsFadedInMainMusic = false;
            // Safe music is ducked only if its source is audible. FadeOutMusic also resets
            // latestSafeMusicTrack to none, so a later PlaySafeMusic with the same track is not
            // blocked by its repeat check.
            if (instance.sourceMusic_Safe.volume != 0)
            {
                FadeOutMusic(MusicType.safe);
                musicIsFadedInMainMusic = true;
            }

            // Finishes any running jingle tween, such as a FadeOutJingles fade, before forcing
            // full volume, so that fade cannot pull the new jingle down.
            instance.sourceMusicJingle.DOComplete();
            instance.sourceMusicJingle.volume = 1;
            PlayOneShot(instance.sourceMusicJingle, aclip, 0);

            if (musicIsFadedInMainMusic == true)
            {
                // Brings the safe source back after the jingle's length. For a 4-second clip, the
                // safe music fades out over 1 s, then 4 s after the call it fades back in over 1
                // s.
                instance.fadeInMusicDelayCC = instance.StartCoroutine(instance.FadeInMusicDelayed(aclip.length));
            }
        }

        /// <summary>
        /// Does nothing when no instance exists. Otherwise it completes any pending jingle tween,
        /// then fades the jingle source to 0 over one second.
        /// </summary>
        public static void FadeOutJingles()
        {
            if (instance)
            {
                instance.sourceMusicJingle.DOComplete();
                instance.sourceMusicJingle.DOFade(0, 1f);
            }
        }

        public Coroutine fadeInMusicDelayCC;
        /// <summary>
        /// Restores only the safe source volume; the safe track memory cleared by PlayJingle is not
        /// restored.
        /// </summary>
        IEnumerator FadeInMusicDelayed(float secondsDelay = 0)
        {
            yield return new WaitForSeconds(secondsDelay);
            FadeInMusic(MusicType.safe, 1f);
        }

        //C)
        // ---------------------- MAIN MUSIC -----------------------
        public static void PlayCrisisMusic(AudioClip audioClip, bool fade, MusicStartOption _startOption = MusicStartOption.zero)
        {
            // Plays straight on the crisis source without touching its group. The crisis group
            // starts at -80 dB, so the music is heard only once FadeInMusicGroup(MusicType.crisis)
            // has run.
            if (audioClip == null) { return; }
            Play(instance.sourceMusic_Crisis, audioClip, fade, _startOption);
        }
        public static void PlayCrisisMusic(AssetReference audioClipREF, bool fade, MusicStartOption _startOption = MusicStartOption.zero)
        {
            if (audioClipREF == null) { return; }
            // Exceptions thrown while starting the load are caught and logged with the reference's
            // SubObjectName instead of being passed to the caller.
            try { Play(instance.sourceMusic_Crisis, audioClipREF, fade, _startOption); }
            catch { Debug.LogError("trying to play invalid operation handle " + audioClipREF.SubObjectName); }
        }



        // ------------------------------------------------------------
        // --------------------- PUBLIC FADE MANIPULATION -------------
        // ------------------------------------------------------------

        // -------------------- MUSIC : FADES ------------------------
        public static void FadeInMusicGroup(MusicType musicType, float fadeLength = 1.0f)
        {
            // Fades a group's mixer parameter to 0 dB over fadeLength seconds and marks its status
            // isFadingIn until the tween completes. The contextual case also fades the
            // non-contextual container out over the same length, so the two work as a crossfade.
            DebugLogList.LogAudio("FadeInMusicGroup" + musicType.ToString());

            switch (musicType)
            {
                case MusicType.safe:
                    // DOComplete on the mixer completes every tween targeting it, not just this
                    // group's. Any other group fade, cutoff change or Adapt fade in progress jumps
                    // to its end value and runs its OnComplete first.
                    instance.data.mainAudioMixer.DOComplete();
                    instance.safeMusicGroupStatus = VolumeStatus.isFadingIn;
                    instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Safe", 0, fadeLength).OnComplete(() =>
                    {
                        instance.safeMusicGroupStatus = VolumeStatus.isIn;
                    });
                    break;

                case MusicType.crisis:
                    instance.data.mainAudioMixer.DOComplete();
                    instance.crisisMusicGroupStatus = VolumeStatus.isFadingIn;
                    instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Crisis", 0, fadeLength).OnComplete(() =>
                    {
                        instance.crisisMusicGroupStatus = VolumeStatus.isIn;
                    });
                    break;

                case MusicType.contextual:

                    instance.data.mainAudioMixer.DOComplete();
                    instance.contextualMusicGroupStatus = VolumeStatus.isFadingIn;
                    instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Contextual", 0, fadeLength).OnComplete(() =>
                    {
                        instance.contextualMusicGroupStatus = VolumeStatus.isIn;
                    });

                    // With the contextual group in, the rest of the music is sent to -80 dB, so
                    // only one of the two is heard.
                    instance.noContextualMusicContainerStatus = VolumeStatus.isFadingOut;
                    instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_NoContextual", -80, fadeLength).OnComplete(() =>
                    {
                        instance.noContextualMusicContainerStatus = VolumeStatus.isOut;
                    });
                    break;
            }
        }

        /// <summary>
        /// Mirror of FadeInMusicGroup toward -80 dB. A group already marked isOut is left alone, so
        /// repeated calls do not restart the tween.
        /// </summary>
        public static void FadeOutMusicGroup(MusicType musicType, float fadeLength = 1.0f)
        {
            switch (musicType)
            {
                case MusicType.safe:
                    instance.data.mainAudioMixer.DOComplete();
                    // Because DOComplete runs first, a fade-out already in progress finishes
                    // immediately and sets isOut, so this check then skips a second fade.
                    if (instance.safeMusicGroupStatus != VolumeStatus.isOut)
                    {
                        DebugLogList.LogAudio("FadeOutMusicGroup" + musicType.ToString());
                        instance.safeMusicGroupStatus = VolumeStatus.isFadingOut;
                        instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Safe", -80, fadeLength).OnComplete(() =>
                        {
                            instance.safeMusicGroupStatus = VolumeStatus.isOut;
                        });
                    }
                    break;

                case MusicType.crisis:
                    instance.data.mainAudioMixer.DOComplete();
                    if (instance.crisisMusicGroupStatus != VolumeStatus.isOut)
                    {
                        DebugLogList.LogAudio("FadeOutMusicGroup" + musicType.ToString());
                        instance.crisisMusicGroupStatus = VolumeStatus.isFadingOut;
                        instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Crisis", -80, fadeLength).OnComplete(() =>
                        {
                            instance.crisisMusicGroupStatus = VolumeStatus.isOut;
                        });
                    }
                    break;

                case MusicType.contextual:
                    instance.data.mainAudioMixer.DOComplete();
                    if (instance.contextualMusicGroupStatus != VolumeStatus.isOut)
                    {
                        DebugLogList.LogAudio("FadeOutMusicGroup" + musicType.ToString());
                        instance.contextualMusicGroupStatus = VolumeStatus.isFadingOut;
                        instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_Contextual", -80, fadeLength).OnComplete(() =>
                        {
                            instance.contextualMusicGroupStatus = VolumeStatus.isOut;
                        });
                    }
                    // Closing the contextual group always restores the non-contextual container to
                    // 0 dB, even when the contextual group was already out.
                    if (instance.noContextualMusicContainerStatus != VolumeStatus.isIn)
                    {
                        DebugLogList.LogAudio("AUTO FadeIn - No Contextual");
                        instance.noContextualMusicContainerStatus = VolumeStatus.isFadingIn;
                        instance.data.mainAudioMixer.DOSetFloat("VolumeMusicGroup_NoContextual", 0, fadeLength).OnComplete(() =>
                        {
                            instance.noContextualMusicContainerStatus = VolumeStatus.isIn;
                        });
                    }
                    break;
            }
        }

        // -------------------- MUSIC : FADES LEVELS ------------------------
        public static void FadeInMusic(MusicType musicType, float fadeLength = 1f)
        {
            // Fades the source volume to 1 over fadeLength; only the contextual layer also fades
            // its mixer group in. Safe and crisis group levels are left unchanged.
            DebugLogList.LogAudio("FadeInMusic" + musicType.ToString());

            // Kills any running volume tween so the fade below starts from the current value
            // instead of competing with an older fade.
            GetMusicSourceByType(musicType).DOKill();//fix previous value

            // A source already at full volume gets no tween.
            if (GetMusicSourceByType(musicType).volume != 1)//loaded and already set to maximum yet
            {
                GetMusicSourceByType(musicType).DOFade(1, fadeLength);
            }

            if (musicType == MusicType.contextual)//turn off no contextual and turn on contextual
            {
                FadeInMusicGroup(MusicType.contextual, fadeLength);
            }
        }

        public static void FadeOutMusic(MusicType musicType, float fadeLength = 1f)
        {
            DebugLogList.LogAudio("FadeOutMusicType: " + musicType.ToString());

            // Stops any running volume tween on this source, so the fade to 0 below is not
            // overridden by an earlier fade-in.
            GetMusicSourceByType(musicType).DOKill();//fix previous value

            // Clearing the track memory makes the next request for the same track play again
            // instead of being ignored.
            if (musicType == MusicType.safe)
            {
                latestSafeMusicTrack = MusicTrack.none;
            }
            // The contextual layer also fades its mixer group out, which brings the non-contextual
            // container back in.
            if (musicType == MusicType.contextual)
            {
                latestContextMusicTrack = MusicTrack.none;
                FadeOutMusicGroup(MusicType.contextual, fadeLength);
            }

            // A silent source gets no tween; otherwise it fades to 0 over fadeLength seconds. A
            // length of 0 is used for immediate cuts.
            if (GetMusicSourceByType(musicType).volume != 0)
            {
                GetMusicSourceByType(musicType).DOFade(0, fadeLength);
            }
        }




        // ------------------------------------------------------------
        // ------------------------- ASYNC  -------------------------
        // ------------------------------------------------------------
        #region async
        IEnumerator Music_LoadAsync(MusicTrack _musicTrack, bool fade, MusicStartOption _startOption = MusicStartOption.zero, AudioSource audioSource = null)
        {
            // Tracks flagged useResourceFolder are loaded from the project's Resources folder
            // under the _MUSIC/ prefix; every other track goes through Addressables below.
            if (AudioRef.GetByEnum(_musicTrack).useResourceFolder == true)
            {
                // Load the AudioClip from Resources Asynchronously
                string _path = "_MUSIC/" + AudioRef.GetByEnum(_musicTrack).assetFilePath;
                // Progress is checked once per fixed-update step until the request reports done.
                ResourceRequest req = Resources.LoadAsync<AudioClip>(_path);

                // Wait until load has finished and convert 
                while (!req.isDone) { yield return new WaitForFixedUpdate(); }
                // If nothing exists at the path the asset is null, and Play then fades the source
                // out instead of playing.
                AudioClip _ac = (AudioClip)req.asset;
                // Stopping this coroutine before this point cancels playback on the Resources
                // route, which is how a newer request for the same layer supersedes it.
                Play(audioSource, _ac, fade, _startOption);
                req = null;
                yield break;//end of music here.
            }

            // Addressables route: the load is started and the clip is played from the completion
            // callback, not from this coroutine.
            string path = AudioRef.GetByEnum(_musicTrack).assetFilePath;
            // The previous music handle is released before it is replaced, whichever layer it
            // belonged to, so a pending load of the other layer loses its handle.
            if (handle.IsValid()) { Addressables.Release(handle); }
            // The handle is static and shared, so RazFromRestart can release it later.
            handle = Addressables.LoadAssetAsync<AudioClip>(path);
            DebugLogList.LogAudio("Asset for " + path + " load started");
            System.Action<AsyncOperationHandle<AudioClip>> onLoadCompleted = (AsyncOperationHandle<AudioClip> operation) =>
            {
                // Once the load has finished there is nothing left to cancel, so the cancel hook
                // is dropped.
                delegateCancel = null;
                if (operation.Status == AsyncOperationStatus.Succeeded)
                {
                    DebugLogList.LogAudio("Asset for " + path + " has been loaded");
                    Play(audioSource, operation.Result, fade, _startOption);
                }
                else
                {
                    Debug.LogError("Asset for " + path + " failed to load.");
                }
            };
            // Playback happens in this callback. audioSource, fade and _startOption are captured,
            // so the clip lands on the source chosen when the load began.
            handle.Completed += onLoadCompleted;
            //I made this delegate in case we change scene before the async operation is done
            delegateCancel = () => { handle.Completed -= onLoadCompleted; };
            // The coroutine ends right after subscribing, so StopCoroutine on it has no effect on
            // this load from then on.
            yield break;
        }
        /// <summary>
        /// Starts an AudioClip load through an AssetReference and plays the result on asource when
        /// the load succeeds.
        /// </summary>
        public static void Play(AudioSource asource, AssetReference aclipREF, bool fadeIn = false, MusicStartOption _startOption = MusicStartOption.zero)
        {
            if (aclipREF.Asset != null)
            {
                Play(asource, playHandle.Result, fadeIn, _startOption);
            }
            else
            {
                // Only one reference load is tracked at a time: a still-valid playHandle is
                // released before the new load replaces it.
                if (playHandle.IsValid()) { Debug.LogWarning("playHandle is already valid, we release it"); Addressables.Release(playHandle); }
                playHandle = aclipREF.LoadAssetAsync<AudioClip>();
                // On success the clip goes to the AudioClip overload of Play with the same fade
                // and start option; on failure only an error is logged.
                playHandle.Completed += (AsyncOperationHandle<AudioClip> operation) =>
                {
                    if (operation.Status == AsyncOperationStatus.Succeeded)
                    {
                        DebugLogList.LogAudio("Asset for " + aclipREF.SubObjectName + " has been loaded");
                        Play(asource, operation.Result, fadeIn, _startOption);
                    }
                    else
                    {
                        Debug.LogError("Asset for " + aclipREF.SubObjectName + " failed to load.");
                    }
                };
            }
        }
        /// <summary>
        /// Handle of the latest AssetReference load made by Play, released by RazFromRestart.
        /// </summary>
        private static AsyncOperationHandle<AudioClip> playHandle;

        #endregion

        // ------------------------------------------------------------
        // ------------------------- SET -------------------------
        // ------------------------------------------------------------
        public float GetNoContextualStrength()
        {
            // Returns the current dB level of the non-contextual container: 0 when fully in, -80
            // when out, and in between during a crossfade.
            float value;
            data.mainAudioMixer.GetFloat("VolumeMusicGroup_NoContextual", out value);
            return value;
        }


        // Change Low Cutoff in [contextualMusic]
        // @value : in Hz | 1500 very low, 5000 low, 15000 high
        public static void SetContextualMusic_LowCutoff(bool direct, float frequency = 22000)
        {
            // A repeated frequency returns before touching the mixer, so its tweens are not
            // completed needlessly.
            if (instance.cacheLatestCutOff == frequency) { return; }
            DebugLogList.LogAudio("SetContextualMusic_LowCutoff to frequency: " + frequency);
            instance.cacheLatestCutOff = frequency;
            // Completes every running tween on the mixer, including group fades, before setting
            // the cutoff.
            instance.data.mainAudioMixer.DOComplete();
            if (direct == true)
            {
                // direct applies the cutoff at once; otherwise it is tweened over one second. The
                // default of 22000 Hz sits above the 15000 Hz the comment above calls high.
                instance.data.mainAudioMixer.SetFloat("ContextualCutOff", frequency);
            }
            else
            {
                instance.data.mainAudioMixer.DOSetFloat("ContextualCutOff", frequency, 1);
            }
        }

        public static void SetPupitreVolume(float _value)
        {
            if (instance)
            {
                // The value is written as given, with no LinearToDecibel conversion, so callers
                // pass the mixer's own value. The call does nothing when no instance exists.
                instance.data.mainAudioMixer.SetFloat("VolumePupitre", _value);
            }
        }

        // ------------------------------------------------------------
        // ------------------------- VOLUMES -------------------------
        // ------------------------------------------------------------
        public static float GetFenetresVolume()
        {
            // Reads the current VolumeFenetres level so it can be given back to RestoreFenetres
            // after MuteFenetres.
            float value;
            instance.data.mainAudioMixer.GetFloat("VolumeFenetres", out value);
            return value;
        }

        /// <summary>
        /// Writes the given level back unchanged, with no conversion.
        /// </summary>
        public static void RestoreFenetres(float prev)//used to restore previous volume when cutscene is skipped. other circumstances will not happen anyway.
        {
            DebugLogList.LogAudio("RestoreFenetres to " + prev);
            instance.data.mainAudioMixer.SetFloat("VolumeFenetres", prev);
        }

        /// <summary>
        /// Sets VolumeFenetres to -80 dB at once, with no fade.
        /// </summary>
        public static void MuteFenetres()
        {
            DebugLogList.LogAudio("MuteFenetres");
            instance.data.mainAudioMixer.SetFloat("VolumeFenetres", -80);
        }

        /// <summary>
        /// Uses a separate VolumeFenetresOverall parameter, so muting for pause does not overwrite
        /// the VolumeFenetres level used by MuteFenetres and RestoreFenetres.
        /// </summary>
        public static void MuteFenetresOverallViaPause(bool onOff)
        {
            DebugLogList.LogAudio("MuteFenetresOverall: " + onOff);
            if (onOff == true)
            {
                instance.data.mainAudioMixer.SetFloat("VolumeFenetresOverall", -80);
            }
            else
            {
                instance.data.mainAudioMixer.SetFloat("VolumeFenetresOverall", 0);
            }
        }

        //should be called only once at the Start of the game with a splash screen after like for 1-2 sec
        //if not it will call adapt and overwrite the player's game settings basically
        public static void OnGameInitEnd()
        {
            // Unmutes the window and real-world SFX parameters and the pause mute, then Adapt
            // fades the saved user volumes in over half a second.
            instance.data.mainAudioMixer.SetFloat("VolumeFenetres", 0);
            instance.data.mainAudioMixer.SetFloat("SfxRealworld", 0);
            MuteFenetresOverallViaPause(false);
            Adapt();
        }


        // -------------------- SFX : REALWORLD AS REALWORLD-------------------
        public static void MuteSfxRealworldViaPause(bool onOff)
        {
            // Writes the same SfxRealworld parameter as MuteSfxRealworldViaVideoCutscene, so
            // whichever call runs last wins; unmuting through one also unmutes for the other.
            if (onOff == true)
            {
                instance.data.mainAudioMixer.SetFloat("SfxRealworld", -80);
            }
            else
            {
                instance.data.mainAudioMixer.SetFloat("SfxRealworld", 0);
            }
        }

        // -------------------- SFX : REALWORLD AS VIDEO CUTSCENE -------------------
        public static void MuteSfxRealworldViaVideoCutscene(bool onOff)
        {
            if (onOff == true)
            {
                instance.data.mainAudioMixer.SetFloat("SfxRealworld", -80);
            }
            else
            {
                instance.data.mainAudioMixer.SetFloat("SfxRealworld", 0);
            }
        }

        public static void MuteMenuBruitages(bool onOff)
        {
            DebugLogList.LogAudio("MuteMenuBruitages " + onOff);
            // Toggles the AudioSource mute flag, so the source's volume setting is kept.
            instance.sourceBruitagesMenu.mute = onOff;
        }

        public static void MuteCutscene(bool onOff)
        {
            DebugLogList.LogAudio("MuteCutscene " + onOff);
            // Disables the AudioSource component rather than muting it; with the component
            // disabled, the source does not play.
            instance.sourceCutscene.enabled = !onOff;
        }

        // -------------------- UTILS -------------------
        internal static void KillAndResetTo0()
        {
            // Stops and empties the three music sources and the interface and cutscene sources,
            // and puts their volumes back to 1. The mixer group levels alone decide what is
            // audible until the next Play.
            DebugLogList.LogAudio("KillAndResetTo0");
            instance.sourceMusic_Contextual.clip = null;
            instance.sourceMusic_Contextual.Stop();
            instance.sourceMusic_Contextual.volume = 1;
            instance.sourceMusic_Safe.clip = null;
            instance.sourceMusic_Safe.Stop();
            instance.sourceMusic_Safe.volume = 1;
            latestContextMusicTrack = MusicTrack.none;
            latestSafeMusicTrack = MusicTrack.none;
            instance.sourceMusic_Crisis.clip = null;
            instance.sourceMusic_Crisis.Stop();
            instance.sourceMusic_Crisis.volume = 1;
            instance.sourceBruitagesInterface.clip = null;
            instance.sourceBruitagesInterface.volume = 1;
            instance.sourceCutscene.clip = null;
            instance.sourceCutscene.volume = 1;
            // Safe and crisis groups return to their Start levels; the contextual group, the
            // non-contextual container and their statuses keep their current values.
            instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_Safe", 0);
            instance.data.mainAudioMixer.SetFloat("VolumeMusicGroup_Crisis", -80);
            instance.safeMusicGroupStatus = VolumeStatus.isIn;
            instance.crisisMusicGroupStatus = VolumeStatus.isOut;
            // Also lifts the mutes left by MuteFenetres, MuteFromLoadingScreen and the real-world
            // SFX mutes.
            instance.data.mainAudioMixer.SetFloat("VolumeFenetres", 0.0f);
            instance.data.mainAudioMixer.SetFloat("SfxRealworld", 0f);
            instance.sourceBruitagesInterface.Stop();
        }

        // -------------------- ONLOGICEVENT -------------------
        // Callback for Elevator Glitch Cutscene
        public static void OnCutsceneShutdownMusic_Started(bool andSFX)
        {
            DebugLogList.LogAudio("OnCutsceneShutdownMusic_Started - kill Music");
            // Silences music at once. SFX drop to -80 dB when andSFX is true, because
            // LinearToDecibel(0) maps to -80; otherwise they drop to about -3.1 dB. These
            // overwrite the saved levels until Adapt runs again.
            instance.data.mainAudioMixer.SetFloat("VolumeMusique", -80);
            if (andSFX == true)
            {
                instance.data.mainAudioMixer.SetFloat("VolumeSfx", LinearToDecibel(0));
            }
            else
            {
                instance.data.mainAudioMixer.SetFloat("VolumeSfx", LinearToDecibel(0.7f));
            }
                
            // Voice drops to 0.7 linear, about -3.1 dB.
            instance.data.mainAudioMixer.SetFloat("VolumeVoix", LinearToDecibel(.7f));
        }

        // ---------------------
        // Call this when Cinematic finally ended, to readapt Audio
        public static void OnCutsceneCinematicEnded()
        {
            // Restores all four saved volumes with a half-second fade, undoing
            // OnCutsceneShutdownMusic_Started.
            Adapt();
        }

        // ---------------------
        // Make instant when game starts, when loaded from warp, to sync with savefile
        public static void Adapt(bool direct = false)
        {
            // Converts each saved 0–100 setting to a 0–1 ratio and then to dB. direct sets the
            // values at once; otherwise each is tweened over 0.5 s, and those tweens can be cut
            // short by a later DOComplete on the mixer.
            if (direct == true)
            {
                instance.data.mainAudioMixer.SetFloat("VolumeMaster", LinearToDecibel(SavedSettingsOptions.masterVolume.currentValue / 100));
                instance.data.mainAudioMixer.SetFloat("VolumeMusique", LinearToDecibel(SavedSettingsOptions.musicVolume.currentValue / 100));
                instance.data.mainAudioMixer.SetFloat("VolumeSfx", LinearToDecibel(SavedSettingsOptions.sfxVolume.currentValue / 100));
                instance.data.mainAudioMixer.SetFloat("VolumeVoix", LinearToDecibel(SavedSettingsOptions.voiceVolume.currentValue / 100));
            }
            else
            {
                DebugLogList.LogAudio("Readapt volumes to savedValue");
                instance.data.mainAudioMixer.DOSetFloat("VolumeMaster", LinearToDecibel(SavedSettingsOptions.masterVolume.currentValue / 100), 0.5f);
                instance.data.mainAudioMixer.DOSetFloat("VolumeMusique", LinearToDecibel(SavedSettingsOptions.musicVolume.currentValue / 100), 0.5f);
                instance.data.mainAudioMixer.DOSetFloat("VolumeSfx", LinearToDecibel(SavedSettingsOptions.sfxVolume.currentValue / 100), 0.5f);
                instance.data.mainAudioMixer.DOSetFloat("VolumeVoix", LinearToDecibel(SavedSettingsOptions.voiceVolume.currentValue / 100), 0.5f);
            }
        }

        public static void StartAUDIO()
        {//called by StartLogic.cs
            // Re-enables the cutscene source and applies the saved volumes without fading.
            Debug.Log("AUDIO: Started");
            MuteCutscene(false);

            Adapt(true);
        }

        public static void LoadFromSaveGame(UtilitiesData data)
        {
            // Null save data is tolerated. A save with music shut down fades the safe group out
            // with zero length and marks it as fading out until the tween completes.
            if (data != null && data.musicIsShutdown == true)
            {

                DebugLogList.LogAmbiance("shutMusicDown, as it was in save");
                BanqueSonore.FadeOutMusicGroup(MusicType.safe, 0);
            }
        }

        //________________________ !!! ____________________

        public static void CheckSuperC_noise()
        {
            // Only acts in the scene named GameScene, where it asks the console audio loop to
            // update its loop sound.
            if (SceneManager.GetActiveScene().name == "GameScene")
            {
                LabLocManager.instance.holoManager.pupitreAudioLoop.Update_LoopSound();
            }
        }

        // --------------------------------------------
        // ------------------ UTILS -------------------
        // --------------------------------------------

        public static float DecibelToLinear(float dB)
        {
            // Inverse of LinearToDecibel: -6 dB gives about 0.5, and -80 dB gives 0.0001.
            float linear = Mathf.Pow(10.0f, dB / 20.0f);
            return linear;
        }
        public static float LinearToDecibel(float sliderValue)
        {
            // 20·log10 of the ratio: 1 gives 0 dB, 0.5 about -6 dB, 0.7 about -3.1 dB.
            float dBValue = Mathf.Log10(sliderValue) * 20.0f;

            // A ratio of 0 gives negative infinity from Log10, which is clamped to -80 dB, the
            // floor used everywhere in this class.
            if (float.IsInfinity(dBValue) == true)
            {
                dBValue = -80;
            }

            return dBValue;
        }

        public static string GetAudioLevel()
        {
            //defaut: 0 dB | -80 db min || 0.7 = -3dB | 0.35 = -6dB |
            float musicValue;
            // Reads the live mixer levels and converts them back to a 0–100 scale. A muted group
            // at -80 dB shows as 0.01, and 0 dB shows as 100. The saved settings are listed after
            // them for comparison.
            instance.data.mainAudioMixer.GetFloat("VolumeMusique", out musicValue);

            float sfxValue;
            instance.data.mainAudioMixer.GetFloat("VolumeSfx", out sfxValue);

            float sfxRWValue;
            instance.data.mainAudioMixer.GetFloat("SfxRealworld", out sfxRWValue);

            return "AUDIO - MUSIC Value: " + (DecibelToLinear(musicValue) * 100).ToString() + "/100 "
                + "\nAUDIO - SFX Value: " + (DecibelToLinear(sfxValue) * 100).ToString() + "/100 "
                + "\nAUDIO - SFX/Realworld Value: " + (DecibelToLinear(sfxRWValue) * 100).ToString() + "/100"
                + "\nAUDIO - MUSIC SavedFile: " + SavedSettingsOptions.musicVolume.currentValue + "/100 "
                + "\nAUDIO - SFX SavedFile: " + SavedSettingsOptions.sfxVolume.currentValue + "/100";
        }

        public static AudioSource GetMusicSourceByType(MusicType musicType)
        {
            // Maps each music layer to its source.
            switch (musicType)
            {
                case MusicType.safe:
                    return instance.sourceMusic_Safe;
                case MusicType.crisis:
                    return instance.sourceMusic_Crisis;
                case MusicType.contextual:
                    return instance.sourceMusic_Contextual;

            }
            // Any other MusicType gives null.
            return null;
        }

        /// <summary>
        /// Where Play sets the playback position after swapping the clip: at the start, at a random
        /// point, or at the position the source had before the swap.
        /// </summary>
        public enum MusicStartOption
        {
            zero,
            randomTime,
            previousMusicTime
        }

        /// <summary>
        /// music: Plays music.
        /// fadeIn: if true, fades from 0 to 100% audio volume. Dows nothing if set to false.
        /// _startOption: random, previous or zero timecode from which the music will start.
        /// </summary>
        /// <param name="aclip"></param>
        public static void Play(AudioSource asource, AudioClip aclip, bool fadeIn = false, MusicStartOption _startOption = MusicStartOption.zero)
        {
            // A null clip fades the source to 0 over half a second instead of playing, which is
            // what a failed Resources load leads to.
            if (aclip == null)
            {
                Debug.LogWarning("music aclip is null so we fadeOut");
                asource.DOKill();
                asource.DOFade(0, .5f);
                return;
            }
            DebugLogList.LogAudio("playMusic: " + aclip.name + " for source " + asource.name + " | startOption:" + _startOption.ToString());
            // The position is read before the clip is replaced, because assigning a new clip
            // resets it; previousMusicTime relies on this value.
            float _currentMusicTime = asource.time;
            asource.clip = aclip;

            // With fadeIn the source restarts from silence and reaches full volume in 0.5 s.
            // Without it the current volume is kept, so a fade begun by FadeInMusic carries on.
            if (fadeIn == true)
            {
                asource.volume = 0;
                asource.DOFade(1, .5f);
            }

            switch (_startOption)
            {
                case MusicStartOption.zero: { asource.time = 0; break; }
                case MusicStartOption.randomTime:
                    {
                        // The random start leaves at least one second of the clip to play.
                        asource.time = UnityEngine.Random.Range(0.0f, asource.clip.length - 1.0f); break;
                    }
                case MusicStartOption.previousMusicTime:
                    {
                        // The old position is kept only if it fits in the new clip. For example,
                        // 30 s into the previous clip continues at 30 s, while 95 s into it with
                        // an 80 s new clip restarts at 0.
                        if (_currentMusicTime > asource.clip.length)
                        {
                            DebugLogList.LogAudio("cannot use previousMusicTime, too high, getting back to default zero start time"); asource.time = 0;
                        }
                        else
                        {
                            asource.time = _currentMusicTime;
                        }
                        break;
                    }
            }
            // Play restarts the source with the new clip from the position chosen above.
            asource.Play();//a trigger is used
        }
        /// <summary>
        /// sfx: Plays SFX.
        /// volumeRescale: Percentage by which the volume is to be changed so the clip is at this final volume.
        /// </summary>
        /// <param name="aclip"></param>
        public static void PlayOneShot(AudioSource asource, AudioClip aclip, float volumeRescale = 0)
        {
            // A volumeRescale of 0 means the default one-shot volume, so a clip cannot be silenced
            // this way. Any other value is passed as the volume scale; 0.5 plays at half volume.
            if (volumeRescale != 0)
            {
                asource.PlayOneShot(aclip, volumeRescale);
            }
            else
            {
                asource.PlayOneShot(aclip);
            }
        }
        public static void PlayTPSound(TeleportSound teleportSound)
        {
            // Each teleport sound goes through PlayOneShot_Sfx, so the same per-time-value dedupe
            // applies. Any other value plays nothing.
            switch (teleportSound)
            {
                case TeleportSound.shimmer:
                    BanqueSonore.PlayOneShot_Sfx(instance.data.teleportShimmer);
                    break;
                case TeleportSound.metalDoor:
                    BanqueSonore.PlayOneShot_Sfx(instance.data.metalDoorTransition);
                    break;
                case TeleportSound.commonDoor:
                    BanqueSonore.PlayOneShot_Sfx(instance.data.commonDoorTransition);
                    break;
            }
        }

        /// <summary>
        /// Signature of the cancel hook stored in delegateCancel.
        /// </summary>
        public delegate void HandleDeleteDelegate();
        public void CutAsyncLoads()
        {
            // Nothing to cancel when no Addressables music load is pending. The hook is not
            // cleared here: calling it again only removes an already removed handler, which has no
            // effect.
            if (delegateCancel != null)
            {
                MSG.AffDebugInfo("cancel autoPlay after loading of music that was loading");
                delegateCancel();
            }
        }

        void OnApplicationQuit()
        {
            // Resets the flag that Start sets.
            startCalled = false;
        }

        public static void MuteFromLoadingScreen(bool _direct)
        {
            // direct mutes window and real-world SFX at once. Otherwise they fade over one second
            // on unscaled time (SetUpdate(true)), so the fade still runs when Time.timeScale is 0.
            if (_direct)
            {
                instance.data.mainAudioMixer.SetFloat("VolumeFenetres", -80);
                instance.data.mainAudioMixer.SetFloat("SfxRealworld", -80);
            }
            else
            {
                instance.data.mainAudioMixer.DOSetFloat("VolumeFenetres", -80, 1).SetUpdate(true);
                instance.data.mainAudioMixer.DOSetFloat("SfxRealworld", -80, 1).SetUpdate(true);
            }

            // Expects a MissionMusicAI component on this same GameObject and restarts it.
            instance.GetComponent<MissionMusicAI>().Restart();

            // Each layer's track memory is cleared by FadeOutMusic. In the direct case every fade
            // has length 0, and KillAndResetTo0 runs at once.
            if (_direct)
            {
                FadeOutMusic(MusicType.contextual, 0);
                FadeOutMusic(MusicType.safe, 0);
                FadeOutMusic(MusicType.crisis, 0);
                instance.sourceBruitagesInterface.volume = 0;
                instance.sourceCutscene.volume = 0;
                KillAndResetTo0();
            }
            else
            {
                FadeOutMusic(MusicType.contextual, 1);
                FadeOutMusic(MusicType.safe, 1);
                FadeOutMusic(MusicType.crisis, 1);
                instance.sourceBruitagesInterface.DOFade(0, 1).SetUpdate(true);
                // The final reset is chained to the one-second cutscene fade, so sources and mixer
                // groups are reset only after the audible fade-out ends.
                instance.sourceCutscene.DOFade(0, 1).SetUpdate(true).OnComplete(() =>
                {
                    KillAndResetTo0();
                });
            }
        }
        public static void RazFromRestart()
        {
            // Releases both stored Addressables handles if they are still valid and forgets the
            // remembered tracks, so the next PlaySafeMusic or PlayContextualMusic starts from a
            // clean state.
            if (handle.IsValid()) { Addressables.Release(handle); }
            if (playHandle.IsValid()) { Addressables.Release(playHandle); }
            latestContextMusicTrack = MusicTrack.none;
            latestSafeMusicTrack = MusicTrack.none;
        }
    }
}
