// Stand-in for the webhook library's embed field (QuaveTix.WebhooksForDiscord.Scripts.DTO): name, value, inline.
using System.Text.Json.Serialization;

namespace QuaveTix.WebhooksForDiscord.Scripts.DTO
{
    public class EmbedField
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("value")]
        public string Value { get; set; }

        [JsonPropertyName("inline")]
        public bool Inline { get; set; }
    }
}
