/*
 * Pauses a timeline at each exchange marker it receives, first showing the marker's sentence on a
 * subtitle banner if it differs from the last one shown, then handing the graph to that banner's
 * click-to-continue.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace IFSCL.Cutscenes
{
    public class ExchangeMarkerReceiver : MonoBehaviour, INotificationReceiver
    {
	    public static CineExchange latestExchange;
	    /// <summary>
	    /// Static, so all receivers share it; -1 means no sentence has been shown yet.
	    /// </summary>
	    private static int          latestID = -1;
        public void OnNotify(Playable playable, INotification notification, object context)
        {
            var exch = notification as ExchangeMarker;
            if (exch == null) return;
		    // A repeated marker with the same exchange and sentence skips the text but still
		    // pauses below.
		    if (latestExchange != exch.cineExchange || latestID != exch.sentenceID) 
            {
                //only call on change
			    SubtitleAndQuestionManager.GetAnySubtitleBanner().SetTextAndAppear(exch.cineExchange, exch.sentenceID);
                playable.GetGraph().GetRootPlayable(0).SetSpeed(1);
		        latestExchange = exch.cineExchange;
		        latestID = exch.sentenceID;
            }

            // In play mode only the root playable's speed is frozen; outside play mode the whole
            // graph is stopped.
            if (Application.isPlaying)
            {
                if (playable.GetGraph().GetRootPlayable(0).GetSpeed() != 0)
                    DebugLogList.LogDialogs("SetSpeed 0");
			    playable.GetGraph().GetRootPlayable(0).SetSpeed(0);
            }
            else
                playable.GetGraph().Stop();
            SubtitleAndQuestionManager.GetAnySubtitleBanner().EnableClickToContinue(playable.GetGraph());
        }
    }
}
