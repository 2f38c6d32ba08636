using UnityEngine;
using UnityEngine.Playables;

public class TimeDilationMixerBehaviour : PlayableBehaviour
{
    float m_OldTimeScale = 1f;

    /// <summary>
    /// The time scale in effect when the playable is created is kept so it can be put back on
    /// destroy and blended back in wherever clips carry less than full weight.
    /// </summary>
    public override void OnPlayableCreate(Playable playable)       => m_OldTimeScale = Time.timeScale;
    public override void OnPlayableDestroy(Playable playable)      => Time.timeScale = m_OldTimeScale;

    public override void ProcessFrame(Playable playable, FrameData info, object playerData)
    {
        int inputCount = playable.GetInputCount();

        float blendedGlobalWeight = 0f;
        float blendedTimeDilation1 = 0f;
        for (int i = 0; i < inputCount; i++)
        {
            float  inputWeight    = playable.GetInputWeight(i);
            blendedGlobalWeight  += inputWeight;
            // Every input must be a TimeDilationBehaviour script playable for this cast.
            ScriptPlayable<TimeDilationBehaviour> inputPlayable = (ScriptPlayable<TimeDilationBehaviour>)playable.GetInput(i);
            TimeDilationBehaviour input         = inputPlayable.GetBehaviour();
            blendedTimeDilation1    += inputWeight * input.timeScale;
        }

        // Uncovered weight falls back to the saved scale: one clip at weight 0.5 with timeScale 2
        // and a saved scale of 1 gives 1.0 + 1 × 0.5 = 1.5.
        Time.timeScale = blendedTimeDilation1 + m_OldTimeScale * (1f - blendedGlobalWeight);
    }
}
