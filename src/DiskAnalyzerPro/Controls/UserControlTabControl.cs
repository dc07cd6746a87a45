using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Tab control that draws its tab captions itself, so tabs set along the left or right side
    /// still show their text horizontally; the selected tab is drawn on white.
    /// </summary>
    public class UserControlTabControl : TabControl
    {
        public UserControlTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabPages.Count)
            {
                return;
            }
            Rectangle bounds = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (SolidBrush back = new SolidBrush(selected ? Color.White : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            bounds.Inflate(-6, 0);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds,
                selected ? Color.Black : Color.DimGray,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            base.OnDrawItem(e);
        }
    }
}
