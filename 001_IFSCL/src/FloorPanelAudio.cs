/*
 * Plays one of two tracks on a panel according to the state of a chip reader. SetChipReader
 * subscribes to the reader's lcdUpdateDelegate, applies the current state at once and shows the
 * object; RemoveChipReader unsubscribes and hides it. On each update an empty state disables the
 * AudioSource, a not-calibrated state plays failingTrack, and any other state plays workingTrack.
 */
using IFSCL;
using IFSCL.RealWorld;
using JetBrains.Annotations;
using UnityEngine;

public class FloorPanelAudio : MonoBehaviour
{
    public AudioClip workingTrack;               
    public AudioClip failingTrack;
    public AudioSource changeableTrack;

    public LecteurChip chipReader;

    [UsedImplicitly]
    public void SetChipReader(LecteurChip c)
    {
        chipReader = c;
        chipReader.lcdUpdateDelegate += UpdateByChipState;
        UpdateByChipState();
        this.gameObject.SetActive(true);
    }

    [UsedImplicitly]
    public void RemoveChipReader()
    {
        if (chipReader != null)
        {
            chipReader.lcdUpdateDelegate -= UpdateByChipState;
        }
        this.gameObject.SetActive(false);
        chipReader = null;
    }
    
    public void UpdateByChipState()
    {
        if (chipReader == null)
        {
            return;
        }

        // Emptiness is checked first, so an empty reader stays silent whatever its calibration.
        if (chipReader.IsRefStateEmpty())
        {
            SetAudioLoop_Empty();
            return;
        }
        
        if (chipReader.IsRefStateNotCalibrated())
        {
            SetAudioLoop_Failing();
            return;
        }

        SetAudioLoop_Working();
    }

    void SetAudioLoop_Working()
    {
        changeableTrack.enabled = true;
        changeableTrack.clip = workingTrack;
        // Play restarts the clip from its start on every state update, even when the clip did not
        // change.
        changeableTrack.Play();
    }

    void SetAudioLoop_Failing()
    {
        changeableTrack.enabled = true;
        changeableTrack.clip = failingTrack;
        changeableTrack.Play();
    }
    

    void SetAudioLoop_Empty()
    {
        changeableTrack.enabled = false;
    }
}
