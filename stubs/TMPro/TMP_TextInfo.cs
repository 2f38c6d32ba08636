// Stand-in for TextMesh Pro's TMPro.TMP_TextInfo: the characters, lines and links of a text once its rich-text tags are
// taken out. Lines break only at line feeds (no font is read to wrap them) and glyph metrics stay zero.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TMPro
{
    public class TMP_TextInfo
    {
        private static readonly Regex Tag = new Regex(
            @"\G<(/?)(#[0-9a-fA-F]{3,8}|[a-zA-Z][a-zA-Z\-]*)(=(""[^""]*""|[^>]*))?(\s[^>]*)?>");

        private static readonly HashSet<string> KnownTags = new HashSet<string>
        {
            "b", "i", "u", "s", "color", "size", "link", "font", "alpha", "mark", "sup", "sub", "align", "line-height",
            "voffset", "cspace", "mspace", "indent", "line-indent", "pos", "nobr", "noparse", "lowercase", "uppercase",
            "allcaps", "smallcaps", "style", "margin", "margin-left", "margin-right", "material", "gradient", "rotate",
            "width", "space", "page", "font-weight", "sprite", "br", "strikethrough", "underline"
        };

        public int characterCount;

        public int lineCount;

        public TMP_CharacterInfo[] characterInfo;

        public TMP_LineInfo[] lineInfo;

        public TMP_LinkInfo[] linkInfo;

        internal static TMP_TextInfo Parse(string text)
        {
            List<TMP_LinkInfo> links = new List<TMP_LinkInfo>();
            List<bool> visible = new List<bool>();
            int count = 0;
            int lines = 1;
            bool noParse = false;
            int i = 0;
            while (i < text.Length)
            {
                if (text[i] == '<')
                {
                    Match m = Tag.Match(text, i);
                    string name = m.Success ? m.Groups[2].Value.ToLowerInvariant() : null;
                    if (m.Success && (name.StartsWith("#") || KnownTags.Contains(name)) && (!noParse || name == "noparse"))
                    {
                        bool closing = m.Groups[1].Value == "/";
                        if (name == "noparse")
                        {
                            noParse = !closing;
                        }
                        else if (name == "link" && !closing)
                        {
                            links.Add(new TMP_LinkInfo(m.Groups[4].Value.Trim('"')));
                        }
                        else if (name == "br" || name == "sprite")
                        {
                            count++;
                            visible.Add(name == "sprite");
                            lines += name == "br" ? 1 : 0;
                        }
                        i += m.Length;
                        continue;
                    }
                }
                count++;
                visible.Add(!char.IsWhiteSpace(text[i]));
                // Lines are counted only at line feeds and br tags; TextMesh Pro also wraps lines
                // to the text box's width, which this stub never does.
                lines += text[i] == '\n' ? 1 : 0;
                i++;
            }
            TMP_TextInfo info = new TMP_TextInfo();
            info.characterCount = count;
            int size = 8;
            while (size <= count)
            {
                size *= 2;
            }
            info.characterInfo = new TMP_CharacterInfo[size];
            for (int k = 0; k < count; k++)
            {
                // Only visibility and vertex index are set; TextMesh Pro also fills each
                // character's glyph, position and metrics, which stay zero here.
                info.characterInfo[k].isVisible = visible[k];
                info.characterInfo[k].vertexIndex = k * 4;
            }
            info.lineCount = count == 0 ? 0 : lines;
            info.lineInfo = new TMP_LineInfo[System.Math.Max(2, info.lineCount)];
            info.linkInfo = links.ToArray();
            return info;
        }
    }
}
