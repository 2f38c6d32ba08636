// Stand-in for the webhook library's DiscordWebhook: builds a chat webhook message (content, username, avatar_url,
// embeds, thread_name, the suppress-notifications flag) and posts it with HttpClient as multipart/form-data: the
// message as JSON in the "payload_json" part, each attachment as a "files[n]" part. It answers with the message that
// the server returns (?wait=true), read from its JSON; a refused post (a status other than 2xx) faults the task.
//
// DISCORD_WEBHOOK_BASE (environment variable): where the chat's webhook address goes. The form accepts only URLs
// on https://discord.com/api/webhooks; this stand-in swaps that prefix for the variable's value, which must be a
// loopback address, e.g. http://127.0.0.1:5123/api/webhooks (WebhookReceiver.BaseAddress). Unset, or not on this
// machine, the send fails: no run or test of the stand-in reaches the real chat address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using QuaveTix.WebhooksForDiscord.Scripts.DTO;

namespace QuaveTix.WebhooksForDiscord.Scripts
{
    public class DiscordWebhook
    {
        private const string BaseVariable = "DISCORD_WEBHOOK_BASE";
        private const string RealBase = "https://discord.com/api/webhooks";
        private const int SuppressNotificationsFlag = 1 << 12;

        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        private readonly List<Embed> _embeds = new List<Embed>();
        private readonly List<KeyValuePair<string, byte[]>> _attachments = new List<KeyValuePair<string, byte[]>>();
        private string _threadName;
        private bool _suppressNotifications;

        public string WebhookUrl { get; set; }

        /// <summary>The name the message is posted under ("username").</summary>
        public string AvatarName { get; set; }

        public string AvatarUrl { get; set; }

        public string MessageContent { get; set; }

        public static DiscordWebhook Create(string webhookUrl)
        {
            return new DiscordWebhook { WebhookUrl = webhookUrl };
        }

        public DiscordWebhook AddEmbed(Embed embed)
        {
            _embeds.Add(embed);
            return this;
        }

        public DiscordWebhook AddAttachment(string fileName, byte[] content)
        {
            _attachments.Add(new KeyValuePair<string, byte[]>(fileName, content));
            return this;
        }

        /// <summary>Attaches the file at filePath (read now) under fileName.</summary>
        public DiscordWebhook AddAttachment(string filePath, string fileName)
        {
            return AddAttachment(fileName, File.ReadAllBytes(filePath));
        }

        /// <summary>In a forum channel, the message opens a new thread of this name.</summary>
        public DiscordWebhook WithThreadName(string threadName)
        {
            _threadName = threadName;
            return this;
        }

        public DiscordWebhook SuppressNotifications(bool suppress = true)
        {
            _suppressNotifications = suppress;
            return this;
        }

        public Task<MessageResponse> Send()
        {
            return SendAsync();
        }

        public async Task<MessageResponse> SendAsync()
        {
            Uri target = TargetUri(WebhookUrl);

            var payload = new JsonObject
            {
                ["content"] = MessageContent,
                ["username"] = AvatarName,
                ["avatar_url"] = AvatarUrl,
                ["thread_name"] = _threadName,
                ["embeds"] = JsonSerializer.SerializeToNode(_embeds, Json),
            };
            if (_suppressNotifications)
            {
                payload["flags"] = SuppressNotificationsFlag;
            }
            var attachments = new JsonArray();
            for (int i = 0; i < _attachments.Count; i++)
            {
                attachments.Add(new JsonObject { ["id"] = i, ["filename"] = _attachments[i].Key });
            }
            payload["attachments"] = attachments;
            foreach (string key in new[] { "content", "username", "avatar_url", "thread_name" })
            {
                if (payload[key] == null)
                {
                    payload.Remove(key);
                }
            }

            using var form = new MultipartFormDataContent();
            form.Add(new StringContent(payload.ToJsonString(), Encoding.UTF8, "application/json"), "payload_json");
            for (int i = 0; i < _attachments.Count; i++)
            {
                var file = new ByteArrayContent(_attachments[i].Value);
                file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                form.Add(file, $"files[{i}]", _attachments[i].Key);
            }

            using HttpResponseMessage response = await Client.PostAsync(target, form).ConfigureAwait(false);
            string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new HttpRequestException($"The webhook refused the message: {(int)response.StatusCode} {body}", null, response.StatusCode);
            }
            return string.IsNullOrWhiteSpace(body) ? null : JsonSerializer.Deserialize<MessageResponse>(body, Json);
        }

        /// <summary>The chat's webhook address moved to DISCORD_WEBHOOK_BASE (a loopback address), with ?wait=true.</summary>
        private static Uri TargetUri(string webhookUrl)
        {
            if (string.IsNullOrEmpty(webhookUrl) || !webhookUrl.StartsWith(RealBase, StringComparison.Ordinal))
            {
                throw new ArgumentException("Not a chat webhook url: " + webhookUrl);
            }
            string baseAddress = Environment.GetEnvironmentVariable(BaseVariable);
            if (string.IsNullOrEmpty(baseAddress))
            {
                throw new InvalidOperationException(BaseVariable + " is not set: the stand-in posts only to a receiver on this machine.");
            }
            var target = new UriBuilder(baseAddress.TrimEnd('/') + webhookUrl.Substring(RealBase.Length));
            if (!target.Uri.IsLoopback)
            {
                throw new InvalidOperationException(BaseVariable + " must be a loopback address: " + baseAddress);
            }
            target.Query = string.IsNullOrEmpty(target.Query) ? "wait=true" : target.Query.TrimStart('?') + "&wait=true";
            return target.Uri;
        }
    }
}
