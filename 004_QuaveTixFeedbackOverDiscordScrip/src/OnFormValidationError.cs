/*
 * Serializable UnityEvent carrying a list of FormValidationError entries, so listeners can be
 * wired in the Inspector.
 */
using System.Collections.Generic;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using UnityEngine.Events;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
	[System.Serializable]
	public class OnFormValidationError : UnityEvent<List<FormValidationError>>
	{
	}
}
