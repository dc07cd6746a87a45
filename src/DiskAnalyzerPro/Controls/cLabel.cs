using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Label with two fonts: MainFont is used for the text, and AlternateFont takes its place when
    /// the label has a fixed size (AutoSize off) and the text does not fit its width in MainFont.
    /// A null font leaves the label's own Font in use.
    /// </summary>
    public class cLabel : Label
    {
        private Font mainFont;
        private Font alternateFont;

        public Font MainFont
        {
            get { return mainFont; }
            set { mainFont = value; ApplyFont(); }
        }

        public Font AlternateFont
        {
            get { return alternateFont; }
            set { alternateFont = value; ApplyFont(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ApplyFont();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyFont();
        }

        private void ApplyFont()
        {
            Font font = mainFont;
            if (font != null && alternateFont != null && !AutoSize
                && TextRenderer.MeasureText(Text, font).Width > ClientSize.Width)
            {
                font = alternateFont;
            }
            if (font != null && !font.Equals(Font))
            {
                Font = font;
            }
        }
    }
}
