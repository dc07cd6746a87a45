// Stand-in for the 3-D pie chart control library (System.Drawing.PieChart, not available here):
// PieChartControl and EdgeColorType with the members DAPForm.OverviewTab.cs sets. Draws the slices as an
// elliptic pie with a darker side band (SliceRelativeHeight), pulls slices out by their relative
// displacement, writes the slice texts and shows the slice tooltip under the mouse.
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Drawing.PieChart
{
    /// <summary>Colour of the slice edges.</summary>
    public enum EdgeColorType
    {
        SurfaceColor,
        DarkerThanSurface,
        LighterThanSurface
    }

    public class PieChartControl : Control
    {
        private decimal[] values = new decimal[0];
        private Color[] colors = new Color[0];
        private string[] texts = new string[0];
        private string[] toolTips = new string[0];
        private float[] sliceRelativeDisplacements = new float[0];
        private float leftMargin, rightMargin, topMargin, bottomMargin;
        private bool fitChart;
        private float sliceRelativeHeight;
        private float initialAngle;
        private float edgeLineWidth = 1F;
        private EdgeColorType edgeColorType = EdgeColorType.SurfaceColor;

        private readonly ToolTip toolTip = new ToolTip();
        private int toolTipSlice = -1;

        public PieChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public decimal[] Values { get { return values; } set { values = value ?? new decimal[0]; Invalidate(); } }
        public Color[] Colors { get { return colors; } set { colors = value ?? new Color[0]; Invalidate(); } }
        public string[] Texts { get { return texts; } set { texts = value ?? new string[0]; Invalidate(); } }
        public string[] ToolTips { get { return toolTips; } set { toolTips = value ?? new string[0]; toolTipSlice = -1; } }
        public float[] SliceRelativeDisplacements { get { return sliceRelativeDisplacements; } set { sliceRelativeDisplacements = value ?? new float[0]; Invalidate(); } }
        public float LeftMargin { get { return leftMargin; } set { leftMargin = value; Invalidate(); } }
        public float RightMargin { get { return rightMargin; } set { rightMargin = value; Invalidate(); } }
        public float TopMargin { get { return topMargin; } set { topMargin = value; Invalidate(); } }
        public float BottomMargin { get { return bottomMargin; } set { bottomMargin = value; Invalidate(); } }
        /// <summary>True: the pie fills the whole area; false: it is no taller than wide.</summary>
        public bool FitChart { get { return fitChart; } set { fitChart = value; Invalidate(); } }
        /// <summary>Thickness of the pie as a fraction of its width.</summary>
        public float SliceRelativeHeight { get { return sliceRelativeHeight; } set { sliceRelativeHeight = value; Invalidate(); } }
        /// <summary>Start angle of the first slice in degrees, clockwise from the x-axis.</summary>
        public float InitialAngle { get { return initialAngle; } set { initialAngle = value; Invalidate(); } }
        public float EdgeLineWidth { get { return edgeLineWidth; } set { edgeLineWidth = value; Invalidate(); } }
        public EdgeColorType EdgeColorType { get { return edgeColorType; } set { edgeColorType = value; Invalidate(); } }

        /// <summary>One slice as drawn: top ellipse bounds (already displaced) and angles.</summary>
        private struct Slice
        {
            public int Index;
            public RectangleF Top;
            public float Start;
            public float Sweep;
        }

        private Slice[] BuildSlices(out float thickness)
        {
            thickness = 0;
            decimal total = 0;
            foreach (decimal v in values)
                if (v > 0)
                    total += v;
            if (total == 0)
                return new Slice[0];

            float maxDisplacement = 0;
            for (int i = 0; i < values.Length; i++)
                maxDisplacement = Math.Max(maxDisplacement, Displacement(i));

            float areaWidth = Width - leftMargin - rightMargin;
            float areaHeight = Height - topMargin - bottomMargin;
            float width = areaWidth / (1 + 2 * maxDisplacement);
            thickness = width * sliceRelativeHeight;
            float height = (areaHeight - thickness) / (1 + 2 * maxDisplacement);
            if (!fitChart)
                height = Math.Min(height, width);
            if (width <= 0 || height <= 0)
                return new Slice[0];
            float left = leftMargin + (areaWidth - width) / 2;
            float top = topMargin + (areaHeight - thickness - height) / 2;

            Slice[] slices = new Slice[values.Length];
            float angle = initialAngle;
            int count = 0;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] <= 0)
                    continue;
                float sweep = (float)(values[i] / total * 360);
                double middle = (angle + sweep / 2) * Math.PI / 180;
                float d = Displacement(i);
                slices[count++] = new Slice
                {
                    Index = i,
                    Top = new RectangleF(left + (float)Math.Cos(middle) * d * width, top + (float)Math.Sin(middle) * d * height, width, height),
                    Start = angle,
                    Sweep = sweep
                };
                angle += sweep;
            }
            Array.Resize(ref slices, count);
            return slices;
        }

        private float Displacement(int i)
        {
            if (sliceRelativeDisplacements.Length == 0)
                return 0;
            return sliceRelativeDisplacements[Math.Min(i, sliceRelativeDisplacements.Length - 1)];
        }

        private Color SliceColor(int i)
        {
            return colors.Length == 0 ? Color.SteelBlue : colors[i % colors.Length];
        }

        private Color EdgeColor(Color surface)
        {
            switch (edgeColorType)
            {
                case EdgeColorType.DarkerThanSurface:
                    return ControlPaint.Dark(surface);
                case EdgeColorType.LighterThanSurface:
                    return ControlPaint.Light(surface);
                default:
                    return surface;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float thickness;
            Slice[] slices = BuildSlices(out thickness);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The side band: the pie stacked from its bottom up in a darker shade.
            for (int layer = (int)thickness; layer > 0; layer--)
            {
                foreach (Slice s in slices)
                {
                    using (Brush side = new SolidBrush(ControlPaint.Dark(SliceColor(s.Index), 0.1F)))
                        g.FillPie(side, s.Top.X, s.Top.Y + layer, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
                }
            }
            foreach (Slice s in slices)
            {
                Color surface = SliceColor(s.Index);
                using (Brush top = new SolidBrush(surface))
                    g.FillPie(top, s.Top.X, s.Top.Y, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
                if (edgeLineWidth > 0 && s.Sweep < 360)
                {
                    using (Pen edge = new Pen(EdgeColor(surface), edgeLineWidth))
                        g.DrawPie(edge, s.Top.X, s.Top.Y, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
                }
            }
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Brush text = new SolidBrush(ForeColor))
            {
                foreach (Slice s in slices)
                {
                    if (s.Index >= texts.Length || string.IsNullOrEmpty(texts[s.Index]))
                        continue;
                    double middle = (s.Start + s.Sweep / 2) * Math.PI / 180;
                    PointF at = new PointF(s.Top.X + s.Top.Width / 2 + (float)Math.Cos(middle) * s.Top.Width * 0.3F,
                                           s.Top.Y + s.Top.Height / 2 + (float)Math.Sin(middle) * s.Top.Height * 0.3F);
                    g.DrawString(texts[s.Index], Font, text, at, centered);
                }
            }
        }

        /// <summary>The value index of the slice whose top surface holds the point, or -1.</summary>
        private int SliceAt(Point p)
        {
            float thickness;
            foreach (Slice s in BuildSlices(out thickness))
            {
                float a = s.Top.Width / 2, b = s.Top.Height / 2;
                float x = p.X - (s.Top.X + a), y = p.Y - (s.Top.Y + b);
                if ((x * x) / (a * a) + (y * y) / (b * b) > 1)
                    continue;
                double angle = Math.Atan2(y, x) * 180 / Math.PI;
                double fromStart = ((angle - s.Start) % 360 + 360) % 360;
                if (fromStart < s.Sweep)
                    return s.Index;
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int slice = SliceAt(e.Location);
            if (slice == toolTipSlice)
                return;
            toolTipSlice = slice;
            toolTip.SetToolTip(this, slice >= 0 && slice < toolTips.Length ? toolTips[slice] : null);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            toolTipSlice = -1;
            toolTip.SetToolTip(this, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
