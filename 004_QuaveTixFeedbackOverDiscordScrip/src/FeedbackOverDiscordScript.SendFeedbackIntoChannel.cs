/*
 * Builds and sends a feedback message to Discord as a Unity coroutine: summary, message, category
 * and priority become the embed's title, description and fields, each capped in length, followed
 * by additional feedback fields while a running character total stays below EMBED_MAX_LENGTH.
 * Screenshot, game information, system information and console log are attached according to the
 * component's flags. The send runs as a Task that the coroutine polls each frame until it
 * completes, then raises the success or failure event.
 */
using System.Collections;
using System.Threading.Tasks;
using QuaveTix.WebhooksForDiscord.Scripts;
using QuaveTix.WebhooksForDiscord.Scripts.DTO;
using QuaveTix.FeedbackOverDiscord.Scripts.Control;
using QuaveTix.FeedbackOverDiscord.Scripts.Extentions;
using UnityEngine;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        /// <summary>
        /// Sends the complete Feedback Information into the configured Discord Channel.
        /// </summary>
        public IEnumerator SendFeedbackIntoChannel()
        {
            // Resumes after the current frame finishes rendering, before any feedback content is
            // gathered.
            yield return new WaitForEndOfFrame();

            // Running total of characters used to decide when additional fields stop being added.
            int textLength = 0;

            DiscordWebhookEmbed embed = DiscordWebhookEmbed.Create();

            string summaryValue = this.GetSummeryValue();
            if (summaryValue != null)
            {
                summaryValue = summaryValue.Truncate(255);
                textLength += summaryValue.Length;
                embed.WithTitle(summaryValue);
            }

            string messageValue = GetMessageValue();
            if (messageValue != null)
            {
                messageValue = messageValue.Truncate(255);
                textLength += messageValue.Length;
                embed.WithDescription(messageValue);
            }

            string categoryValue = GetCategoryValue();
            if (categoryValue != null)
            {
                string unityReportPrefix = "Unity Report-";
                // The 13-character prefix shortens the value's cap to 242 and is also added to the
                // running total, though only the value goes into the field.
                categoryValue = categoryValue.Truncate(255 - unityReportPrefix.Length);

                textLength += unityReportPrefix.Length;
                textLength += categoryValue.Length;

                embed.AddField("Category", categoryValue);
            }

            string priorityValue = GetPriorityValue();
            if (priorityValue != null)
            {
                string unityVersionPrefix = "Unity Version";
                // The 13-character prefix is counted against the limit, leaving at most 242
                // characters for the value.
                priorityValue = priorityValue.Truncate(255 - unityVersionPrefix.Length);

                textLength += unityVersionPrefix.Length;
                textLength += priorityValue.Length;

                embed.AddField("Priority", priorityValue, inline: true);
            }

            // The spacer is added only when there are two or more additional fields, not for zero
            // or one.
            if (_additionalFeedbackFields.Count > 1)
            {
                embed.AddFieldSpacer();
            }

            foreach (AdditionalFeedbackField feedbackField in _additionalFeedbackFields)
            {
                string additionalFieldValue = this.GetAdditionalFieldValue(feedbackField);
                if (additionalFieldValue != null)
                {
                    // Titles are capped at 213 characters, and the value gets whatever the title
                    // leaves of 255; a 20-character title allows a value of up to 235.
                    string title = feedbackField.Title.Truncate(255 - 42);
                    additionalFieldValue = additionalFieldValue.Truncate(255 - title.Length);

                    textLength += title.Length;
                    textLength += additionalFieldValue.Length;

                    // The total is updated before this check and only grows, so once it reaches
                    // the limit every later non-null field is skipped as well.
                    if (textLength >= EMBED_MAX_LENGTH)
                        continue;

                    embed.AddField(feedbackField.Title, additionalFieldValue, inline: false);
                }
            }

            DiscordWebhook webhook = DiscordWebhook
                .Create(_webhookUrl)
                .AddEmbed(embed.Build());

            // Collect all optional information about the game
            string reportName = null;
            if (_takeScreenshot)
            {
                reportName = this.AddScreenshot(webhook);
            }
            if (_collectGameInformation)
            {
                this.AddGameInformation(webhook);
            }

            if (_collectSystemInformation)
            {
                this.AddSystemInformation(webhook);
            }

            if (_attachUnityErrorLog && !string.IsNullOrEmpty(Application.consoleLogPath))
            {
                this.AddGameLog(webhook);
            }

            if (!string.IsNullOrEmpty(reportName))
            {
                embed.WithImage("Unity Report-" + reportName);
            }

            embed.WithColor(Color.green);

            // Forum posts need a thread name, so the already truncated summary supplies it;
            // without a summary no name is set.
            if (_isForumChannel && summaryValue != null)
            {
                webhook.WithThreadName(summaryValue);
            }

            if (_suppressNotificationsInDiscord)
            {
                webhook.SuppressNotifications();
            }

            Task<MessageResponse?> asyncSend = webhook.SendAsync();

            yield return new WaitUntil(() => asyncSend.IsCompleted);
            // Any completion that is not faulted, including cancellation, raises the success
            // event.
            if (asyncSend.IsFaulted == false)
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
