// Stand-in for the webhook library's embed object (QuaveTix.WebhooksForDiscord.Scripts.DTO): the embed as the chat's
// webhook API writes it in JSON (title, url, description, color, fields, image).
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuaveTix.WebhooksForDiscord.Scripts.DTO
{
    public class Embed
    {
        [JsonPropertyName("title")]
        public string Title { get; set; }

        [JsonPropertyName("url")]
        public string Url { get; set; }

        [JsonPropertyName("description")]
        public string Description { get; set; }

        /// <summary>The colour as 0xRRGGBB.</summary>
        [JsonPropertyName("color")]
        public int? Color { get; set; }

        [JsonPropertyName("fields")]
        public List<EmbedField> Fields { get; set; } = new List<EmbedField>();

        [JsonPropertyName("image")]
        public EmbedImage Image { get; set; }
    }
}
