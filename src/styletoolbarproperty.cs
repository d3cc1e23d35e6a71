/*
 * Holds the toolbar background's gradient, border colour and border width as one object, which
 * StyleConverter shows as expandable in the property grid. The setters only store values; the
 * owning Toolbar repaints only when the whole object is reassigned.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DrasaNix
{
	[Serializable(), TypeConverter(typeof(StyleConverter))]
	public class StyleToolBarProperty
	{
		GradientInfo _gradient = new GradientInfo();
		Color _borderColor = Color.Black;
		int _borderWidth = DefaultControlValues.BorderWidth;

		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public GradientInfo GradientInfo
		{
			get
			{
				return _gradient;
			}
			set
			{
				_gradient = value;
			}
		}

		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All)
		]
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
			}
		}

		/// <summary>
		/// The designer leaves BorderWidth out of generated code only when its value equals 1.
		/// </summary>
		[
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DefaultValue(1)
		]
		public int BorderWidth
		{
			get { return _borderWidth; }
			set { _borderWidth = value; }
		}


	}
}
