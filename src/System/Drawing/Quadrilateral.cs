/*
 * Wraps a four-point GraphicsPath that can be filled and outlined, and hit-tested with an even-odd
 * ray-crossing count over its corner points. The constructor clones a shared array of point-type
 * flags, so adding the close flag for one shape leaves the others unchanged. Dispose releases the
 * path once. Empty is a shared instance with an empty path, and its Contains returns false.
 */
using System.Drawing.Drawing2D;

namespace System.Drawing {
    public class Quadrilateral : IDisposable {
        private GraphicsPath _path;
        private bool _isDispose;
        /// <summary>
        /// Per-point type flags for the four corners: one start and three lines; the closing
        /// flag is added per shape when requested.
        /// </summary>
        private static byte[] _types = new byte[] {
      (byte) PathPointType.Start,
      (byte) PathPointType.Line,
      (byte) PathPointType.Line,
      (byte) PathPointType.Line
    };
        public static readonly Quadrilateral Empty;

        protected Quadrilateral() => this._path = new GraphicsPath();

        public Quadrilateral(
          PointF point1,
          PointF point2,
          PointF point3,
          PointF point4,
          bool toClose) {
            _path = new GraphicsPath();
            // The clone keeps the CloseSubpath flag added below out of the shared static array.
            var types = (byte[])_types.Clone();
            if (toClose)
                types[3] |= (byte)PathPointType.CloseSubpath;
            this._path = new GraphicsPath(new PointF[4] {
        point1,
        point2,
        point3,
        point4
      }, types);
        }

        /// <summary>
        /// From the finalizer, disposing is false, so the managed path is not touched.
        /// </summary>
        ~Quadrilateral() => this.Dispose(false);

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (this._isDispose)
                return;
            if (disposing)
                this._path.Dispose();
            this._isDispose = true;
        }

        public void Draw(Graphics graphics, Pen pen, Brush brush) {
            graphics.FillPath(brush, this._path);
            graphics.DrawPath(pen, this._path);
        }

        /// <summary>
        /// An empty path returns false here, because the static overload would read index -1 of an
        /// empty array.
        /// </summary>
        public bool Contains(PointF point) => _path.PointCount == 0 || _path.PathPoints.Length == 0 ? false : Quadrilateral.Contains(point, this._path.PathPoints);

        /// <summary>
        /// Counts polygon edges crossed by a ray from the point, covering each consecutive pair and
        /// then the closing edge from the last corner to the first. An odd count means inside. For
        /// the square (0,0),(10,0),(10,10),(0,10) and the point (5,5), only the edge at y=10 is
        /// counted, giving 1, so the point is inside.
        /// </summary>
        public static bool Contains(PointF point, PointF[] cornerPoints) {
            int num = 0;
            for (int index = 1; index < cornerPoints.Length; ++index) {
                if (Quadrilateral.IsSegmentIntersectRay(point, cornerPoints[index], cornerPoints[index - 1]))
                    ++num;
            }
            if (Quadrilateral.IsSegmentIntersectRay(point, cornerPoints[cornerPoints.Length - 1], cornerPoints[0]))
                ++num;
            return num % 2 != 0;
        }

        private static bool IsSegmentIntersectRay(PointF point, PointF p2, PointF p3) {
            float x1 = p3.X;
            float y1 = p3.Y;
            float x2 = p2.X;
            float y2 = p2.Y;
            // An edge counts only when it spans point.X on a half-open interval, so a shared
            // vertex is counted once. Vertical edges never pass, which avoids dividing by zero.
            // The edge's y at point.X must exceed point.Y, so the ray runs toward increasing Y.
            return (double)x1 < (double)point.X && (double)x2 >= (double)point.X || (double)x1 >= (double)point.X && (double)x2 < (double)point.X ? (double)((y1 - y2) / (x1 - x2) * (point.X - x2) + y2) > (double)point.Y : false;
        }

        static Quadrilateral() => Quadrilateral.Empty = new Quadrilateral();
    }
}
