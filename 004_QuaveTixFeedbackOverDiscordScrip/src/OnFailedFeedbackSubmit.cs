/*
 * Serializable parameterless UnityEvent; the coroutines invoke it when the webhook send faults.
 */
using UnityEngine.Events;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
	[System.Serializable]
	public class OnFailedFeedbackSubmit : UnityEvent
	{
	}
}
