// Stand-in for the webhook library's embed image (QuaveTix.WebhooksForDiscord.Scripts.DTO): its url, which may name an
// attachment of the same message as "attachment://<file name>".
using System.Text.Json.Serialization;

namespace QuaveTix.WebhooksForDiscord.Scripts.DTO
{
    public class EmbedImage
    {
        [JsonPropertyName("url")]
        public string Url { get; set; }
    }
}
