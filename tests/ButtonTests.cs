/*
 * Tests the library Button through its painting, text placement and clicks. Solid gives every
 * state style a flat color so that the painted state can be told from a single pixel, and each
 * test drives the button with mouse, key and focus events before checking pixels, focus, click
 * counts or the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DrasaNix.Tests
{
    public class ButtonTests
    {
        static Button Solid()
        {
            Button button = new Button();
            button.SetBounds(10, 10, 80, 30);
            // Colors pair by index with the styles: normal red, over lime, pressed blue, focused
            // yellow and disabled gray.
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Gray };
            StyleButtonProperty[] styles = { button.StyleNormal, button.StyleOver, button.StyleClick, button.StyleFocus, button.StyleDisabled };
            for (int i = 0; i < styles.Length; i++)
            {
                // GradientStyle.None blends Color1 into itself, so the whole face takes one color
                // and Color2 does not matter.
                styles[i].GradientInfo.Style = GradientStyle.None;
                styles[i].GradientInfo.Color1 = colors[i];
            }
            return button;
        }

        [Fact]
        public void PaintsTheStyleOfItsState()
        {
            Button button = Solid();
            using (Ui.Show(button))
            {
                // (40, 20) is the middle of the 80 by 30 button, away from the border and the
                // corners.
                Ui.Near(Color.Red, Ui.Snap(button).GetPixel(40, 20));
                Ui.Call(button, "OnMouseEnter", EventArgs.Empty);
                Ui.Near(Color.Lime, Ui.Snap(button).GetPixel(40, 20));
                Ui.Send(button, Ui.WM_LBUTTONDOWN, 1, 5, 5);
                Ui.Near(Color.Blue, Ui.Snap(button).GetPixel(40, 20));
                Ui.Send(button, Ui.WM_LBUTTONUP, 0, 5, 5);
                // After the mouse release the button holds focus, and the focus style wins over
                // normal; Return then shows the pressed style until its key is released.
                Assert.True(button.Focused);
                Ui.Near(Color.Yellow, Ui.Snap(button).GetPixel(40, 20));
                Ui.Send(button, Ui.WM_KEYDOWN, (int)Keys.Return);
                Ui.Near(Color.Blue, Ui.Snap(button).GetPixel(40, 20));
                Ui.Send(button, Ui.WM_KEYUP, (int)Keys.Return);
                Ui.Near(Color.Yellow, Ui.Snap(button).GetPixel(40, 20));
                button.Enabled = false;
                Ui.Near(Color.Gray, Ui.Snap(button).GetPixel(40, 20));
            }
        }

        [Fact]
        public void PaintsTextureBorderIconAndArrow()
        {
            Button button = Solid();
            button.StyleNormal.BorderColor = Color.Blue;
            button.StyleNormal.BorderWidth = 2;
            // Zero radii give square corners, so the 2-pixel border reaches (1, 20) on the left
            // edge.
            button.Corners = new Corners(0, 0, 0, 0);
            button.BackgroundTexture = Ui.Image(Color.Green);
            button.Icon = Ui.Image(Color.Red);
            button.IconLocation = new Point(4, 4);
            button.DropDownVisible = true;
            button.DropDownLocation = new Point(60, 12);
            using (Ui.Show(button))
            {
                Bitmap enabled = Ui.Snap(button);
                Ui.Near(Color.Blue, enabled.GetPixel(1, 20));
                Ui.Near(Color.Green, enabled.GetPixel(30, 20));
                Ui.Near(Color.Red, enabled.GetPixel(7, 7));
                // (64, 13) sits just inside the arrow box that starts at DropDownLocation (60,
                // 12).
                Ui.Near(Color.Blue, enabled.GetPixel(64, 13));

                button.Enabled = false;
                Color grey = Ui.Snap(button).GetPixel(7, 7);
                // A disabled icon is expected grey: equal channels and brighter than 40, so it is
                // not simply black.
                Assert.True(grey.R == grey.G && grey.G == grey.B && grey.R > 40, "a grey icon, painted " + grey);
            }
        }

        [Fact]
        public void PlacesTextByTextAlignAndTextPadding()
        {
            Button button = Solid();
            button.StyleNormal.GradientInfo.Color1 = Color.White;
            button.Text = "WW";
            button.TextAlign = ContentAlignment.MiddleLeft;
            using (Ui.Show(button))
            {
                // With MiddleLeft, the dark pixels of "WW" fall in columns 3 to 20 and none fall
                // in 60 to 76. MiddleRight swaps that, and a right padding of 30 pulls the text's
                // right edge to 80 - 30 = 50.
                Assert.True(Dark(Ui.Snap(button), 3, 20) && !Dark(Ui.Snap(button), 60, 76));
                button.TextAlign = ContentAlignment.MiddleRight;
                Assert.True(!Dark(Ui.Snap(button), 3, 20) && Dark(Ui.Snap(button), 60, 76));
                button.TextPadding = new Padding(1, 1, 30, 1);
                Assert.True(Dark(Ui.Snap(button), 30, 50) && !Dark(Ui.Snap(button), 60, 76));
            }
        }

        static bool Dark(Bitmap bitmap, int from, int to)
        {
            // Rows 3 to Height - 3 leave out the bands nearest the top and bottom edges.
            return Ui.Dark(bitmap, new Rectangle(from, 3, to - from, bitmap.Height - 6));
        }

        [Fact]
        public void ClicksOnceByMouseReturnAndAcceptButton()
        {
            Button button = new Button();
            int clicks = 0;
            button.Click += delegate { clicks++; };
            using (Form form = Ui.Show(button))
            {
                Ui.Click(button, 5, 5);
                Assert.Equal(1, clicks);

                Ui.Send(button, Ui.WM_KEYDOWN, (int)Keys.Return);
                // Return clicks on key up, not on key down; the second key up has no matching key
                // down and adds no click.
                Assert.Equal(1, clicks);
                Ui.Send(button, Ui.WM_KEYUP, (int)Keys.Return);
                Ui.Send(button, Ui.WM_KEYUP, (int)Keys.Return);
                Assert.Equal(2, clicks);

                form.AcceptButton = button;
                button.DialogResult = DialogResult.OK;
                // Enter through the form's dialog-key handling clicks the accept button once more
                // and passes its DialogResult to the form.
                Ui.Call(form, "ProcessDialogKey", Keys.Enter);
                Assert.Equal(3, clicks);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void EscapeClosesItsForm()
        {
            Button button = new Button();
            // The form is not in a using block because Escape is expected to close it; it is
            // disposed at the end.
            Form form = Ui.Show(button);
            bool closed = false;
            form.FormClosed += delegate { closed = true; };
            Ui.Send(button, Ui.WM_KEYDOWN, (int)Keys.Escape);
            Assert.True(closed);
            form.Dispose();
        }
    }
}
