/*
 * Shows a Toolbar on a form and checks that it docks across the top at its set height. It must
 * paint its fill, its border and a background texture. It must also hand its button styles to a
 * child Button, which then cannot be selected.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DrasaNix.Tests
{
    public class ToolbarTests
    {
        [Fact]
        public void DocksOnTopAndPaintsItsStyle()
        {
            Toolbar toolbar = new Toolbar();
            toolbar.Height = 30;
            toolbar.StyleToolBar.GradientInfo.Style = GradientStyle.None;
            toolbar.StyleToolBar.GradientInfo.Color1 = Color.Red;
            toolbar.StyleToolBar.BorderColor = Color.Blue;
            toolbar.StyleToolBar.BorderWidth = 2;
            using (Form form = Ui.Show(toolbar))
            {
                Assert.Equal(new Rectangle(0, 0, form.ClientSize.Width, 30), toolbar.Bounds);
                Bitmap bitmap = Ui.Snap(toolbar);
                // Row 15 is in the middle of the fill, and row 1 lies inside the 2-pixel blue
                // border.
                Ui.Near(Color.Red, bitmap.GetPixel(150, 15));
                Ui.Near(Color.Blue, bitmap.GetPixel(150, 1));

                toolbar.BackgroundTexture = Ui.Image(Color.Lime);
                Ui.Near(Color.Lime, Ui.Snap(toolbar).GetPixel(150, 15));
            }
        }

        [Fact]
        public void GivesItsButtonsItsStylesAndMakesThemNotSelectable()
        {
            Toolbar toolbar = new Toolbar();
            Button button = new Button();
            toolbar.Controls.Add(button);
            using (Ui.Show(toolbar))
            {
                Assert.Same(toolbar.StyleButtonNormal, button.StyleNormal);
                Assert.Same(toolbar.StyleButtonClick, button.StyleClick);
                Assert.Same(toolbar.StyleButtonDisabled, button.StyleDisabled);
                Assert.Same(toolbar.StyleButtonFocused, button.StyleFocus);
                Assert.False(button.CanSelect);

                // The over style is replaced after the button was added and must still reach the
                // button. So later style assignments are passed on to existing buttons.
                StyleButtonProperty over = new StyleButtonProperty();
                toolbar.StyleButtonOver = over;
                Assert.Same(over, button.StyleOver);
            }
        }
    }
}
