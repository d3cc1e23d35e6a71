/*
 * A container control docked at the top that paints a rounded gradient background, an optional
 * tiled texture and a border through the Graphics helpers. It also holds five button styles that
 * it shares with its child Buttons. The toolbar assigns its current style objects to each child
 * Button whenever one is added, and again whenever any of the five style properties is reassigned.
 * The toolbar itself cannot take focus, and several inherited properties are hidden from the
 * designer. StyleConverter makes the style objects expandable in the property grid with empty
 * summary text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrasaNix
{
	public class Toolbar : ContainerControl
	{
		#region Private Declarations
		private Image _backgroundTexture;
		/// <summary>
		/// All four corner values start at 1. They are passed to the path, background and border
		/// helpers at paint time.
		/// </summary>
		private Corners _corners = new Corners(1, 1, 1, 1);
		/// <summary>
		/// Style for the toolbar surface, which GetCurrentStyle returns unchanged.
		/// </summary>
		private StyleToolBarProperty _background = new StyleToolBarProperty();
		/// <summary>
		/// These styles are pushed to child Buttons. The constructor sets defaults for the normal,
		/// over and click states; the disabled and focused states keep StyleButtonProperty's own
		/// defaults.
		/// </summary>
		private StyleButtonProperty _styleNormal = new StyleButtonProperty();
		private StyleButtonProperty _styleOver = new StyleButtonProperty();
		private StyleButtonProperty _styleClick = new StyleButtonProperty();
		private StyleButtonProperty _styleDisabled = new StyleButtonProperty();
		private StyleButtonProperty _styleFocused = new StyleButtonProperty();
		#endregion

		public Toolbar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The toolbar cannot receive focus itself, and TabStop is also forced off below.
			SetStyle(ControlStyles.Selectable, false);

			ResizeRedraw = true;
			this.BackColor = Color.Transparent;


			// Docks to the top edge with padding of 2 pixels above and below and 4 on each side,
			// which insets the docked children.
			Dock = DockStyle.Top;
			this.DockPadding.Top = 2;
			this.DockPadding.Bottom = 2;
			this.DockPadding.Left = 4;
			this.DockPadding.Right = 4;

			_styleNormal.GradientInfo.Style = GradientStyle.None;
			_styleNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;

			_styleOver.GradientInfo.Style = GradientStyle.None;
			_styleOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
			_styleOver.BorderColor = System.Drawing.Color.FromArgb(100, 126, 190);

			// Pressed buttons get a Middle-style gradient from near-opaque white to a light
			// blue-grey.
			_styleClick.GradientInfo.Style = GradientStyle.Middle;
			_styleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(245, 255, 255, 255);
			_styleClick.GradientInfo.Color2 = System.Drawing.Color.FromArgb(190, 190, 210);
			// Controls is still empty at this point, so this call updates no Button.
			StylesChange();
		}

		#region Public Properties

		[
		Browsable(false)
		]
		public new bool TabStop
		{
			get { return base.TabStop; }
			// The assigned value is ignored and TabStop is always set to false, which keeps the
			// toolbar out of the tab order.
			set
			{
				base.TabStop = false;
			}
		}

		[
		Localizable(false),
		Category("Appearance"),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Bindable(true)
		]
		public Corners Corners
		{
			get { return _corners; }
			set
			{
				_corners = value;
				// Invalidates the control's Region if one is set, otherwise the whole client
				// rectangle.
				Invalidate(CreateRegion());
			}

		}
		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true)
		]
		public virtual StyleToolBarProperty StyleToolBar
		{
			get { return _background; }
			set
			{
				// Reassigning the whole object repaints; changing members of the current object
				// does not trigger a repaint from here.
				_background = value;
				Invalidate(CreateRegion());
			}
		}

		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true)
		]
		public virtual StyleButtonProperty StyleButtonOver
		{
			get { return _styleOver; }
			set
			{
				// Only reassignment calls StylesChange. Buttons added later get the current value
				// in OnControlAdded.
				_styleOver = value;
				StylesChange();
			}
		}

		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true)
		]
		public virtual StyleButtonProperty StyleButtonClick
		{
			get { return _styleClick; }
			set
			{
				_styleClick = value;
				StylesChange();
			}
		}

		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true)
		]
		public virtual StyleButtonProperty StyleButtonDisabled
		{
			get { return _styleDisabled; }
			set
			{
				_styleDisabled = value;
				StylesChange();
			}
		}

		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		NotifyParentProperty(true)
		]
		public StyleButtonProperty StyleButtonFocused
		{
			get { return _styleFocused; }
			set
			{
				_styleFocused = value;
				StylesChange();
			}
		}


		[
		Localizable(false),
		Bindable(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance")
		]
		public virtual StyleButtonProperty StyleButtonNormal
		{
			get { return _styleNormal; }
			set
			{
				_styleNormal = value;
				StylesChange();
			}
		}

		#endregion

		#region public properties

		[Category("Appearance"), Browsable(true)]
		[Localizable(false)]
		public Image BackgroundTexture
		{
			get { return _backgroundTexture; }
			set
			{
				this._backgroundTexture = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Hidden from the property grid and kept out of serialization, with behaviour unchanged
		/// from the base. RightToLeft, ContextMenu and AllowDrop below follow the same pattern.
		/// </summary>
		[
		Browsable(false),
		Localizable(false),
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		[
		Browsable(false),
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Localizable(false)
		]
		public override RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;
			}
		}
		[
		Browsable(false),
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Localizable(false)
		]
		public override ContextMenu ContextMenu
		{
			get
			{
				return base.ContextMenu;
			}
			set
			{
				base.ContextMenu = value;
			}
		}

		[
		Browsable(false),
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Localizable(false)
		]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}
		#endregion

		#region Paiting Events
		/// <summary>
		/// Paint order matters: background first, then the texture over it, then the border on top.
		/// notFlat is false only for the Flat gradient style and is passed to each helper.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);
			StyleToolBarProperty currentStyle = GetCurrentStyle();
			bool notFlat = currentStyle.GradientInfo.Style != GradientStyle.Flat;


			DrawBackGround(e, currentStyle, notFlat);
			DrawBackgroundTexture(e, currentStyle, notFlat);

			DrawBorder(e, currentStyle, notFlat);

		}



		private void DrawBackgroundTexture(PaintEventArgs e, StyleToolBarProperty currentStyle, bool notFlat)
		{
			// Without a texture nothing is drawn. Otherwise the texture fills the rounded path
			// built from the rectangle ControlGetBackground derives from the size, border width
			// and notFlat.
			if (BackgroundTexture != null)
			{
				Rectangle Background = Graphics.ControlGetBackground(this.Size, currentStyle.BorderWidth, notFlat);
				using (TextureBrush texture = new TextureBrush(BackgroundTexture))
				using (GraphicsPath path = Graphics.GetRoundedRectanglePath(Background, this.Corners))
					e.Graphics.FillPath(texture, path);
			}
		}

		/// <summary>
		/// Always returns the toolbar background style, whatever the control's state.
		/// </summary>
		private StyleToolBarProperty GetCurrentStyle()
		{

			return _background;
		}


		private void DrawBorder(PaintEventArgs e, StyleToolBarProperty currentStyle, bool notFlat)
		{
			Graphics.ControlDrawBorder(e, this.Size, this.Corners, currentStyle.BorderColor, currentStyle.BorderWidth, notFlat);
		}

		private void DrawBackGround(PaintEventArgs e, StyleToolBarProperty currentStyle, bool notFlat)
		{
			Graphics.ControlDrawBackground(e, this.Size, this.Corners, currentStyle.GradientInfo, currentStyle.BorderWidth, notFlat);
		}

		/// <summary>
		/// Returns 0 for the Flat gradient style and 1 for every other style, the same test OnPaint
		/// uses for notFlat.
		/// </summary>
		private int GetOuterBorder(StyleToolBarProperty currentStyle)
		{
			int outBorder;
			if (currentStyle.GradientInfo.Style == GradientStyle.Flat)
			{
				outBorder = 0;
			}
			else
			{
				outBorder = 1;
			}
			return outBorder;
		}

		#endregion

		private Region CreateRegion()
		{
			// When no Region is set, falls back to a new region covering the client rectangle.
			return this.Region ?? new Region(this.ClientRectangle);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			// Only Button children get the toolbar styles and are made non-selectable. Any other
			// control is added unchanged.
			if (e.Control is Button)
			{
				Button b = (Button)e.Control;
				b.StyleNormal = StyleButtonNormal;
				b.StyleOver = StyleButtonOver;
				b.StyleClick = StyleButtonClick;
				b.StyleDisabled = StyleButtonDisabled;
				b.StyleFocus = StyleButtonFocused;
				// Selectable is set only here, when the button is added; StylesChange leaves it
				// alone.
				b.Selectable = false;
			}
			base.OnControlAdded(e);
		}

		private void StylesChange()
		{
			// Reassigns all five styles to every direct child Button. Controls nested deeper are
			// not visited.
			foreach (Control c in this.Controls)
			{
				if (c is Button)
				{
					Button b = (Button)c;
					b.StyleNormal = StyleButtonNormal;
					b.StyleOver = StyleButtonOver;
					b.StyleClick = StyleButtonClick;
					b.StyleDisabled = StyleButtonDisabled;
					b.StyleFocus = StyleButtonFocused;
				}
			}
		}
	}

	/// <summary>
	/// Provides a type converter to convert object values to and from a string value.
	/// </summary>
	class StyleConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returning an empty string keeps the property grid from showing the base conversion's
		/// text beside the expandable style. Every other target type uses the base conversion.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return string.Empty;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		} }
}
