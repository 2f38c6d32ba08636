// Stand-in for the webhook library's DiscordWebhookEmbed: a builder of one embed (title, description, fields,
// colour, image). Build() hands out the builder's own embed object, so what is set on the builder after
// Build() (an image, a colour) still shows in the message that is sent.
using System;
using QuaveTix.WebhooksForDiscord.Scripts.DTO;
using UnityEngine;

namespace QuaveTix.WebhooksForDiscord.Scripts
{
    public class DiscordWebhookEmbed
    {
        /// <summary>A zero-width space: the chat shows a field of it as an empty line.</summary>
        private const string Blank = "\u200b";

        private readonly Embed _embed = new Embed();

        public static DiscordWebhookEmbed Create()
        {
            return new DiscordWebhookEmbed();
        }

        public DiscordWebhookEmbed WithTitle(string title, string url = null)
        {
            _embed.Title = title;
            _embed.Url = url;
            return this;
        }

        public DiscordWebhookEmbed WithDescription(string description)
        {
            _embed.Description = description;
            return this;
        }

        public DiscordWebhookEmbed AddField(string name, string value, bool inline = false)
        {
            _embed.Fields.Add(new EmbedField { Name = name, Value = value, Inline = inline });
            return this;
        }

        /// <summary>A full-width empty field: it ends the current row of inline fields.</summary>
        public DiscordWebhookEmbed AddFieldSpacer()
        {
            return AddField(Blank, Blank, false);
        }

        public DiscordWebhookEmbed WithColor(Color color)
        {
            int r = Math.Clamp((int)Math.Round(color.r * 255f), 0, 255);
            int g = Math.Clamp((int)Math.Round(color.g * 255f), 0, 255);
            int b = Math.Clamp((int)Math.Round(color.b * 255f), 0, 255);
            _embed.Color = (r << 16) | (g << 8) | b;
            return this;
        }

        public DiscordWebhookEmbed WithImage(string url)
        {
            _embed.Image = new EmbedImage { Url = url };
            return this;
        }

        public Embed Build()
        {
            return _embed;
        }
    }
}
