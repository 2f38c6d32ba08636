/*
 * Serializable parameterless UnityEvent type, so its listeners can be assigned in the Inspector.
 */
using UnityEngine.Events;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
	[System.Serializable]
	public class BeforeFeedbackSubmit : UnityEvent
	{
	}
}
