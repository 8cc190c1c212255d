/*
 * Paints a rounded panel entirely by itself. OnPaint builds one rounded outline with
 * CreateRoundedRectangle and uses it three times: to fill the white body, to clip the optional
 * bottom strip and to draw the border. Setting Radius or BottomBlockHeight repaints the panel at
 * once, and ResizeRedraw makes it repaint on every resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.UI.Controls
{
    /// <summary>
    /// A rounded block drawn behind a group of controls: a white body with a light blue border
    /// and, when BottomBlockHeight is above zero, a light blue strip of that height along the
    /// bottom. Radius is the corner radius in pixels.
    /// </summary>
    public class GenericBlockControl : Control
    {
        private static readonly Color _blockColor = Color.White;
        private static readonly Color _bottomBlockColor = Color.FromArgb(214, 238, 253);

        private int _radius;
        private int _bottomBlockHeight;

        public GenericBlockControl()
        {
            // UserPaint and AllPaintingInWmPaint leave all drawing to OnPaint,
            // OptimizedDoubleBuffer stops flicker, and SupportsTransparentBackColor lets BackColor
            // be Transparent for the area outside the rounded outline.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw, true);
        }

        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                Invalidate();
            }
        }

        public int BottomBlockHeight
        {
            get { return _bottomBlockHeight; }
            set
            {
                _bottomBlockHeight = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // One pixel is taken off each size so the right and bottom border lines fall inside
            // the control. A control one pixel wide or high gives an empty rectangle, and nothing
            // is painted.
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var path = CreateRoundedRectangle(bounds, _radius))
            {
                using (var brush = new SolidBrush(_blockColor))
                    e.Graphics.FillPath(brush, path);

                if (_bottomBlockHeight > 0)
                {
                    // The strip is clipped to the rounded outline so it keeps the bottom corners.
                    var oldClip = e.Graphics.Clip;
                    e.Graphics.SetClip(path, CombineMode.Intersect);
                    using (var brush = new SolidBrush(_bottomBlockColor))
                        e.Graphics.FillRectangle(brush, 0, Height - _bottomBlockHeight, Width, _bottomBlockHeight);
                    // The previous clip is restored so the border drawn next is not cut to the
                    // inside of the outline.
                    e.Graphics.Clip = oldClip;
                }

                // The border is drawn last, in the strip's colour, so it lies over both the body
                // and the strip.
                using (var pen = new Pen(_bottomBlockColor))
                    e.Graphics.DrawPath(pen, path);
            }
        }

        private static GraphicsPath CreateRoundedRectangle(Rectangle bounds, int radius)
        {
            var path = new GraphicsPath();
            // The corner diameter is twice the radius but no more than the shorter side. With
            // bounds of 99 by 39 and Radius 30, the 60 is cut to 39, so the short sides become
            // full half-circles.
            var diameter = Math.Min(2 * radius, Math.Min(bounds.Width, bounds.Height));
            // A radius of zero or below gives a plain rectangle.
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // The arcs run clockwise from the top-left corner, each a 90° sweep. GraphicsPath
            // joins each arc's end to the next arc's start with a straight line, and those lines
            // form the four sides.
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
