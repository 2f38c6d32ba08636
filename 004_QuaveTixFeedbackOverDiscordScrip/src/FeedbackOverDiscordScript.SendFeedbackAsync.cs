/*
 * Builds a Discord webhook message from the player's feedback inputs and posts it without blocking
 * the game. StartSendFeedback starts the coroutine. The coroutine truncates each input, keeps a
 * running character count, and adds optional attachments according to the instance's toggle
 * fields. It then waits for the send task and raises the success or failure event.
 */
using System.Collections;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.FeedbackOverDiscord.Scripts.Extentions;
using QuaveTix.WebhooksForDiscord.Scripts;
using UnityEngine;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        /// <summary>
        /// Each call starts its own coroutine, so repeated calls send repeated messages.
        /// </summary>
        public void StartSendFeedback()
        {
            StartCoroutine(SendFeedbackAsync());
        }

        private IEnumerator SendFeedbackAsync()
        {
            // Waits until the current frame has finished rendering before any work runs, including
            // the optional screenshot.
            yield return new WaitForEndOfFrame();

            // Running total of embed characters; it is compared with EMBED_MAX_LENGTH only when
            // extra fields are added.
            int characters = 0;
            DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();

            string summery = GetSummeryValue();
            if (summery is not null)
            {
                // For example, a 300-character summary becomes 255 characters here and adds 255 to
                // the total.
                summery = summery.Truncate(255);
                characters += summery.Length;
                embed.WithTitle(summery);
            }

            string message = GetMessageValue();
            if (message is not null)
            {
                message = message.Truncate(2000);
                characters += message.Length;
                embed.WithDescription(message);
            }

            string category = GetCategoryValue();
            if (category is not null)
            {
                const string fieldName = "Category";
                
                category = category.Truncate(255);
                // Field names count toward the total as well, so "Category" adds 8 on top of the
                // value's length.
                characters += fieldName.Length;
                characters += category.Length;
                embed.AddField(fieldName, category, true);
            }

            string priority = GetPriorityValue();
            if (priority is not null)
            {
                const string fieldName = "Priority";

                priority = priority.Truncate(255);
                characters += fieldName.Length;
                characters += priority.Length;
                embed.AddField(fieldName, priority, true);
            }

            //needed because of discord layout limitations
            if (_additionalFeedbackFields.Count > 0)
            {
                embed.AddFieldSpacer();
            }

            foreach (AdditionalFeedbackField additionalFeedbackField in _additionalFeedbackFields)
            {
                string value = GetAdditionalFieldValue(additionalFeedbackField);
                if (value is not null)
                {
                    string title = additionalFeedbackField.Title.Truncate(255);
                    value = value.Truncate(500);
                    // Both lengths are added before the limit check, so a field that does not fit
                    // still raises the total, and later fields are tested against that larger
                    // figure.
                    characters += title.Length;
                    characters += value.Length;

                    // The test is strict: a field that would bring the total to exactly
                    // EMBED_MAX_LENGTH is left out.
                    if (characters < EMBED_MAX_LENGTH)
                    {
                        embed.AddField(additionalFeedbackField.Title, value, true);
                    }
                }
            }

            DiscordWebhook webhook = DiscordWebhook.Create(_webhookUrl).AddEmbed(embed.Build());

            string filename = null;

            if (_takeScreenshot)
            {
                // The returned file name is used further down to point the embed image at this
                // attachment.
                filename = AddScreenshot(webhook);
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
                // The log is attached only when Unity reports a console log path.
                if (!string.IsNullOrEmpty(Application.consoleLogPath))
                {
                    AddGameLog(webhook);
                }
            }

            if (!string.IsNullOrEmpty(filename))
            {
                embed.WithImage("attachment://" + filename);
            }

            embed.WithColor(Color.green);
            
            //threads in forum channels
            if (_isForumChannel)
            {
                if (summery is not null)
                {
                    // The summary used as the thread name is the possibly truncated one; with no
                    // summary, no thread name is set.
                    webhook.WithThreadName(summery);
                }
            }

            if (_suppressNotificationsInDiscord)
            {
                webhook.SuppressNotifications(true);
            }

            //send message
            var asyncSend = webhook.SendAsync();
            // Checks once per frame until the send task completes, so the game keeps running
            // meanwhile.
            yield return new WaitUntil(() => asyncSend.IsCompleted);

            // Any completed task that did not fault counts as a success.
            if (!asyncSend.IsFaulted)
            {
                _onSuccessFeedbackSubmit?.Invoke();
                yield break;
            }

            _onFailedFeedbackSubmit?.Invoke();
        }
    }
}
