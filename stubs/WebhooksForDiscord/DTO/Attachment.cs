// Stand-in for the webhook library's attachment object (QuaveTix.WebhooksForDiscord.Scripts.DTO), as the chat server
// returns it in a message: id, file name, size in bytes, url.
using System.Text.Json.Serialization;

namespace QuaveTix.WebhooksForDiscord.Scripts.DTO
{
    public class Attachment
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("filename")]
        public string Filename { get; set; }

        [JsonPropertyName("size")]
        public long Size { get; set; }

        [JsonPropertyName("url")]
        public string Url { get; set; }
    }
}
