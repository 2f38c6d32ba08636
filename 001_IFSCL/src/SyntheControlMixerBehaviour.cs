/*
 * Drives a CutsceneSynthe's currentFrame from a Timeline track by reading the first input clip's
 * time each frame, rounding it, writing it to the bound object and calling UpdateFromTimeline. The
 * value found on the first processed frame is kept and written back when the playable is
 * destroyed, while pausing sets zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using IFSCL.Cutscenes;

public class SyntheControlMixerBehaviour : PlayableBehaviour
{
    private float m_currentFrame;
    private IFSCL.Cutscenes.CutsceneSynthe m_TrackBinding;

    /// <summary>
    /// Set on the first ProcessFrame that has a binding and cleared on destroy, so a rebuilt graph
    /// captures again.
    /// </summary>
    private bool m_FirstFrameHappened;

    public override void OnPlayableDestroy(Playable playable)
    {
        m_FirstFrameHappened = false;

        if (m_TrackBinding == null)
            return;

        m_TrackBinding.currentFrame = m_currentFrame;
        m_TrackBinding.UpdateFromTimeline();
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {
        base.OnBehaviourPause(playable, info);
        if (m_TrackBinding == null)
            return;

        m_TrackBinding.currentFrame = 0;
        m_TrackBinding.UpdateFromTimeline();
    }

    public override void ProcessFrame(Playable playable, FrameData info, object playerData)
    {
        m_TrackBinding = playerData as IFSCL.Cutscenes.CutsceneSynthe;

        if (m_TrackBinding == null)
            return;

        if (!m_FirstFrameHappened)
        {
            m_currentFrame = m_TrackBinding.currentFrame;
            m_FirstFrameHappened = true;
        }

        var inputPlayable = (ScriptPlayable<SyntheControlBehaviour>)playable.GetInput(0);
        var input = inputPlayable.GetBehaviour();

        if (inputPlayable.GetTime() >= 0)
        {
            // Rounds up to hundredths, e.g. time 1.234 gives 123.4, ceil 124, then 1.24.
            m_TrackBinding.currentFrame = Mathf.CeilToInt((float)inputPlayable.GetTime() * 100) / 100f;
        }
        else
        {
            m_TrackBinding.currentFrame = 0;
        }

        m_TrackBinding.UpdateFromTimeline();
    }
}
