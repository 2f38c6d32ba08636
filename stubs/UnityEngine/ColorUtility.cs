// Stand-in for Unity's UnityEngine.ColorUtility: parses and writes HTML colour strings for real.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// This stub can only parse; Unity's ColorUtility also has ToHtmlStringRGB and ToHtmlStringRGBA
    /// to write colours.
    /// </summary>
    public static class ColorUtility
    {
        private static readonly (string Name, uint Rgba)[] Named =
        {
            ("red", 0xFF0000FF), ("cyan", 0x00FFFFFF), ("blue", 0x0000FFFF), ("darkblue", 0x0000A0FF),
            ("lightblue", 0xADD8E6FF), ("purple", 0x800080FF), ("yellow", 0xFFFF00FF), ("lime", 0x00FF00FF),
            ("fuchsia", 0xFF00FFFF), ("white", 0xFFFFFFFF), ("silver", 0xC0C0C0FF), ("grey", 0x808080FF),
            ("gray", 0x808080FF), ("black", 0x000000FF), ("orange", 0xFFA500FF), ("brown", 0xA52A2AFF),
            ("maroon", 0x800000FF), ("green", 0x008000FF), ("olive", 0x808000FF), ("navy", 0x000080FF),
            ("teal", 0x008080FF), ("aqua", 0x00FFFFFF), ("magenta", 0xFF00FFFF),
        };

        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0f, 0f, 0f, 1f);
            if (string.IsNullOrEmpty(htmlString))
            {
                return false;
            }
            if (htmlString[0] != '#')
            {
                foreach (var entry in Named)
                {
                    if (string.Equals(entry.Name, htmlString, StringComparison.OrdinalIgnoreCase))
                    {
                        color = FromRgba(entry.Rgba);
                        return true;
                    }
                }
                return false;
            }
            string hex = htmlString.Substring(1);
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            {
                return false;
            }
            switch (hex.Length)
            {
                case 3:
                    color = new Color(((value >> 8) & 0xF) * 17 / 255f, ((value >> 4) & 0xF) * 17 / 255f, (value & 0xF) * 17 / 255f, 1f);
                    return true;
                case 4:
                    color = new Color(((value >> 12) & 0xF) * 17 / 255f, ((value >> 8) & 0xF) * 17 / 255f, ((value >> 4) & 0xF) * 17 / 255f, (value & 0xF) * 17 / 255f);
                    return true;
                case 6:
                    color = FromRgba((value << 8) | 0xFF);
                    return true;
                case 8:
                    color = FromRgba(value);
                    return true;
                default:
                    return false;
            }
        }

        private static Color FromRgba(uint v)
        {
            return new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }
    }
}
