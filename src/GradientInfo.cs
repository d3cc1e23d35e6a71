/*
 * Holds the two colors and the style that a gradient fill is painted from. The parameterless
 * constructor sets defaults, and the second constructor copies another instance's three values so
 * the copy can change without touching the source.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// Two colors and the GradientStyle that blends them; Graphics.GetGradientBrush paints it.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(StyleConverter))]
    public class GradientInfo
    {
        private Color _color1;
        private Color _color2;
        private GradientStyle _style;

        public GradientInfo()
        {
            this._color1 = Color.White;
            this._color2 = Color.FromArgb(170, 170, 185);
            // Color1 starts white and Color2 at RGB (170, 170, 185); the style comes from the
            // library-wide default.
            this._style = DefaultControlValues.Gradient;
        }

        public GradientInfo(GradientInfo value)
        {
            // A null value throws NullReferenceException here.
            this._color1 = value.Color1;
            this._color2 = value.Color2;
            this._style = value.Style;
        }

        /// <summary>
        /// NotifyParentProperty and RefreshProperties make the property grid refresh the owning
        /// style when this member changes.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color Color1
        {
            get { return this._color1; }
            set { this._color1 = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color Color2
        {
            get { return this._color2; }
            set { this._color2 = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public GradientStyle Style
        {
            get { return this._style; }
            set { this._style = value; }
        }
    }
}
