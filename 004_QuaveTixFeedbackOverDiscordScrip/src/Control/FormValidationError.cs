/*
 * Pairs a validation message with a legacy or TextMeshPro input field.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Scripts.Control
{
	public struct FormValidationError
	{
		public string Message;
		public InputField Field;
		public TMP_InputField FieldTMP;
	}
}
