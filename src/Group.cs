/*
 * Draws a container control as a rounded panel: a gradient body, an optional texture, a header
 * strip on the top, bottom, left or right with an icon and text, an optional separator line and a
 * border. Painting reads one of two style sets, picked by Enabled, plus the corner, header and
 * text properties. Each setter calls Invalidate, and several getters call InvalidateDesign, which
 * repaints only in design mode. Child controls are disposed along with the group.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using DrasaNix;
using DrasaNix.Enums;

#endregion


namespace DrasaNix
{
    /// <summary>
    /// Container with header and various gradients.
    /// </summary>
    public class Group : ContainerControl
    {
        #region Members

        private Image _backgroundTexture;
        private Image _icon;
        private Corners _corners        = DefaultControlValues.Corners;
        private StyleGroupProperty   _styleNormal      = new StyleGroupProperty();
        private StyleGroupProperty   _styleDisabled    = new StyleGroupProperty();
        private HeaderPosition _headerPosition = HeaderPosition.Top;
        /// <summary>
        /// Header thickness in pixels, added to the border width in OnPaint to get the strip size;
        /// 16 with a 1-pixel border gives a 17-pixel strip.
        /// </summary>
        private int          _headerSize      = 16;
        private ContentAlignment         _textAlign       = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Backs the Text override below, which stores its value here rather than in the base
        /// control's text.
        /// </summary>
        private string       _text            = string.Empty;

        #endregion Members

        #region Initialization

        /// <summary>
        /// Blank constructor.
        /// </summary>
        public Group()
        {
            // Together with the next two flags this makes the control paint everything itself in
            // OnPaint into a back buffer and skip a separate background erase, which avoids
            // flicker when the gradients are redrawn.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Must be set before BackColor is made transparent below; WinForms rejects a
            // transparent BackColor otherwise.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Header and body layout are computed from Width and Height, so any resize has to
            // repaint the whole surface.
            this.ResizeRedraw = true;

            MinimumSize = new Size( 18, 18 );

            BackColor = Color.Transparent;

            // Default enabled look: blue text and border, a glass body gradient between two light
            // blues, and a header that sets only Color1 with GradientStyle.None.
            _styleNormal.TextColor = Color.FromArgb (35, 70, 125);
            _styleNormal.BorderColor = Color.FromArgb (62, 106, 170);
            _styleNormal.Body.Color1 = Color.FromArgb (216, 228, 242);
            _styleNormal.Body.Color2 = Color.FromArgb (186, 205, 230);
            _styleNormal.Body.Style = GradientStyle.Glass;
            _styleNormal.Header.Color1 = Color.FromArgb (157, 183, 209);
            _styleNormal.Header.Style = GradientStyle.None;

            // Gray look used by GetCurrentStyle whenever Enabled is false.
            _styleDisabled.TextColor = Color.Gray;
            _styleDisabled.BorderColor = Color.Gray;
            _styleDisabled.Body.Color1 = Color.WhiteSmoke;
            _styleDisabled.Body.Color2 = Color.Silver;
            _styleDisabled.Body.Style = GradientStyle.Glass;
            _styleDisabled.Header.Color1 = Color.Silver;
            _styleDisabled.Header.Style = GradientStyle.None;
        }

        #endregion Initialization

        #region Properties

        protected override void Dispose(bool disposing)
        {
            // Disposes each child that isn't already disposed, ignoring any exception a child
            // throws, before the base class disposes the container itself.
            foreach (Control c in Controls)
            {
                try
                {
                    if (!c.IsDisposed)
                        c.Dispose();
                }
                catch { }
            }
            base.Dispose(disposing);
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Localizable(false)]
        public Image BackgroundTexture
        {
            get { return _backgroundTexture; }
            set
            {
                _backgroundTexture = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only a trigger: painting never reads this flag, so assigning any value, even the current
        /// one, just forces a repaint.
        /// </summary>
        private bool m_invalidateStyles = false;
        /// <summary>
        /// Use this property to redraw the control.
        /// Need it after changing Cotrners.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public bool InvalidateStyles
        {
            get { return m_invalidateStyles; }
            set
            {
                m_invalidateStyles = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the rounding type for the corners of the control
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties( RefreshProperties.All )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Corners Corners
        {
            get
            {
                // Reading the property repaints in the designer; edits made on the returned
                // object's own properties bypass the setter, so this read is what lets them show
                // up.
                InvalidateDesign();

                return _corners;
            }
            set
            {
                // Stored without a null check and passed as-is to the path and border helpers in
                // OnPaint.
                _corners = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Properties cobtrol style.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties( RefreshProperties.All )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        [NotifyParentProperty(true)]
        public virtual StyleGroupProperty StyleDisabled
        {
            get
            {
                // Same designer repaint on read as Corners, so edits to this style's nested colors
                // appear.
                InvalidateDesign();

                return _styleDisabled;
            }
            set
            {
                _styleDisabled = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Properties cobtrol style.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [RefreshProperties( RefreshProperties.All )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Localizable(false)]
        [NotifyParentProperty(true)]
        public virtual StyleGroupProperty StyleNormal
        {
            get
            {
                // Same designer repaint on read as Corners.
                InvalidateDesign();

                return _styleNormal;
            }
            set
            {
                _styleNormal = value;

                Invalidate();
            }
        }

        /// <summary>
        /// On what side the header must be shown.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public virtual HeaderPosition HeaderPosition
        {
            get
            {
                // Repaints in the designer when read, like the other layout properties.
                InvalidateDesign();

                return _headerPosition;
            }
            set
            {
                _headerPosition = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Width and height of header.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public int HeaderSize
        {
            get
            {
                InvalidateDesign();

                return _headerSize;
            }
            set
            {
                _headerSize = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Text value.
        /// </summary>
        public override string Text
        {
            get { return _text; }
            set
            {
                // Repaints and raises TextChanged only when the value actually differs, so
                // assigning the same string does nothing.
                if (_text != value)
                {
                    _text = value;
                    Invalidate();
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Text alignment in header.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Icon.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Image Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns the current focused control.
        /// </summary>
        [Browsable(false)]
        [Bindable(false)]
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control FocusedElement
        {
            get
            {
                // Looks one level into a nested Group: if a Group holds focus, its own active
                // control is returned, so a Group nested two deep comes back as the inner Group
                // itself.
                if (ActiveControl is Group)
                    return ((Group)ActiveControl).ActiveControl;
                else
                    return ActiveControl;
            }
        }

        #endregion Properties

        #region Painting

        /// <summary>
        /// Overridden. Paints the control and its border.
        /// </summary>
        /// <param name="e">Provides data for the Paint event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Prepares the Graphics through the shared helper before anything is drawn; it is
            // called again after the separator line.
            Graphics.Optimize(e);

            StyleGroupProperty prop = GetCurrentStyle();

            // The area inside the border; the rounded path built from it clips all filling and
            // seeds the header region.
            Rectangle backgroundRect = Graphics.ControlGetBackground(this.Size, prop.BorderWidth, false);
            // Left, Right and None keep this whole rectangle as the bounds of the body gradient.
            Rectangle clientRect = backgroundRect;
            GraphicsPath backgroundPath = Graphics.GetRoundedRectanglePath(backgroundRect, _corners);

            // backgroundRegion is narrowed to the header strip below; fullAreaRegion, the whole
            // control, is narrowed to the body only for Top and Bottom.
            Region backgroundRegion = new Region(backgroundPath);
            Region fullAreaRegion = new Region(new Rectangle(0, 0, Width, Height));

            // Strip thickness including the border: with BorderWidth 2 and HeaderSize 16 it is 18.
            int text_fullsize = prop.BorderWidth + _headerSize;
            // Everything up to ResetClip is clipped to the rounded outline so fills don't spill
            // past the corners.
            e.Graphics.SetClip(backgroundPath);

            // Text box inside the strip: indented by border plus padding on the left, starting one
            // pixel above the border width, and as tall as the whole strip.
            Rectangle headerRect = new Rectangle(prop.BorderWidth + DefaultControlValues.TextPadding, prop.BorderWidth - 1,
                backgroundRect.Width - prop.BorderWidth * 2 - DefaultControlValues.TextPadding, text_fullsize);
            switch (_headerPosition)
            {

                case HeaderPosition.Top:
                    // Body starts below the header; removing it from the rounded region leaves
                    // only the header strip, and removing that strip from the whole area leaves
                    // the body.
                    clientRect = new Rectangle(0, text_fullsize,
                        Width - prop.BorderWidth, Height - text_fullsize);
                    backgroundRegion.Exclude(clientRect);
                    fullAreaRegion.Exclude(backgroundRegion);
                    break;

                case HeaderPosition.Bottom:
                    clientRect = new Rectangle(0, 0,
                        Width - prop.BorderWidth, Height - text_fullsize);
                    // Moves the text box to the bottom strip: with Height 100 and an 18-pixel
                    // strip it starts at y 81.
                    headerRect.Y = Height - text_fullsize - 1;
                    backgroundRegion.Exclude(clientRect);
                    fullAreaRegion.Exclude(backgroundRegion);
                    break;

                case HeaderPosition.Left:
                    // Side headers are laid out as if horizontal, with their length taken from the
                    // background height, because the transforms below rotate them into place. The
                    // region keeps the top strip in unrotated coordinates, and fullAreaRegion
                    // stays whole, so the body gradient covers the entire control beneath the
                    // header.
                    headerRect = new Rectangle(headerRect.X, headerRect.Y, backgroundRect.Height, text_fullsize);
                    backgroundRegion.Exclude(new Rectangle(0, text_fullsize, backgroundRect.Right, backgroundRect.Bottom - text_fullsize));
                    break;

                case HeaderPosition.Right:
                    headerRect = new Rectangle(headerRect.X, headerRect.Y, backgroundRect.Height, text_fullsize);
                    backgroundRegion.Exclude(new Rectangle(0, text_fullsize, backgroundRect.Right, backgroundRect.Bottom - text_fullsize));
                    break;
            }

            // The brush spans clientRect while it fills fullAreaRegion, so for Top the gradient
            // starts at the header's lower edge.
            using (LinearGradientBrush bodyBrush = Graphics.GetGradientBrush(clientRect, prop.Body))
                e.Graphics.FillRegion(bodyBrush, fullAreaRegion);

            if (_backgroundTexture != null)
            {
                // The texture is tiled inside a rounded path of clientRect, over the body gradient
                // and under the header.
                using (TextureBrush texture = new TextureBrush(_backgroundTexture))
                using (GraphicsPath texturePath = Graphics.GetRoundedRectanglePath(clientRect, _corners))
                    e.Graphics.FillPath(texture, texturePath);
            }

            // None skips header, text and separator; the body then fills the whole control.
            if (_headerPosition != HeaderPosition.None)
            {
                if (_headerPosition == HeaderPosition.Left)
                {
                    // Rotates 270 degrees about the bottom-left corner: a point (x, y) lands at
                    // (y, Height - x), so the top strip ends up along the left edge and text reads
                    // bottom to top.
                    e.Graphics.TranslateTransform(0, Height);
                    e.Graphics.RotateTransform(270f);
                }

                if (_headerPosition == HeaderPosition.Right)
                {
                    // Rotates 90 degrees about the top-right corner: (x, y) lands at (Width - y,
                    // x), putting the top strip along the right edge with text reading top to
                    // bottom.
                    e.Graphics.TranslateTransform(Width, 0);
                    e.Graphics.RotateTransform(90f);
                }

                // The region is filled with the world transform applied, so the strip and the text
                // box land on the rotated side.
                using (LinearGradientBrush headerBrush = Graphics.GetGradientBrush(headerRect, prop.Header))
                    e.Graphics.FillRegion(headerBrush, backgroundRegion);

                using (StringFormat format = Graphics.SetStringFormat(TextAlign))
                    Graphics.DrawIconString (e, headerRect, Text, format, Font, prop.TextColor, Icon);

                // Back to screen coordinates so the separator positions below are unrotated.
                e.Graphics.ResetTransform();

                // The separator follows the inner edge of the header strip; for Right it sits at
                // Width - strip - 1, e.g. x 81 with Width 100 and an 18-pixel strip.
                if (prop.ShowSeparator)
                {
                    e.Graphics.PixelOffsetMode = PixelOffsetMode.Default;
                    Pen borderPen = new Pen(prop.BorderColor);
                    switch (_headerPosition)
                    {
                        case HeaderPosition.Top:
                            e.Graphics.DrawLine(borderPen, 0, text_fullsize, backgroundRect.Width, text_fullsize);
                            break;
                        case HeaderPosition.Bottom:
                            e.Graphics.DrawLine(borderPen, 0, backgroundRect.Height - text_fullsize, backgroundRect.Width, backgroundRect.Height - text_fullsize);
                            break;
                        case HeaderPosition.Left:
                            e.Graphics.DrawLine(borderPen, text_fullsize, 0, text_fullsize, backgroundRect.Height);
                            break;
                        case HeaderPosition.Right:
                            e.Graphics.DrawLine(borderPen, Width - text_fullsize - 1, 0, Width - text_fullsize - 1, backgroundRect.Height);
                            break;
                    }
                    borderPen.Dispose();
                    // Calls the helper again after PixelOffsetMode was changed for the lines.
                    Graphics.Optimize(e);
                }
            }

            // The clip is cleared before the border so it is drawn over the full outline; the
            // regions and path are disposed here because they weren't created in using blocks.
            e.Graphics.ResetClip();
            backgroundRegion.Dispose();
            fullAreaRegion.Dispose();
            backgroundPath.Dispose();

            // Drawn last so the border sits over the fills, header and separator.
            Graphics.ControlDrawBorder(e, this.Size, _corners, prop.BorderColor, prop.BorderWidth, false);
        }

        #endregion Painting

        /// <summary>
        /// Picks the disabled style whenever Enabled is false, else the normal one; OnPaint takes
        /// every color and the border width from the result.
        /// </summary>
        private StyleGroupProperty GetCurrentStyle()
        {
            StyleGroupProperty current;
            if (!this.Enabled)
                current = _styleDisabled;
            else
                current = _styleNormal;

            return current;
        }

        /// <summary>
        /// Repaints only in the designer; at run time the getters that call it have no drawing side
        /// effect.
        /// </summary>
        public void InvalidateDesign()
        {
            if (DesignMode)
            {
                Invalidate();
            }
        }
    }
}
