// The base of a program window's content: linked to the program (logicAction) that drives it and to
// the OS it runs on; plays its sounds on its audio sources, shows and hides itself, and receives the
// playback commands and the render texture that its program hands it.
using UnityEngine;
using IFSCL.Programs.Helpers;

namespace IFSCL.Programs
{
    public class FContentPrefab : MonoBehaviour
    {
        public ProgramsF logicAction;
        public OSTarget osTarget;
        public AudioSource[] audioSources;
        public MeshCollider rawCollider;
        public KeyboardWindowInteract keyboardWindowInteract;
        public AutoCloseGauge autoCloseGauge;
        /// <summary>The window's mask that this content is laid in.</summary>
        public Transform maskContent;

        public bool visible => gameObject.activeSelf;

        /// <summary>Whether the content has already made its exit; a window that opens clears it, so the content may exit after its fade.</summary>
        public bool DejaSorti;

        // The content's own hover check: OverCheck sits on the content's object (its Start takes
        // GetComponent<FContentPrefab>()), so the two share one GameObject. Written from its callers.
        public OverCheck GetContentOverCheck()
        {
            return GetComponent<OverCheck>();
        }

        /// <summary>Called by the window once it is built: the content goes under the window's mask.</summary>
        public virtual void Initialiser(Transform mask)
        {
            transform.SetParent(mask, false);
            SetMaskContent(mask);
        }

        public virtual void SetMaskContent(Transform mask)
        {
            maskContent = mask;
        }

        public virtual void UpdateMask(Transform mask)
        {
            SetMaskContent(mask);
        }

        public virtual void Activer()
        {
            gameObject.SetActive(true);
            enabled = true;
        }

        public virtual void Desactiver()
        {
            enabled = false;
        }

        public virtual void Open()
        {
            RendreVisible();
        }

        /// <summary>Called when the window has stopped moving.</summary>
        public virtual void FinishMoveObject()
        {
        }

        public void AddAutoCloseEntry(AutoCloseGauge gauge)
        {
            autoCloseGauge = gauge;
        }

        public virtual void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null || audioSources == null || audioSources.Length == 0 || audioSources[0] == null)
            {
                return;
            }
            audioSources[0].PlayOneShot(clip, volumeScale);
        }

        public virtual void RendreVisible()
        {
            gameObject.SetActive(true);
        }

        public virtual void RendreInvisible()
        {
            gameObject.SetActive(false);
        }

        public virtual void SetRawImageTexture(RenderTexture _rt)
        {
            Debug.LogError("No implementation of SetRawImageTexture on: " + name);
        }

        public virtual void CallPlaybackAction(PlaybackActions _playbackValue)
        {
        }

        public virtual void CallPlaybackActionSPE(PlaybackActions _playbackValue)
        {
            CallPlaybackAction(_playbackValue);
        }

        public virtual void CallPlaybackActionPRG(PlaybackActions _playbackValue)
        {
            CallPlaybackAction(_playbackValue);
        }
    }
}
