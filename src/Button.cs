/*
 * Draws a button entirely by hand and switches between five style objects as the mouse, focus,
 * keyboard and enabled states change. The mouse and key handlers update _mouseState and call
 * Invalidate. OnPaint then asks GetCurrentStyle for one style and draws, in order, the gradient
 * background, an optional texture, the border, the text, the icon and the drop-down arrow. Return
 * or Space arms a click on key down, and the click fires on the next key up. Every appearance
 * setter only stores its value and repaints, so nothing is cached between paints.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrasaNix
{
    /// <summary>
    /// Implements IButtonControl so a form can use it as its accept or cancel button; a click gives
    /// the form its DialogResult, NotifyDefault only stores a value, and PerformClick raises Click
    /// directly.
    /// </summary>
    public class Button : ToolTipControl, IButtonControl
	{
		/// <summary>
		/// One style object per visual state; GetCurrentStyle chooses among them on every paint,
		/// and the constructor overwrites their defaults.
		/// </summary>
		private StyleButtonProperty _styleNormal = new StyleButtonProperty();
		private StyleButtonProperty _styleOver = new StyleButtonProperty();
		private StyleButtonProperty _styleClick = new StyleButtonProperty();
		private StyleButtonProperty _styleFocus = new StyleButtonProperty();
		private StyleButtonProperty _styleDisabled = new StyleButtonProperty();

		private string _text = string.Empty;
		private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
		private Padding _textPadding = new Padding(1, 1, 1, 1);
		private Image _backgroundTexture = null;
		private Image _icon = null;
		private Point _iconLocation = new Point(0, 0);
		private bool _dropDownVisible = false;
		private Point _dropDownLocation = new Point(0, 0);

		/// <summary>
		/// Set by the mouse and key handlers; Normal, Over and Click are the only values assigned
		/// here, and Click outranks focus and hover when a style is chosen.
		/// </summary>
		private MouseState _mouseState = MouseState.Normal;

		/// <summary>
		/// Read by the constructor to set ControlStyles.Selectable; the Selectable setter sets that
		/// style again.
		/// </summary>
		private bool _selectable = true;

        private bool m_isDefault;//是否默认按钮
        private DialogResult m_dialogResult = DialogResult.None;

		public Button()
		{
			// Double buffering with all painting in WM_PAINT avoids flicker, and UserPaint hands
			// all drawing to OnPaint.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
            // Without this style, setting BackColor to Transparent below throws an exception, so
            // this line must come first.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.Selectable, _selectable);

			// The text, icon and arrow positions depend on Size, so a resize must repaint the
			// whole control.
			this.ResizeRedraw = true;

            this.BackColor = Color.Transparent;
			this.Cursor = System.Windows.Forms.Cursors.Hand;

			_styleNormal.TextColor = Color.Black;
			_styleNormal.BorderColor = Color.Black;
			_styleNormal.GradientInfo.Color1 = Color.FromArgb(230, 230, 230);
			_styleNormal.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleNormal.GradientInfo.Style = GradientStyle.GlassVariant;

			// The pressed look reverses the two colors of the normal gradient.
			_styleClick.TextColor = Color.Black;
			_styleClick.BorderColor = Color.Black;
			_styleClick.GradientInfo.Color1 = Color.FromArgb(170, 170, 185);
			_styleClick.GradientInfo.Color2 = Color.FromArgb(230, 230, 230);
			_styleClick.GradientInfo.Style = GradientStyle.GlassVariant;

			_styleOver.TextColor = Color.Black;
			_styleOver.BorderColor = Color.FromArgb(100, 126, 190);
			_styleOver.GradientInfo.Color1 = Color.FromArgb(240, 240, 240);
			_styleOver.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleOver.GradientInfo.Style = GradientStyle.Middle;

			_styleDisabled.TextColor = Color.Black;
			_styleDisabled.BorderColor = Color.FromArgb(100, 126, 190);
			_styleDisabled.GradientInfo.Color1 = Color.White;
			_styleDisabled.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleDisabled.GradientInfo.Style = GradientStyle.Middle;

			_styleFocus.TextColor = Color.Black;
			_styleFocus.BorderColor = Color.Black;
			_styleFocus.GradientInfo.Color1 = Color.FromArgb(240, 240, 240);
			_styleFocus.GradientInfo.Color2 = Color.FromArgb(170, 170, 185);
			_styleFocus.GradientInfo.Style = GradientStyle.Middle;
        }

        #region 属性
		[Category("Appearance")]
		[Localizable(false)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[RefreshProperties(RefreshProperties.All)]
		 
		public virtual StyleButtonProperty StyleNormal
		{
			get
			{
				InvalidateDesign();
				return _styleNormal;
			}
			// Setters replace the whole style object and repaint; changing a member of the
			// returned object does not repaint from here.
			set
			{
				_styleNormal = value;
				this.Invalidate();
			}
		}

		[Category("Appearance")]
		[Localizable(false)]
		[Bindable(true)]
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		 
		public virtual StyleButtonProperty StyleOver
		{
			get
			{
				InvalidateDesign();
				return _styleOver;
			}
			set
			{
				_styleOver = value;
				this.Invalidate();
			}
		}

        [Category("Appearance")]
        [Localizable(false)]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
		 
		public virtual StyleButtonProperty StyleClick
        {
            get
            {
                InvalidateDesign();
                return _styleClick;
            }
            set
            {
                _styleClick = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Localizable(false)]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
		 
		public virtual StyleButtonProperty StyleFocus
        {
            get
            {
                InvalidateDesign();
                return _styleFocus;
            }
            set
            {
                _styleFocus = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Localizable(false)]
        [Bindable(true)]
        [RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
		 
		public virtual StyleButtonProperty StyleDisabled
        {
            get
            {
				this.Invalidate();
                return _styleDisabled;
            }
            set
            {
                _styleDisabled = value;
                this.Invalidate();
            }
        }

		/// <summary>
		/// The value is kept in _text and drawn only by OnPaint; the base control's text is not
		/// set.
		/// </summary>
		public override string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                this.Invalidate();
            }
        }

		[Category("Appearance")]
        [Browsable(true)]
		 
		public ContentAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                _textAlign = value;
                this.Invalidate();
            }
        }

		[Category("Appearance")]
		[Browsable(true)]
        [Localizable(true)]

		public Padding TextPadding
        {
            get
            {
                return _textPadding;
            }
            set
            {
                _textPadding = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
		[Localizable(false)]

		public Image BackgroundTexture
        {
            get
            {
                return _backgroundTexture;
            }
            set
            {
                _backgroundTexture = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [Localizable(false)]
		 
		public Image Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [Localizable(true)]
		 
		public Point IconLocation
        {
            get
            {
                return _iconLocation;
            }
            set
            {
                _iconLocation = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
		 
		public bool DropDownVisible
        {
            get
            {
                return _dropDownVisible;
            }
            set
            {
                _dropDownVisible = value;
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
		 
		public Point DropDownLocation
        {
            get
            {
                return _dropDownLocation;
            }
            set
            {
                _dropDownLocation = value;
                this.Invalidate();
            }
        }
		 
		
		[Category("Appearance")]
        [RefreshProperties(RefreshProperties.All)]
        [Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bool Selectable
        {
            get
            {
                return _selectable;
            }
            set
            {
                _selectable = value;
                this.SetStyle(ControlStyles.Selectable, value);
            }
        }
        #endregion
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);
			StyleButtonProperty style = GetCurrentStyle();

            // Anti-aliasing applies only to a non-Flat gradient with a positive border width; the
            // same flag goes to the background, texture and border calls so all three use the same
            // geometry.
            bool useAntiAliasing = style.GradientInfo.Style != GradientStyle.Flat && style.BorderWidth > 0;
			Graphics.ControlDrawBackground(e, Size, this.Corners, style.GradientInfo, style.BorderWidth, useAntiAliasing);

			// The texture is tiled over the same rounded area the background used, on top of the
			// gradient and under the border.
			if (this.BackgroundTexture != null)
			{
                Rectangle background = Graphics.ControlGetBackground(Size, style.BorderWidth, useAntiAliasing);
                using (TextureBrush texture = new TextureBrush(this.BackgroundTexture))
                using (GraphicsPath path = Graphics.GetRoundedRectanglePath(background, this.Corners))
                    e.Graphics.FillPath(texture, path);
			}

            Graphics.ControlDrawBorder(e, Size, this.Corners, style.BorderColor, style.BorderWidth, useAntiAliasing);
			// The layout starts at the left and top padding, one pixel lower, and ends at the right
			// and bottom padding; with the default 1-pixel padding on a 75x23 button it is x=1, y=2,
			// width 73, height 20.
			Rectangle textLayout = new Rectangle(_textPadding.Left, _textPadding.Top + 1, this.Width - _textPadding.Horizontal, this.Height - _textPadding.Vertical - 1);
            // Text is drawn before the icon, so an icon placed over the text covers it.
            using (StringFormat format = Graphics.SetStringFormat(_textAlign))
                Graphics.DrawString(e, _text, style.Font, style.TextColor, textLayout, format);
            
            if (_icon != null)
			{
				if (!Enabled)
				{
					// Each output channel becomes the luma sum 0.299R + 0.587G + 0.114B, so the
					// icon turns gray; a pure red pixel (255,0,0) becomes about (76,76,76).
					float[][] ptsArray ={ 
                        new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                        new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                        new float[] {.114f, .114f, .114f, 0, 0},
                        new float[] {0, 0, 0, 1, 0},
                        new float[] {0, 0, 0, 0, 1},
                    };
					ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
					// On a Flat gradient the alpha is also scaled by 0.4, so the gray icon is
					// drawn at 40% opacity.
					if (style.GradientInfo.Style == GradientStyle.Flat)
						clrMatrix.Matrix33 = 0.4f;
					ImageAttributes imgAttributes = new ImageAttributes();
                    Rectangle destinationRectangle = new Rectangle(_iconLocation.X, _iconLocation.Y, _icon.Width, _icon.Height);
					imgAttributes.SetColorMatrix(clrMatrix);
					// These settings stay on e.Graphics for the drop-down arrow drawn afterwards.
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
					e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
					e.Graphics.DrawImage(_icon,
                        destinationRectangle,
                        0,
                        0,
                        _icon.Width,
                        _icon.Height, GraphicsUnit.Pixel, imgAttributes);
					imgAttributes.Dispose();
				}
				else
					e.Graphics.DrawImage(_icon, _iconLocation.X, _iconLocation.Y, _icon.Width, _icon.Height);
			}

			// The arrow uses the current border color, so it follows state changes.
			if (DropDownVisible)
				Graphics.DrawTriangle(e, ArrowDirection.Down, style.BorderColor, DropDownLocation);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_mouseState = MouseState.Over;
			this.Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_mouseState = MouseState.Normal;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Focusing first lets later key presses arrive here and lets OnEnter repaint; the Click
		/// state still wins over focus in GetCurrentStyle.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (this.CanFocus)
				this.Focus();
			_mouseState = MouseState.Click;
			this.Invalidate();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Releasing the button always returns to Normal, even while the pointer is still over it,
		/// until the next OnMouseEnter.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			_mouseState = MouseState.Normal;
			this.Invalidate();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Repaint so that GetCurrentStyle can pick the focus style.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
            this.Invalidate();
			base.OnEnter(e);
		}

		/// <summary>
		/// Set by Return or Space on key down and consumed on the next key up; clearing it and the
		/// pressed look on leave stops a key pressed here from clicking after focus has moved away.
		/// </summary>
		bool enterPressed = false;
		protected override void OnLeave(EventArgs e)
		{
			enterPressed = false;
			_mouseState = MouseState.Normal;
            // The repaint and the base Leave handling happen only while the control is on a form.
            if (this.FindForm() != null)
			{
                this.Invalidate();
				base.OnLeave(e);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Return and Space only arm the click and show the pressed style; the Click event
			// waits for OnKeyUp.
			if ((e.KeyCode == System.Windows.Forms.Keys.Return) ||
				(e.KeyCode == System.Windows.Forms.Keys.Space))
			{
				enterPressed = true;
				_mouseState = MouseState.Click;
				this.Invalidate();
			}
			else if (e.KeyCode == Keys.Escape)
			{
                // Escape closes the containing form instead of reaching the base handling.
                this.FindForm().Close();
			}
			else
				base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Any key released after arming fires Click once, then clears the flag and the pressed
			// look so a second key up does nothing.
			if (enterPressed)
			{
				this.OnClick(new EventArgs());
				enterPressed = false;
				_mouseState = MouseState.Normal;
				this.Invalidate();
			}
			base.OnKeyUp(e);
		}

		/// <summary>
		/// Returning true for all keys except Tab and Shift+Tab makes the arrows,
		/// Return and Space reach OnKeyDown instead of being used for focus navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return ((keyData != Keys.Tab) && (keyData != (Keys.Shift | Keys.Tab)));
		}

        public DialogResult DialogResult
        {
            get
            {
                return m_dialogResult;
            }
            set
            {
                m_dialogResult = value;
            }

        }
        /// <summary>
        /// Only records the flag passed in by the form.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            m_isDefault = value;
        }
        /// <summary>
        /// Raises Click without passing through the mouse or key states, so no pressed look is
        /// shown.
        /// </summary>
        public void PerformClick()
        {
            this.OnClick(new EventArgs());
        }

        /// <summary>
        /// Every click, by mouse, key or PerformClick, gives the form this button's DialogResult.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Form form = this.FindForm();
            if (form != null)
                form.DialogResult = m_dialogResult;
            base.OnClick(e);
        }

		/// <summary>
		/// The priority is disabled, then pressed, then focused, then hover, then normal; a focused
		/// button under the pointer shows StyleFocus, not StyleOver.
		/// </summary>
		private StyleButtonProperty GetCurrentStyle()
		{
			if (!Enabled)
			{
				return _styleDisabled;
			}
			else if (_mouseState == MouseState.Click)
			{
				return _styleClick;
			}
			else if (this.Focused)
			{
				return _styleFocus;
			}
			else if (_mouseState == MouseState.Over)
		    {
				return _styleOver;
		    }
	        else
            {
				return _styleNormal;
            }
		}
	}
}
