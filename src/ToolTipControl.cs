/*
 * A base control that stores a Corners value and invalidates when it is set; reading Corners also
 * invalidates, but only in design mode, through InvalidateDesign.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// The base of Button and ComboBox: a control with rounded Corners.
    /// </summary>
    public class ToolTipControl : Control
    {
        private Corners _corners = DefaultControlValues.Corners;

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

        public void InvalidateDesign()
        {
            // Outside design mode InvalidateDesign does nothing.
            if (this.DesignMode)
            {
                Invalidate();
            }
        }
    }
}
