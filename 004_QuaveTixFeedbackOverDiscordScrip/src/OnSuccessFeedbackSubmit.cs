/*
 * Serializable parameterless UnityEvent; the coroutines invoke it once a webhook send completes
 * without faulting.
 */
using UnityEngine.Events;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
	[System.Serializable]
	public class OnSuccessFeedbackSubmit : UnityEvent
	{
	}
}
