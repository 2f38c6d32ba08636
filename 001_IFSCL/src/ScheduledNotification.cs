/*
 * Builds a playable graph at startup that sends one notification to a receiver on its script
 * output two seconds into playback, and destroys the graph with the component.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

public class ScheduledNotification : MonoBehaviour
{
    private PlayableGraph m_Graph;
    private ReceiverExample m_Receiver;

    private void Start()
    {
        this.m_Graph = PlayableGraph.Create("NotificationGraph");
        ScriptPlayableOutput output = ScriptPlayableOutput.Create(this.m_Graph, "NotificationOutput");
        this.m_Receiver = new ReceiverExample();
        output.AddNotificationReceiver((INotificationReceiver) this.m_Receiver);
        ScriptPlayable<TimeNotificationBehaviour> playable = ScriptPlayable<TimeNotificationBehaviour>.Create(this.m_Graph, 0);
        output.SetSourcePlayable<ScriptPlayableOutput, ScriptPlayable<TimeNotificationBehaviour>>(playable);
        // Retroactive makes the notification fire even if playback begins past the two-second
        // mark.
        playable.GetBehaviour().AddNotification(2.0, (INotification) new MyNotification(), NotificationFlags.Retroactive);
        this.m_Graph.Play();
    }

    private void OnDestroy()
    {
        // A PlayableGraph must be destroyed explicitly, or the graph and its output outlive this
        // component.
        this.m_Graph.Destroy();
    }
}
