/*
 * Holds a text box's look as a serializable settings object: background color, text color, font
 * and gradient style, on top of the inherited border settings. The designer edits it through
 * StyleConverter. A new instance starts from a white background and the shared default text color
 * and font. The copying constructor builds a new settings object from an existing one.
 */
using System;
using System.Drawing;

namespace DrasaNix
{
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StyleConverter))]
    public class StyleTextBoxProperty : StyleToolTipControlProperty
    {
        #region Private

        private Color _textColor;
        private Color _backColor;
        private Font _font;
        /// <summary>
        /// Neither constructor sets this field, so a new default instance keeps the enum's default
        /// value.
        /// </summary>
        private GradientStyle _gradientStyle;

        #endregion
        #region Public
        /// <summary>
        /// 文本上下文的背景色
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        /// <summary>
        /// A change here marks the owning property as changed in the property grid and refreshes
        /// every shown property.
        /// </summary>
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        [System.ComponentModel.NotifyParentProperty(true)]
        public Font Font { get =>_font ; set => _font = value; }
        /// <summary>
        /// 显示文本的颜色
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// 客户区域背景色的渐变样式
        /// </summary>
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        [System.ComponentModel.NotifyParentProperty(true)]
        public GradientStyle GradientStyle
        {
            get =>_gradientStyle ;
            set =>_gradientStyle = value;
        }

        #endregion
        #region Contructor
        /// <summary>
        /// The base parameterless constructor runs first, so the inherited border settings keep
        /// their base defaults.
        /// </summary>
        public StyleTextBoxProperty()
        {
            _backColor = Color.White;
            _textColor = DefaultControlValues.TextColor;
            _font = DefaultControlValues.Font;
        }

        /// <summary>
        /// A null value throws at the first member access. Font is assigned by reference, so the
        /// copy and the source share one Font instance.
        /// </summary>
        public StyleTextBoxProperty(StyleTextBoxProperty value)
        {
            BorderColor = value.BorderColor;
            BorderWidth = value.BorderWidth;
            this.GradientStyle = value.GradientStyle;
            _backColor= value.BackColor;
            _textColor = value.TextColor;
            _font = value.Font;
        }
        #endregion
    }
}
