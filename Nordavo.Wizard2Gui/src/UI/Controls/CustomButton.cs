using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordavo.Wizard2Gui.UI.Controls
{
    /// <summary>
    /// A button drawn entirely from pictures: Normal, Normal_Hovered while the mouse is over it,
    /// Pressed while the left button is held down and Disabled while it is disabled. The text is
    /// drawn centred over the picture. A missing picture falls back to Normal.
    /// </summary>
    public class CustomButton : Button
    {
        private bool _hovered;
        private bool _pressed;

        public Image Normal { get; set; }

        public Image Normal_Hovered { get; set; }

        public Image Pressed { get; set; }

        public Image Disabled { get; set; }

        private Image CurrentImage
        {
            get
            {
                Image image;
                if (!Enabled)
                    image = Disabled;
                else if (_pressed)
                    image = Pressed;
                else if (_hovered)
                    image = Normal_Hovered;
                else
                    image = Normal;
                return image ?? Normal;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hovered = false;
            _pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// The background is already painted; the base button's own look (border, greyed image)
        /// is not drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var image = CurrentImage;
            if (image != null)
            {
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2,
                                     image.Width, image.Height);
            }

            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
