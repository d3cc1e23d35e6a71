/*
 * Adds to the base control style what a Group paints: a text color, separate gradients for its
 * body and header, and a flag for a line between them. Each property carries designer attributes
 * so that a change refreshes the parent in the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// The style of a Group: border, text color, the gradients of its body and of its header, and
    /// whether a line separates the two.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(StyleGroupConverter))]
    public class StyleGroupProperty : StyleToolTipControlProperty
    {
        private Color _textColor = DefaultControlValues.TextColor;
        /// <summary>
        /// Each new instance starts with its own two GradientInfo objects, so the body and header
        /// can be styled independently of each other and of other groups.
        /// </summary>
        private GradientInfo _body = new GradientInfo();
        private GradientInfo _header = new GradientInfo();
        private bool _showSeparator;

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public Color TextColor
        {
            get { return this._textColor; }
            set { this._textColor = value; }
        }

        /// <summary>
        /// Content serialization makes the designer write the members of Body rather than assign a
        /// new object.
        /// </summary>
        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientInfo Body
        {
            get { return this._body; }
            set { this._body = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientInfo Header
        {
            get { return this._header; }
            set { this._header = value; }
        }

        [NotifyParentProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public bool ShowSeparator
        {
            get { return this._showSeparator; }
            set { this._showSeparator = value; }
        }
    }
}
