using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Scripts.Control
{
	/// <summary>
	/// One extra input configured in the inspector, sent to Discord as an embed field under Title.
	/// </summary>
	[Serializable]
	public class AdditionalFeedbackField
	{
		public static readonly string DEFAULT_TITLE = "My Additional Field";
		[HideInInspector] public bool Enabled = true;

		/// <summary>
		/// Required field
		/// </summary>
		[Tooltip("Required field")]
		[SerializeField] public bool Required;

		/// <summary>
		/// Your additional Field title shown in discord
		/// </summary>
		[Tooltip("Your additional Field title shown in discord")]
		[SerializeField] public string Title = DEFAULT_TITLE;

		/// <summary>
		/// Drag your additional Message Field here
		/// </summary>
		[SerializeField, Tooltip("Drag your additional Message Field here")] public InputField Field;
		/// <summary>
		/// Either the legacy InputField or the TextMeshPro field may be assigned.
		/// </summary>
		[SerializeField, Tooltip("Drag your additional Text Mesh Pro Message Field here")] public TMP_InputField FieldTMP;
	}
}
