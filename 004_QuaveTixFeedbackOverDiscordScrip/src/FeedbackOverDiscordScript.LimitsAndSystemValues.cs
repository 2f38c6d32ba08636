// Written for the build (not one of the found pieces): the members of FeedbackOverDiscordScript that the other pieces
// call and that no piece writes, written from their callers.
using QuaveTix.WebhooksForDiscord.Scripts;
using UnityEngine;

namespace QuaveTix.FeedbackOverDiscord.Scripts
{
    public partial class FeedbackOverDiscordScript : MonoBehaviour
    {
        // The name and avatar a message is posted under; with no avatar url the chat shows the webhook's own.
        private const string AvatarName = "Feedback Over Discord";
        private const string AvatarUrl = null;

        // The message content; {0} is the summary.
        private const string MessagePattern = "New feedback: {0}";

        // The chat's embed limits, in characters.
        private const int EMBED_TITLE_MAX_LENGTH = 256;
        private const int EMBED_DESCRIPTION_MAX_LENGTH = 4096;
        private const int EMBED_FIELD_TITLE_MAX_LENGTH = 256;
        private const int EMBED_FIELD_VALUE_MAX_LENGTH = 1024;
        private const int EMBED_FIELD_LIMIT = EMBED_FIELD_TITLE_MAX_LENGTH;
        private const int EMBED_NAME_AND_VALUE_LIMIT = EMBED_FIELD_VALUE_MAX_LENGTH;

        private string GetLanguageValue()
        {
            return Application.systemLanguage.ToString();
        }

        /// <summary>
        /// The graphics device, or null when the system names none.
        /// </summary>
        private string GetDeviceValue()
        {
            return string.IsNullOrEmpty(SystemInfo.graphicsDeviceName) ? null : SystemInfo.graphicsDeviceName;
        }

        /// <summary>
        /// The system memory in MB, or null when the system reports none.
        /// </summary>
        private string GetSystemMemoryTotalValue()
        {
            return SystemInfo.systemMemorySize > 0 ? $"{SystemInfo.systemMemorySize} MB" : null;
        }

        /// <summary>
        /// The error log is the game's log: its copy is attached as AddGameLog does.
        /// </summary>
        private void AddErrorLog(DiscordWebhook discordWebhook)
        {
            AddGameLog(discordWebhook);
        }
    }
}
