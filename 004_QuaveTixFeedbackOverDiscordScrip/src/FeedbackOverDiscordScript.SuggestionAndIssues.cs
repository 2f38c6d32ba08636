/*
 * Three coroutines each turn the feedback form's values into one embed, post it to the configured
 * webhook, then raise the success or failure event. They share one sequence: wait for end of
 * frame, fill title, description and two fixed fields under per-field length budgets, and append
 * additional fields while a running character total stays below EMBED_MAX_LENGTH. Then they build
 * the embed into a webhook, add the optional screenshot, game, system and log attachments, and
 * send. They share the class's settings flags, _webhookUrl, _additionalFeedbackFields and result
 * events. They differ in title budget, first fixed field and priority label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.FeedbackOverDiscord.Scripts.Extentions;
using QuaveTix.WebhooksForDiscord.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
	public partial class FeedbackOverDiscordScript : MonoBehaviour
	{

		/// <summary>
		/// Returns an IEnumerator, so it only advances as a Unity coroutine; any getter that
		/// returns null leaves its part out of the embed.
		/// </summary>
		private IEnumerator<object> SendFeedbackSuggestion()
		{
			yield return new WaitForEndOfFrame(); // This line fixes Graphic.Rebuild issue from Unity Events, so Graphic.Rebuild not in a loop
			const int MaxMessageLength = 1; // Just to make sure, that discord can even read the message.
			const string EllipsesString = "...";

			DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();

			// The total starts at MaxMessageLength (1) and counts each title, label and value
			// added, so the additional-field loop can compare it against EMBED_MAX_LENGTH.
			int totalLength = MaxMessageLength;
			// title
			string summery = GetSummeryValue();
			if (summery != null)
			{
				const string titleText = "Suggestion";
				// Leaves room for the ellipsis and the label: 256 - 3 - 10 ("Suggestion") = 243,
				// so a 300-character summary becomes 243 characters and the total goes from 1 to
				// 244.
				summery = summery.Truncate(256 - EllipsesString.Length - titleText.Length);
				totalLength += summery.Length;
				embed.WithTitle(summery);
			}

			// description
			string message = GetMessageValue();
			if (message != null)
			{
				// Max 2048 Characters
				const string description = "Description";
				message = message.Truncate(2048);
				// The 11 characters of "Description" count too, so a 100-character message after
				// the 244 above brings the total to 355.
				totalLength += message.Length + description.Length;
				embed.WithDescription(message);
			}

			// fields
			string category = GetCategoryValue();
			if (category != null)
			{
				const string fieldName = "Category";
				// The category value keeps at most 256 - 3 - 8 = 245 characters, and both the
				// label and the value add to the total.
				category = category.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += fieldName.Length;
				totalLength += category.Length;
				embed.AddField(fieldName, category);
			}

			string priority = GetPriorityValue();
			if (priority != null)
			{
				const string fieldName = "Low Priority";
				// Budget here is 256 - 3 - 12 = 241 characters; the field is added inline through
				// the third argument.
				priority = priority.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += priority.Length + fieldName.Length;
				embed.AddField(fieldName, priority, true);
			}

			// The spacer separates the fixed fields from the additional ones and is added whenever
			// at least one additional field is configured.
			if (_additionalFeedbackFields.Count > 0)
			{
				embed.AddFieldSpacer();
			}

			foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
			{
				string addFieldValue = GetAdditionalFieldValue(additionalFeedbackField);
				if (addFieldValue != null)
				{
					// Titles keep at most 256 - 3 - 1 = 252 characters and values 1024 - 3 - 1 =
					// 1020.
					var addFieldTitle = additionalFeedbackField.Title.Truncate(256 - EllipsesString.Length - MaxMessageLength);
					addFieldValue = addFieldValue.Truncate(1024 - EllipsesString.Length - MaxMessageLength);

					totalLength += addFieldTitle.Length;
					totalLength += addFieldValue.Length;
					// The total grows even when a field is skipped and never shrinks, so once one
					// field reaches EMBED_MAX_LENGTH, it and every later field are left out while
					// earlier ones stay.
					if (totalLength < EMBED_MAX_LENGTH)
					{
						embed.AddField(additionalFeedbackField.Title, addFieldValue, true);
					}
				}
			}

			// The embed is built into the webhook before any attachment is added.
			var webhook = DiscordWebhook.Create(_webhookUrl).AddEmbed(embed.Build());

			string screenshotPath = null;
			if (_takeScreenshot)
			{
				// The returned path is kept so the embed's image can point at this attachment
				// further down.
				screenshotPath = AddScreenshot(webhook);
			}

			if (_collectGameInformation)
			{
				AddGameInformation(webhook);
			}

			if (_collectSystemInformation)
			{
				AddSystemInformation(webhook);
			}

			if (_attachUnityErrorLog)
			{
				// Without a console log path there is no log file to attach, so this step is
				// skipped.
				if (!string.IsNullOrEmpty(Application.consoleLogPath))
				{
					AddErrorLog(webhook);
				}
			}

			if (!string.IsNullOrEmpty(screenshotPath))
			{
				embed.WithImage("attachment://" + screenshotPath);
			}

			embed.WithColor(Color.green);

			// Forum channels take a thread name; the already truncated summary is reused, and with
			// no summary no thread name is set.
			if (_isForumChannel && summery != null)
			{
				webhook.WithThreadName(summery);
			}

			if (_suppressNotificationsInDiscord)
			{
				webhook.SuppressNotifications();
			}

			var asyncSend = webhook.SendAsync();
			// WaitUntil checks again every frame, so the game keeps running while the send is
			// pending.
			yield return new WaitUntil(() => asyncSend.IsCompleted);
			// A faulted send raises the failure event; the null-conditional call skips an event
			// with no instance.
			if (!asyncSend.IsFaulted)
			{
				_onSuccessFeedbackSubmit?.Invoke();
			}
			else
			{
				_onFailedFeedbackSubmit?.Invoke();
			}
		}

		/// <summary>
		/// Same flow as the suggestion coroutine, but the 27-character "Graphic Compatibility
		/// Issue" label leaves the title at most 256 - 3 - 27 = 226 characters.
		/// </summary>
		private IEnumerator<object> SendGraphicsCompatibilityIssue()
		{
			yield return new WaitForEndOfFrame(); // This line fixes Graphic.Rebuild issue from Unity Events, so Graphic.Rebuild not in a loop
			const int MaxMessageLength = 1; // Just to make sure, that discord can even read the message.
			const string EllipsesString = "...";

			DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();

			int totalLength = MaxMessageLength;
			// title
			string summery = GetSummeryValue();
			if (summery != null)
			{
				const string titleText = "Graphic Compatibility Issue";
				summery = summery.Truncate(256 - EllipsesString.Length - titleText.Length);
				totalLength += summery.Length;
				embed.WithTitle(summery);
			}

			// description
			string message = GetMessageValue();
			if (message != null)
			{
				// Max 2048 Characters
				const string description = "Description";
				message = message.Truncate(2048);
				totalLength += message.Length + description.Length;
				embed.WithDescription(message);
			}

			// fields
			string device = GetDeviceValue();
			if (device != null)
			{
				const string fieldName = "\"{0}x{1}\"";
				// The budget uses the quoted constant's 9 characters, so the device value keeps at
				// most 256 - 3 - 9 = 244.
				device = device.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += fieldName.Length;
				totalLength += device.Length;
				embed.AddField("{0}x{1}", device);
			}

			string priority = GetPriorityValue();
			if (priority != null)
			{
				const string fieldName = "Support Raytracing";
				// "Support Raytracing" is 18 characters, giving this value 256 - 3 - 18 = 235;
				// unlike the suggestion, the field is not inline.
				priority = priority.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += priority.Length + fieldName.Length;
				embed.AddField(fieldName, priority);
			}

			// Here the spacer is added only when there are at least two additional fields.
			if (_additionalFeedbackFields.Count > 1)
			{
				embed.AddFieldSpacer();
			}

			foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
			{
				string addFieldValue = GetAdditionalFieldValue(additionalFeedbackField);
				if (addFieldValue != null)
				{
					var addFieldTitle = additionalFeedbackField.Title.Truncate(256 - EllipsesString.Length - MaxMessageLength);
					addFieldValue = addFieldValue.Truncate(1024 - EllipsesString.Length - MaxMessageLength);

					totalLength += addFieldTitle.Length;
					totalLength += addFieldValue.Length;
					// Same cutoff rule: after the total first reaches EMBED_MAX_LENGTH, no further
					// field is added.
					if (totalLength < EMBED_MAX_LENGTH)
					{
						// Additional fields in this coroutine are added without the inline flag.
						embed.AddField(additionalFeedbackField.Title, addFieldValue);
					}
				}
			}

			var webhook = DiscordWebhook.Create(_webhookUrl).AddEmbed(embed.Build());

			string screenshotPath = null;
			if (_takeScreenshot)
			{
				screenshotPath = AddScreenshot(webhook);
			}

			if (_collectGameInformation)
			{
				AddGameInformation(webhook);
			}

			if (_collectSystemInformation)
			{
				AddSystemInformation(webhook);
			}

			if (_attachUnityErrorLog)
			{
				if (!string.IsNullOrEmpty(Application.consoleLogPath))
				{
					AddErrorLog(webhook);
				}
			}

			if (!string.IsNullOrEmpty(screenshotPath))
			{
				embed.WithImage("attachment://" + screenshotPath);
			}

			embed.WithColor(Color.green);

			if (_isForumChannel && summery != null)
			{
				webhook.WithThreadName(summery);
			}

			if (_suppressNotificationsInDiscord)
			{
				webhook.SuppressNotifications();
			}

			// Same non-blocking wait and event choice as in the suggestion coroutine.
			var asyncSend = webhook.SendAsync();
			yield return new WaitUntil(() => asyncSend.IsCompleted);
			if (!asyncSend.IsFaulted)
			{
				_onSuccessFeedbackSubmit?.Invoke();
			}
			else
			{
				_onFailedFeedbackSubmit?.Invoke();
			}
		}

		/// <summary>
		/// Same flow again; the 14-character "Graphic Memory" label leaves the title at most 256 -
		/// 3 - 14 = 239 characters.
		/// </summary>
		private IEnumerator<object> SendMemoryInformationIssue()
		{
			yield return new WaitForEndOfFrame(); // This line fixes Graphic.Rebuild issue from Unity Events, so Graphic.Rebuild not in a loop
			const int MaxMessageLength = 1; // Just to make sure, that discord can even read the message.
			const string EllipsesString = "...";

			DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();

			int totalLength = MaxMessageLength;
			// title
			string summery = GetSummeryValue();
			if (summery != null)
			{
				const string titleText = "Graphic Memory";
				summery = summery.Truncate(256 - EllipsesString.Length - titleText.Length);
				totalLength += summery.Length;
				embed.WithTitle(summery);
			}

			// description
			string message = GetMessageValue();
			if (message != null)
			{
				// Max 2048 Characters
				const string description = "Description";
				message = message.Truncate(2048);
				totalLength += message.Length + description.Length;
				embed.WithDescription(message);
			}

			// fields
			string systemMemoryTotal = GetSystemMemoryTotalValue();
			if (systemMemoryTotal != null)
			{
				const string fieldName = "{0} MB";
				// "{0} MB" is 6 characters, so the memory value keeps at most 256 - 3 - 6 = 247.
				systemMemoryTotal = systemMemoryTotal.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += fieldName.Length;
				totalLength += systemMemoryTotal.Length;
				embed.AddField("https://discord.com/api/webhooks", systemMemoryTotal);
			}

			string priority = GetPriorityValue();
			if (priority != null)
			{
				const string fieldName = "Normal Priority";
				// "Normal Priority" is 15 characters, leaving 256 - 3 - 15 = 238 for the value,
				// added inline.
				priority = priority.Truncate(256 - EllipsesString.Length - fieldName.Length);
				totalLength += priority.Length + fieldName.Length;
				embed.AddField(fieldName, priority, true);
			}

			// As in the graphics coroutine, the spacer needs at least two additional fields.
			if (_additionalFeedbackFields.Count > 1)
			{
				embed.AddFieldSpacer();
			}

			foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
			{
				string addFieldValue = GetAdditionalFieldValue(additionalFeedbackField);
				if (addFieldValue != null)
				{
					var addFieldTitle = additionalFeedbackField.Title.Truncate(256 - EllipsesString.Length - MaxMessageLength);
					addFieldValue = addFieldValue.Truncate(1024 - EllipsesString.Length - MaxMessageLength);

					totalLength += addFieldTitle.Length;
					totalLength += addFieldValue.Length;
					// The first additional field that takes the total to EMBED_MAX_LENGTH or
					// beyond stops all further additions.
					if (totalLength < EMBED_MAX_LENGTH)
					{
						embed.AddField(additionalFeedbackField.Title, addFieldValue);
					}
				}
			}

			var webhook = DiscordWebhook.Create(_webhookUrl).AddEmbed(embed.Build());

			string screenshotPath = null;
			if (_takeScreenshot)
			{
				screenshotPath = AddScreenshot(webhook);
			}

			if (_collectGameInformation)
			{
				AddGameInformation(webhook);
			}

			if (_collectSystemInformation)
			{
				AddSystemInformation(webhook);
			}

			if (_attachUnityErrorLog)
			{
				if (!string.IsNullOrEmpty(Application.consoleLogPath))
				{
					AddErrorLog(webhook);
				}
			}

			if (!string.IsNullOrEmpty(screenshotPath))
			{
				embed.WithImage("attachment://" + screenshotPath);
			}

			embed.WithColor(Color.green);

			if (_isForumChannel && summery != null)
			{
				webhook.WithThreadName(summery);
			}

			if (_suppressNotificationsInDiscord)
			{
				// This coroutine passes an explicit true to SuppressNotifications.
				webhook.SuppressNotifications(true);
			}

			var asyncSend = webhook.SendAsync();
			// Polls once per frame until the send finishes, then raises exactly one of the two
			// result events.
			yield return new WaitUntil(() => asyncSend.IsCompleted);
			if (!asyncSend.IsFaulted)
			{
				_onSuccessFeedbackSubmit?.Invoke();
			}
			else
			{
				_onFailedFeedbackSubmit?.Invoke();
			}
		}
	}
}
