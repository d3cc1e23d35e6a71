/*
 * Extends the border style with a gradient, a text color and a font, which together make up the
 * full set one button state is drawn with.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    [Serializable]//标记类型可序列化
    [TypeConverter(typeof(StyleConverter))]//转换字符串或其他类型创建一个对象
    public class StyleButtonProperty : StyleToolTipControlProperty
    {
        private GradientInfo _gradient;
        private Color _textColor;
        private Font _font;

        /// <summary>
        /// A new GradientInfo per instance keeps style objects from sharing a gradient.
        /// </summary>
        public StyleButtonProperty()
        {
            this._gradient = new GradientInfo();
            this._textColor = DefaultControlValues.TextColor;
            this._font = DefaultControlValues.Font;
        }
        /// <summary>
        /// Copies every value and gives the copy its own GradientInfo, but both objects share the
        /// same Font instance.
        /// </summary>
        public StyleButtonProperty(StyleButtonProperty value)
		{
			this.BorderColor  = value.BorderColor;
			this.BorderWidth = value.BorderWidth ;
			this._gradient= new GradientInfo (value.GradientInfo);
			this._textColor = value.TextColor ;
			this._font = value.Font ;
		} 

        /// <summary>
        /// Content serialization makes the designer write the gradient's members in place instead
        /// of replacing the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public GradientInfo GradientInfo
		{
            get { return this._gradient; }
            set { this._gradient = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)] 
        public Color TextColor
        {
            get { return this._textColor; }
            set { this._textColor = value; }
        }

        public Font Font
        {
            get { return this._font; }
            set { this._font = value; }
        }
    }
}
