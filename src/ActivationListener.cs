using System;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// Listens to the messages of the ComboBox's form while its list is open: it closes the list
    /// when another window than the list takes the activation, and keeps the caption active.
    /// </summary>
    internal class ActivationListener : NativeWindow
    {
        private const int WM_ACTIVATE = 0x0006;
        private const int WM_NCACTIVATE = 0x0086;

        private ComboBox _comboBox;

        public ActivationListener(ComboBox comboBox)
        {
            _comboBox = comboBox;
        }

        protected override void WndProc(ref Message m)
        {
            if (_comboBox.DroppedDown)
            {
                if (m.Msg == WM_NCACTIVATE && m.WParam == IntPtr.Zero)
                {
                    m.WParam = new IntPtr(1);
                }
                else if (m.Msg == WM_ACTIVATE && ((int)m.WParam & 0xFFFF) == 0
                    && !(Control.FromHandle(m.LParam) is DropDownContainer))
                {
                    _comboBox.DroppedDown = false;
                }
            }
            base.WndProc(ref m);
        }
    }
}
