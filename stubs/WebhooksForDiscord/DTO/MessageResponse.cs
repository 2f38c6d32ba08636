// Stand-in for the webhook library's MessageResponse (QuaveTix.WebhooksForDiscord.Scripts.DTO): the message that the
// chat server answers a webhook post with (id, content, embeds, attachments), read from its JSON.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuaveTix.WebhooksForDiscord.Scripts.DTO
{
    public class MessageResponse
    {
        [JsonPropertyName("id")]
        public string Id { get; set; }

        [JsonPropertyName("content")]
        public string Content { get; set; }

        [JsonPropertyName("embeds")]
        public List<Embed> Embeds { get; set; } = new List<Embed>();

        [JsonPropertyName("attachments")]
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
    }
}
