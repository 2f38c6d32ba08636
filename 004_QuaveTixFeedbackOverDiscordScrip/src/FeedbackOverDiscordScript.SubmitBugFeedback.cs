/*
 * Builds a Discord webhook message from the feedback form as a coroutine, then sends it and
 * reports the result. Each summary, message, category and priority value that is present is
 * truncated to its embed limit and added to one embed, followed by any additional fields that have
 * values. Screenshot, game information, system information and the Unity log are attached only
 * when their settings are on. After the asynchronous send finishes, the success callback or the
 * failure callback is invoked.
 */
using System.Collections;
using System.Collections.Generic;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.FeedbackOverDiscord.Scripts.Extentions;
using QuaveTix.WebhooksForDiscord.Scripts;
using UnityEngine;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    /// <summary>
    /// Manager for the Unity Integration for FeedbackOverDiscord
    /// </summary>
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        private IEnumerator SubmitBugFeedback()
        {
            // Waiting for the end of the frame makes the rest of the method, including any
            // screenshot capture, run after the current frame has been rendered.
            yield return new WaitForEndOfFrame();
            // Running count of characters in titles and values added so far; only the additional
            // fields are checked against EMBED_MAX_LENGTH.
            var length = 0;
            var embedBuilder = DiscordWebhookEmbed.Create();

            var titleValue = GetSummeryValue();
            if (titleValue != null)
            {
                // Truncation happens before counting, so the length reflects the text actually
                // added.
                titleValue = titleValue.Truncate(EMBED_TITLE_MAX_LENGTH);
                length += titleValue.Length;
                embedBuilder.WithTitle(titleValue);
            }

            var messageValue = GetMessageValue();
            if (messageValue != null)
            {
                messageValue = messageValue.Truncate(EMBED_DESCRIPTION_MAX_LENGTH);
                length += messageValue.Length;
                embedBuilder.WithDescription(messageValue);
            }

            var categoryValue = GetCategoryValue();
            if (categoryValue != null)
            {
                var categoryTitle = "Category";
                categoryValue = categoryValue.Truncate(EMBED_FIELD_VALUE_MAX_LENGTH);
                length += categoryTitle.Length;
                length += categoryValue.Length;
                // Category goes in as a full-width field, while priority and the additional fields
                // are added inline.
                embedBuilder.AddField(categoryTitle, categoryValue, false);
            }

            var priorityValue = GetPriorityValue();
            if (priorityValue != null)
            {
                var priorityTitle = "Priority";
                priorityValue = priorityValue.Truncate(EMBED_FIELD_VALUE_MAX_LENGTH);
                length += priorityTitle.Length;
                length += priorityValue.Length;
                embedBuilder.AddField(priorityTitle, priorityValue, true);
            }

            // The spacer is added only when at least one additional field is configured, even if
            // none of them ends up with a value.
            if (_additionalFeedbackFields.Count > 0)
            {
                embedBuilder.AddFieldSpacer();
            }

            foreach (var additionalFeedbackField in _additionalFeedbackFields)
            {
                var additionalFieldValue = GetAdditionalFieldValue(additionalFeedbackField);

                //if no value is set, the field is not set as well. An embed field needs a value to exist
                if (additionalFieldValue != null)
                {
                    //add the value of the additional fields to the embed
                    var titleValueOfAdditionalField = additionalFeedbackField.Title.Truncate(EMBED_FIELD_TITLE_MAX_LENGTH);
                    additionalFieldValue = additionalFieldValue.Truncate(EMBED_FIELD_VALUE_MAX_LENGTH);
                    length += titleValueOfAdditionalField.Length;
                    length += additionalFieldValue.Length;
                    // A field that would cross the limit is skipped, but its characters stay in
                    // the count. With the total 10 below the limit, a 20-character field is
                    // skipped, and a later 5-character field is then compared against a total 15
                    // above it, so that field is skipped too.
                    if (length < EMBED_MAX_LENGTH)
                    {
                        embedBuilder.AddField(additionalFeedbackField.Title, additionalFieldValue, true);
                    }
                }
            }

            var webhookBuilder = DiscordWebhook.Create(_webhookUrl).AddEmbed(embedBuilder.Build());
            var screenshotName = (string) null;

            if (_takeScreenshot)
            {
                screenshotName = AddScreenshot(webhookBuilder);
            }

            if (_collectGameInformation)
            {
                AddGameInformation(webhookBuilder);
            }

            if (_collectSystemInformation)
            {
                AddSystemInformation(webhookBuilder);
            }

            // Unity reports an empty log path on platforms without a console log file, so the log
            // is attached only when a path exists.
            if (_attachUnityErrorLog && !string.IsNullOrEmpty(Application.consoleLogPath))
            {
                AddGameLog(webhookBuilder);
            }

            if (!string.IsNullOrEmpty(screenshotName))
            {
                embedBuilder.WithImage($"attachment://{screenshotName}");
            }

            //Set Default Color
            embedBuilder.WithColor(Color.green);

            //set channel name if it is a forum channel
            if (_isForumChannel && titleValue != null)
            {
                // The thread name is the truncated summary, and it is set only when a summary
                // exists.
                webhookBuilder.WithThreadName(titleValue);
            }

            if (_suppressNotificationsInDiscord)
            {
                webhookBuilder.SuppressNotifications();
            }

            var asyncSend = webhookBuilder.SendAsync();
            // WaitUntil checks once per frame, so the game keeps running during the send and the
            // callbacks run in the coroutine afterwards.
            yield return new WaitUntil(() => asyncSend.IsCompleted);
            // A canceled task is not faulted, so it takes the success branch.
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
