/*
 * The drawing helpers every control paints through: quality settings, the rounded background and
 * border of a control, gradient brushes, text, icons, arrows and the error mark. Its name hides
 * System.Drawing.Graphics inside this namespace.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DrasaNix
{
    internal static class Graphics
    {
        #region Quality

        public static void Optimize(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        #endregion

        #region Shapes

        /// <summary>
        /// The area inside the border, inset by its width and by one pixel more for the inner line.
        /// </summary>
        public static Rectangle ControlGetBackground(Size size, int borderWidth, bool innerLine)
        {
            return ControlGetBackground(Point.Empty, size, borderWidth, innerLine);
        }

        public static Rectangle ControlGetBackground(Point location, Size size, int borderWidth, bool innerLine)
        {
            int inset = borderWidth + (innerLine ? 1 : 0);
            return new Rectangle(location.X + inset, location.Y + inset,
                size.Width - inset * 2, size.Height - inset * 2);
        }

        /// <summary>
        /// Each corner is rounded by its own radius; a radius of 0 or less leaves it square.
        /// </summary>
        public static GraphicsPath GetRoundedRectanglePath(Rectangle rect, Corners corners)
        {
            GraphicsPath path = new GraphicsPath();
            AddCorner(path, rect.X, rect.Y, corners.TopLeft, rect, 180);
            AddCorner(path, rect.Right, rect.Y, corners.TopRight, rect, 270);
            AddCorner(path, rect.Right, rect.Bottom, corners.BottomRight, rect, 0);
            AddCorner(path, rect.X, rect.Bottom, corners.BottomLeft, rect, 90);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, int x, int y, int radius, Rectangle rect, float startAngle)
        {
            int diameter = Math.Min(radius * 2, Math.Min(rect.Width, rect.Height));
            if (diameter <= 0)
            {
                path.AddLine(x, y, x, y);
                return;
            }
            int left = (x == rect.X) ? x : x - diameter;
            int top = (y == rect.Y) ? y : y - diameter;
            path.AddArc(left, top, diameter, diameter, startAngle, 90);
        }

        #endregion

        #region Gradients

        /// <summary>
        /// A vertical brush from Color1 at the top to Color2 at the bottom, shaped by the style.
        /// </summary>
        public static LinearGradientBrush GetGradientBrush(Rectangle rect, GradientInfo gradient)
        {
            // A gradient brush needs an area, so an empty rectangle gets one pixel.
            Rectangle area = new Rectangle(rect.X, rect.Y, Math.Max(rect.Width, 1), Math.Max(rect.Height, 1));
            Color c1 = gradient.Color1;
            Color c2 = gradient.Color2;
            Color mix = Color.FromArgb((c1.A + c2.A) / 2, (c1.R + c2.R) / 2, (c1.G + c2.G) / 2, (c1.B + c2.B) / 2);

            Color[] colors;
            float[] positions;
            switch (gradient.Style)
            {
                case GradientStyle.None:
                    colors = new Color[] { c1, c1 };
                    positions = new float[] { 0f, 1f };
                    break;
                case GradientStyle.Bottom:
                    colors = new Color[] { c1, c1, c2 };
                    positions = new float[] { 0f, 0.5f, 1f };
                    break;
                case GradientStyle.Middle:
                    colors = new Color[] { c1, c2, c1 };
                    positions = new float[] { 0f, 0.5f, 1f };
                    break;
                case GradientStyle.Glass:
                    colors = new Color[] { c1, mix, c2, c1 };
                    positions = new float[] { 0f, 0.5f, 0.5f, 1f };
                    break;
                case GradientStyle.GlassVariant:
                    colors = new Color[] { c1, c1, c2, mix };
                    positions = new float[] { 0f, 0.4f, 0.4f, 1f };
                    break;
                case GradientStyle.Flat:
                    colors = new Color[] { mix, mix };
                    positions = new float[] { 0f, 1f };
                    break;
                default:
                    colors = new Color[] { c1, c2 };
                    positions = new float[] { 0f, 1f };
                    break;
            }

            LinearGradientBrush brush = new LinearGradientBrush(area, c1, c2, LinearGradientMode.Vertical);
            ColorBlend blend = new ColorBlend(colors.Length);
            blend.Colors = colors;
            blend.Positions = positions;
            brush.InterpolationColors = blend;
            // Flipping keeps the first row from taking the last color where the brush wraps.
            brush.WrapMode = WrapMode.TileFlipXY;
            return brush;
        }

        #endregion

        #region Background and Border

        public static void ControlDrawBackground(PaintEventArgs e, Size size, Corners corners, GradientInfo gradient, int borderWidth, bool innerLine)
        {
            Rectangle rect = ControlGetBackground(size, borderWidth, innerLine);
            using (LinearGradientBrush brush = GetGradientBrush(rect, gradient))
            using (GraphicsPath path = GetRoundedRectanglePath(rect, corners))
            {
                e.Graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Draws the rounded border; with innerLine set it is anti-aliased and a light line runs
        /// just inside it.
        /// </summary>
        public static void ControlDrawBorder(PaintEventArgs e, Size size, Corners corners, Color color, int borderWidth, bool innerLine)
        {
            if (borderWidth <= 0)
                return;

            SmoothingMode smoothing = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = innerLine ? SmoothingMode.AntiAlias : SmoothingMode.None;

            Rectangle border = new Rectangle(borderWidth / 2, borderWidth / 2, size.Width - borderWidth, size.Height - borderWidth);
            using (GraphicsPath path = GetRoundedRectanglePath(border, corners))
            {
                DrawBorder(e, path, color, borderWidth);
            }
            if (innerLine)
            {
                Rectangle inner = new Rectangle(borderWidth, borderWidth, size.Width - borderWidth * 2 - 1, size.Height - borderWidth * 2 - 1);
                using (GraphicsPath path = GetRoundedRectanglePath(inner, corners))
                {
                    DrawBorder(e, path, Color.FromArgb(160, Color.White), 1);
                }
            }

            e.Graphics.SmoothingMode = smoothing;
        }

        public static void DrawBorder(PaintEventArgs e, GraphicsPath path, Pen pen)
        {
            e.Graphics.DrawPath(pen, path);
        }

        public static void DrawBorder(PaintEventArgs e, GraphicsPath path, Color color, int width)
        {
            using (Pen pen = new Pen(color, width))
            {
                DrawBorder(e, path, pen);
            }
        }

        #endregion

        #region Text

        public static StringFormat SetStringFormat(ContentAlignment alignment)
        {
            StringFormat format = new StringFormat();
            int value = (int)alignment;
            // ContentAlignment holds three bits per row: top, middle, bottom.
            int column = (value & 0x111) != 0 ? 0 : (value & 0x222) != 0 ? 1 : 2;
            int row = value <= 0x4 ? 0 : value <= 0x40 ? 1 : 2;
            format.Alignment = (StringAlignment)column;
            format.LineAlignment = (StringAlignment)row;
            return format;
        }

        public static void DrawString(PaintEventArgs e, string text, Font font, Color color, Rectangle rect, StringFormat format)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.DrawString(text, font, brush, rect, format);
            }
        }

        /// <summary>
        /// The icon at the start of the rectangle, vertically centred, and the text after it.
        /// </summary>
        public static void DrawIconString(PaintEventArgs e, Rectangle rect, string text, StringFormat format, Font font, Color color, Image icon)
        {
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, rect.X, rect.Y + (rect.Height - icon.Height) / 2, icon.Width, icon.Height);
                rect = new Rectangle(rect.X + icon.Width + 2, rect.Y, rect.Width - icon.Width - 2, rect.Height);
            }
            DrawString(e, text, font, color, rect, format);
        }

        #endregion

        #region Marks

        public static void DrawTriangle(PaintEventArgs e, ArrowDirection direction, Color color, Point location)
        {
            DrawTriangle(e, direction, color, location.X, location.Y);
        }

        /// <summary>
        /// A filled arrow in a box whose top left is (x, y): 9 by 5 pixels pointing up or down,
        /// 5 by 9 pointing left or right.
        /// </summary>
        public static void DrawTriangle(PaintEventArgs e, ArrowDirection direction, Color color, int x, int y)
        {
            PointF[] points;
            switch (direction)
            {
                case ArrowDirection.Up:
                    points = new PointF[] { new PointF(x, y + 5), new PointF(x + 9, y + 5), new PointF(x + 4.5f, y) };
                    break;
                case ArrowDirection.Left:
                    points = new PointF[] { new PointF(x + 5, y), new PointF(x + 5, y + 9), new PointF(x, y + 4.5f) };
                    break;
                case ArrowDirection.Right:
                    points = new PointF[] { new PointF(x, y), new PointF(x, y + 9), new PointF(x + 5, y + 4.5f) };
                    break;
                default:
                    points = new PointF[] { new PointF(x, y), new PointF(x + 9, y), new PointF(x + 4.5f, y + 5) };
                    break;
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillPolygon(brush, points);
            }
        }

        /// <summary>
        /// A 16 by 16 round mark in the color with a white cross, its top left at (x, y).
        /// </summary>
        public static void DrawErrorIcon(PaintEventArgs e, int x, int y, Color color)
        {
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen cross = new Pen(Color.White, 2))
            {
                e.Graphics.FillEllipse(brush, x, y, 15, 15);
                e.Graphics.DrawLine(cross, x + 5, y + 5, x + 10, y + 10);
                e.Graphics.DrawLine(cross, x + 10, y + 5, x + 5, y + 10);
            }
        }

        #endregion
    }
}
