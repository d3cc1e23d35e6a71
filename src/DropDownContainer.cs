using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// The borderless form that ComboBox places under itself to show its list.
    /// </summary>
    public class DropDownContainer : Form
    {
        private ImageList _control = new ImageList();

        public DropDownContainer()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            _control.Dock = DockStyle.Fill;
            Controls.Add(_control);
        }

        public ImageList Control
        {
            get { return _control; }
        }

        /// <summary>
        /// The list takes the style's colors and font; the form's color shows as its border.
        /// </summary>
        public void Style(StyleDropDownProperty style)
        {
            _control.BackColor = style.BackColor;
            _control.ForeColor = style.TextColor;
            _control.Font = style.Font;
            BackColor = style.BorderColor;
            Padding = new Padding(style.BorderWidth);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void ShowDropDown()
        {
            // Mono parks a form that its owner lets go under a hidden window; a new handle brings
            // it back to the screen.
            RecreateHandle();
            Show();
        }

        public void HideDropDown()
        {
            Hide();
        }
    }
}
