/*
 * Holds the border width and color shared by control style objects, and is serializable and
 * converted by StyleConverter for the designer; the parameterless constructor takes both values
 * from DefaultControlValues, the other constructor from its arguments.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace DrasaNix{
	[Serializable ]
	[TypeConverter(typeof(StyleConverter))]//转换字符串或其他类型创建一个对象
	public class StyleToolTipControlProperty
	{
		 
		private int _borderWidth;

		 
		public int BorderWidth
		{
			get
			{
				return this._borderWidth;
			}
			set
			{
				this._borderWidth = value;
			}
		}

		private Color _borderColor;

		 
		public Color BorderColor
		{
			get
			{
				return this._borderColor;
			}
			set
			{
				this._borderColor = value;
			}
		}
		 
		public StyleToolTipControlProperty()
		{
			this.BorderWidth = DefaultControlValues.BorderWidth;
			this.BorderColor = DefaultControlValues.BorderColor;
		}

		 
		public StyleToolTipControlProperty(int borderWidth, Color borderColor)
		{
			this.BorderWidth = borderWidth;
			this.BorderColor = borderColor;
		}
	}
}
