using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Text cell that draws Image at its left edge, vertically centred, and pads the text to the
    /// right of it.
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Padding padding = Style.Padding;
                Style.Padding = new Padding(value == null ? 0 : value.Width + 4, padding.Top, padding.Right, padding.Bottom);
            }
        }

        public override object Clone()
        {
            TextAndImageCell copy = (TextAndImageCell)base.Clone();
            copy.image = image;
            return copy;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (image == null)
            {
                return;
            }
            // An image taller than the cell is scaled down to the cell's height.
            int height = Math.Min(image.Height, cellBounds.Height - 2);
            int width = image.Height == 0 ? 0 : image.Width * height / image.Height;
            Rectangle target = new Rectangle(cellBounds.X + 2, cellBounds.Y + (cellBounds.Height - height) / 2, width, height);
            graphics.DrawImage(image, target);
        }
    }
}
