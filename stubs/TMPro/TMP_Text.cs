// Stand-in for TextMesh Pro's TMPro.TMP_Text: keeps the text and its settings; textInfo counts the characters, lines and links
// of the text once its rich-text tags are taken out, and the mesh holds one colour per glyph vertex. No font is read, so glyph
// positions are zero; draws nothing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private TMP_TextInfo m_TextInfo;
        private bool m_InfoDirty = true;
        private Mesh m_Mesh;
        private Material m_FontMaterial;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                m_InfoDirty = true;
            }
        }

        public void SetText(string sourceText, bool syncTextInputBox = true)
        {
            text = sourceText;
        }

        public float alpha
        {
            get { return color.a; }
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }

        public TMP_ColorGradient colorGradientPreset { get; set; }

        public VertexGradient colorGradient { get; set; }

        public int maxVisibleCharacters { get; set; } = 99999;

        public int maxVisibleLines { get; set; } = 99999;

        public Material fontSharedMaterial
        {
            get { return material; }
            set
            {
                material = value;
                m_FontMaterial = null;
            }
        }

        public Material fontMaterial
        {
            get
            {
                if (m_FontMaterial == null && material != null)
                {
                    m_FontMaterial = new Material(material);
                }
                return m_FontMaterial;
            }
        }

        public TMP_TextInfo textInfo
        {
            get
            {
                // Reading textInfo after a text change reparses here, whereas TextMesh Pro
                // refreshes it only when the mesh is rebuilt or ForceMeshUpdate is called.
                if (m_InfoDirty || m_TextInfo == null)
                {
                    ForceMeshUpdate();
                }
                return m_TextInfo;
            }
        }

        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                }
                return m_Mesh;
            }
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            m_TextInfo = TMP_TextInfo.Parse(m_Text);
            m_InfoDirty = false;
            // Every vertex takes the graphic's colour, with no colour tags or gradient applied as
            // TextMesh Pro would.
            Color[] colors = new Color[m_TextInfo.characterInfo.Length * 4];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = color;
            }
            mesh.colors = colors;
        }

        public virtual void UpdateGeometry(Mesh mesh, int index)
        {
        }
    }
}
