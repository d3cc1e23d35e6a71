/*
 * Holds the look of a progress display: border color and width from the base class plus two
 * gradients, one for the background and one for the bar. The default constructor gives each
 * gradient its own new GradientInfo. The copy constructor builds new GradientInfo objects from the
 * source's gradients, so the copy never shares the source's instances. Both gradients are
 * serialized by content and refresh the whole property grid when changed.
 */
#region Using directives
using System;
using System.ComponentModel;
#endregion

namespace DrasaNix
{
    // Styles
	[Serializable]
	[TypeConverter(typeof(StyleConverter))] 
    public class StyleProgressProperty : StyleToolTipControlProperty
    {
        private GradientInfo _background;
        private GradientInfo _bar;

        /// <summary>
        /// Constructor
        /// </summary>
        public StyleProgressProperty()
        {
            this._background = new GradientInfo();
            this._bar        = new GradientInfo();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StyleProgressProperty(StyleProgressProperty value)
        {
            // The source must not be null, and only the border color and width are copied here;
            // any other base-class setting keeps what the base constructor gives it.
            this.BorderColor  = value.BorderColor;
            this.BorderWidth  = value.BorderWidth;
            this._background  = new GradientInfo(value.Background);
            this._bar         = new GradientInfo(value.Bar);
        }

        /// <summary>        
        /// GradientInfo
        /// </summary>        
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientInfo Background
        {
            get { return this._background; }
            // Stores the given instance as is, with no null check, so a null reaches later readers
            // of Background.
            set {this._background = value;}
        }

        /// <summary>        
        /// GradientInfo
        /// </summary>        
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientInfo Bar
        {
            get { return this._bar; }
            set {this._bar = value;}
        }
    }
}
