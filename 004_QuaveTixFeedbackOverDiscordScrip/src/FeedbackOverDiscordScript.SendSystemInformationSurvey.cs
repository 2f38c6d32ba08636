/*
 * Builds one feedback report and sends it to a Discord webhook as a Unity coroutine. The summary,
 * message, language, input and additional field values are truncated and placed in a single embed,
 * which is built and attached to the webhook. A screenshot, game data, system data and the error
 * log are then added according to serialized flags. The send runs as a Task that the coroutine
 * polls each frame, and its outcome raises either the success event or the failure event.
 */
#region

using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.FeedbackOverDiscord.Scripts.Extentions;
using QuaveTix.WebhooksForDiscord.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

#endregion

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        private IEnumerator SendSystemInformationSurvey()
        {
            // Resumes after the current frame has finished rendering, so every later step runs at
            // that point rather than mid-frame.
            yield return new WaitForEndOfFrame();

            DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();
            // Running count of the title, description and field names and values; it is checked
            // only when deciding whether each additional field still fits under EMBED_MAX_LENGTH.
            int totalCharacters = 0;

            // Title
            string summeryFieldValue = GetSummeryValue();
            // When a getter returns null, that part is left out of the embed entirely.
            if (summeryFieldValue != null)
            {
                summeryFieldValue = summeryFieldValue.Truncate();
                totalCharacters += summeryFieldValue.Length;
                embed.WithTitle(summeryFieldValue);
            }

            // Message
            string messageFieldValue = GetMessageValue();
            if (messageFieldValue != null)
            {
                messageFieldValue = messageFieldValue.Truncate(140);
                totalCharacters += messageFieldValue.Length;
                embed.WithDescription(messageFieldValue);
            }

            // Language
            string languageFieldValue = GetLanguageValue();
            if (languageFieldValue != null)
            {
                const string LANGUAGE_FIELDNAME = "System Language";
                languageFieldValue = languageFieldValue.Truncate(63);
                totalCharacters += LANGUAGE_FIELDNAME.Length;
                totalCharacters += languageFieldValue.Length;
                embed.AddField(LANGUAGE_FIELDNAME, languageFieldValue, true);
            }

            // Other
            string otherFieldValue = GetPriorityValue();
            if (otherFieldValue != null)
            {
                const string OTHER_FIELDNAME = "Input Information";
                otherFieldValue = otherFieldValue.Truncate(140);
                totalCharacters += OTHER_FIELDNAME.Length;
                totalCharacters += otherFieldValue.Length;
                embed.AddField(OTHER_FIELDNAME, otherFieldValue, false);
            }

            // Additional Fields
            if (_additionalFeedbackFields.Count > 1) embed.AddFieldSpacer();

            // A spacer is inserted before the additional fields only when there are two or more of
            // them.
            foreach (AdditionalFeedbackField additionalField in _additionalFeedbackFields)
            {
                string currentAdditionalField = GetAdditionalFieldValue(additionalField);
                if (currentAdditionalField == null) continue;
                string title = additionalField.Title.Truncate(EMBED_FIELD_LIMIT);
                currentAdditionalField = currentAdditionalField.Truncate(EMBED_NAME_AND_VALUE_LIMIT);
                totalCharacters += title.Length;
                totalCharacters += currentAdditionalField.Length;
                // The field's lengths are added before this check, so a skipped field still
                // counts. If 20 characters remain and a field brings 30, it is dropped and the
                // total ends 10 over the limit, so every later field is dropped too.
                if (totalCharacters < EMBED_MAX_LENGTH)
                    embed.AddField(additionalField.Title, currentAdditionalField, true);
            }

            DiscordWebhook webhook = DiscordWebhook.Create(_webhookUrl)
                                                         .AddEmbed(embed.Build());

            // Screenshot
            string screenshotFileName = null;
            // AddScreenshot returns the attached file's name, which the embed image refers to
            // further down.
            if (_takeScreenshot)
                screenshotFileName = AddScreenshot(webhook);

            // Game Information
            if (_collectGameInformation)
                AddGameInformation(webhook);

            // System Information
            if (_collectSystemInformation)
                AddSystemInformation(webhook);
            
            // Unity Error Log
            if (_attachUnityErrorLog && !string.IsNullOrEmpty(Application.consoleLogPath))
                AddGameLog(webhook);

            if (!string.IsNullOrEmpty(screenshotFileName))
                embed.WithImage($"attachment://{screenshotFileName}");

            embed.WithColor(Color.green);
            // Forum posts use the truncated summary as the thread name, and no name is set when
            // there is no summary.
            if (_isForumChannel && summeryFieldValue != null) webhook.WithThreadName(summeryFieldValue);
            if (_suppressNotificationsInDiscord) webhook.SuppressNotifications(true);

            Task asyncSend = webhook.SendAsync();
            // WaitUntil rechecks the task once per frame, so the game keeps running while the
            // request is in flight.
            yield return new WaitUntil(() => asyncSend.IsCompleted);

            // Only a faulted task raises the failure event, and either event may be unset.
            if (!asyncSend.IsFaulted)
                _onSuccessFeedbackSubmit?.Invoke();
            else
                _onFailedFeedbackSubmit?.Invoke();
        }
    }
}
