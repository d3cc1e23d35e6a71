/*
 * Draws a horizontal progress bar BarSize pixels high, centred vertically in the control. It fills
 * a rounded background, then a solid part in proportion to Percentage, then a gradient square that
 * a timer slides across that part. The timer runs only while the control is enabled, and each tick
 * moves the square by a step worked out from the width before repainting. OnSizeChanged sets both
 * the step and the square size from Width, so both stay 0 until the control is first resized. The
 * text is drawn last over the whole client area, placed by TextAlign.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrasaNix
{
    public class ProgressBar : System.Windows.Forms.Control
	{
		private Corners _corners = DefaultControlValues.Corners;

		private int _bar_size = 14;
		private ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
		private StyleProgressProperty _styleNormal = new StyleProgressProperty();
		/// <summary>
		/// Drives the sliding highlight. Its Enabled state mirrors the control's Enabled, both here
		/// in the constructor and in OnEnabledChanged.
		/// </summary>
		private Timer timer = new Timer();

		private float _percentage = 0;
		/// <summary>
		/// Equals Width / 200, set in OnSizeChanged. It is both the highlight's advance per tick
		/// and the fill width per half percent.
		/// </summary>
		private float _step = 0;
		/// <summary>
		/// Right edge of the highlight square in pixels. It wraps back to 0 after passing Width +
		/// _move_size.
		/// </summary>
		private float _move = 0;
		private int _move_size = 0;

		public ProgressBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.ResizeRedraw = true;
			this.BackColor = Color.Transparent;
			timer.Enabled = this.Enabled;
			timer.Tick += new EventHandler(timer_Tick);
		}

		protected override void Dispose(bool disposing)
		{
			// The timer is released only when disposing is true.
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		#region Public Properties
		[
		Category("Appearance"),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public Corners Corners
		{
			get
			{
				this.InvalidateDesign();
				return _corners;
			}
			set
			{
				_corners = value;
				this.Invalidate();
			}

		}

		[
		Category("Appearance"),
		Bindable(true),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual StyleProgressProperty StyleNormal
		{
			get
			{
				this.InvalidateDesign();
				return _styleNormal;
			}
			set
			{
				_styleNormal = value;
				this.Invalidate();
			}
		}

		[
		Category("Appearance"),
		Browsable(true)]
		public int BarSize
		{
			get
			{
				this.InvalidateDesign();
				return _bar_size;
			}
			set
			{
				_bar_size = value;
				this.Invalidate();
			}
		}

		[
			Category("Appearance"),
			Browsable(true)]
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

		/// <summary>
		/// Read on a 0..100 scale: the filled width is _step * Percentage * 2, which equals Width *
		/// Percentage / 100. The value is not clamped.
		/// </summary>
		public float Percentage
		{
			get
			{
				return _percentage;
			}
			set
			{
				_percentage = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Tick period of the timer in milliseconds. It also sets the highlight's speed, because
		/// each tick moves the square by _step.
		/// </summary>
		public int Interval
		{
			get
			{
				return timer.Interval;
			}
			set
			{
				timer.Interval = value;
				this.Invalidate();
			}
		}
		#endregion
		#region Paiting Events
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);

			StyleProgressProperty CurrentStyle = _styleNormal;
			// The band is BarSize high and centred: a 40-pixel-high control with BarSize 14 starts
			// it at y = 13.
			Rectangle Background = Graphics.ControlGetBackground(new Point(0, (this.Height - _bar_size) / 2), new Size(Size.Width, _bar_size), CurrentStyle.BorderWidth, false);
			GraphicsPath bounds = Graphics.GetRoundedRectanglePath(Background, _corners);
			// With Width 400 and Percentage 50, _step is 2 and the fill is 2 * 50 * 2 = 200 pixels
			// wide, half the bar.
			Rectangle rect_percent = new Rectangle(Background.X, Background.Y, (int)(_step * _percentage * 2), _bar_size);
			// The square's left edge is _move - _move_size, so at _move 0 it lies wholly left of
			// the bar and slides in from there.
			Rectangle move_rect = new Rectangle(((int)_move) - _move_size, Background.Y, _move_size, _move_size);
			LinearGradientBrush brush = Graphics.GetGradientBrush(move_rect, CurrentStyle.Bar);

			e.Graphics.SetClip(bounds);
			using (LinearGradientBrush background = Graphics.GetGradientBrush(Background, CurrentStyle.Background))
				e.Graphics.FillPath(background, bounds);
			if (this.Enabled == true)
			{
				using (SolidBrush bar = new SolidBrush(CurrentStyle.Bar.Color1))
					e.Graphics.FillRectangle(bar, rect_percent);
				// Narrows the clip to the filled part, so the highlight shows only over progress
				// and never over the empty track.
				e.Graphics.IntersectClip(rect_percent);
				e.Graphics.FillRectangle(brush, move_rect);
			}
			brush.Dispose();
			// The clip is cleared before the border and text are drawn, so they are not cut to the
			// bar.
			e.Graphics.ResetClip();
			if (CurrentStyle.BorderWidth > 0)
				Graphics.DrawBorder(e, bounds, CurrentStyle.BorderColor, CurrentStyle.BorderWidth);
			bounds.Dispose();

			using (StringFormat format = Graphics.SetStringFormat(_textAlign))
				Graphics.DrawString(e, this.Text, this.Font, ForeColor, new Rectangle(0,0, Width, Height), format);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			timer.Enabled = this.Enabled;
			// The timer state is updated before any marshalling. The base handler runs only on the
			// UI thread.
			if (this.InvokeRequired)
				this.Invoke(new Action<EventArgs>(OnEnabledChanged), e);
			else
				base.OnEnabledChanged(e);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			// A width of 400 gives a 50-pixel highlight square and a step of 2 pixels.
			_move_size = (this.Width / 8);
			_step = (this.Width) / 200.0f;

			base.OnSizeChanged(e);
		}
		#endregion

		private void timer_Tick(Object sender, EventArgs e)
		{
			if (this.InvokeRequired)
				this.Invoke(new Action<Object, EventArgs>(timer_Tick), sender, e);
			else
			{
				_move += _step;
				// Wraps only after the square's left edge has passed the right side, so the square
				// leaves fully before it restarts.
				if (_move > Width + _move_size)
					_move = 0;
				Application.DoEvents();
				Invalidate();
			}			
		}

		public void InvalidateDesign()
		{
			if (this.DesignMode)
			{
				Invalidate();
			}
		}
	}
}
