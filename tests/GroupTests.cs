/*
 * Tests Group painting on a group whose normal and disabled styles are flat colours: a red header,
 * a blue body, a gray disabled body and a black border. The tests move the header to each side and
 * add an icon, text and a separator, then disable the group. Each step is checked by single
 * pixels. Two more tests check that each Group owns its Corners and that FocusedElement finds
 * focus inside a nested group.
 */
using System.Drawing;
using System.Windows.Forms;
using DrasaNix.Enums;
using Xunit;

namespace DrasaNix.Tests
{
    public class GroupTests
    {
        /// <summary>
        /// GradientStyle.None is set on every area so the pixel checks can expect one plain colour
        /// per area. The group sits at (10, 40) and measures 100 by 80.
        /// </summary>
        static Group Solid()
        {
            Group group = new Group();
            group.SetBounds(10, 40, 100, 80);
            foreach (StyleGroupProperty style in new[] { group.StyleNormal, group.StyleDisabled })
            {
                style.Header.Style = GradientStyle.None;
                style.Body.Style = GradientStyle.None;
                style.BorderColor = Color.Black;
            }
            group.StyleNormal.Header.Color1 = Color.Red;
            group.StyleNormal.Body.Color1 = Color.Blue;
            group.StyleDisabled.Body.Color1 = Color.Gray;
            return group;
        }

        [Fact]
        public void PaintsItsHeaderOnTheChosenSide()
        {
            Group group = Solid();
            using (Ui.Show(group))
            {
                // These points lie just inside the top, bottom, left and right edges, in the same
                // order as sides. So point i must be red when side i holds the header, and every
                // other point must be blue body.
                Point[] header = { new Point(50, 8), new Point(50, 71), new Point(8, 40), new Point(91, 40) };
                HeaderPosition[] sides = { HeaderPosition.Top, HeaderPosition.Bottom, HeaderPosition.Left, HeaderPosition.Right };
                for (int i = 0; i < sides.Length; i++)
                {
                    group.HeaderPosition = sides[i];
                    Bitmap bitmap = Ui.Snap(group);
                    for (int j = 0; j < header.Length; j++)
                        Ui.Near(i == j ? Color.Red : Color.Blue, bitmap.GetPixel(header[j].X, header[j].Y));
                }

                // Without a header, the top strip at y = 8 belongs to the body.
                group.HeaderPosition = HeaderPosition.None;
                Ui.Near(Color.Blue, Ui.Snap(group).GetPixel(50, 8));
            }
        }

        [Fact]
        public void SideHeadersLeaveAllOfTheBodyInItsColour()
        {
            Group group = Solid();
            // The group is widened to 200 by 120 so the scans cover most of the body. With the
            // header on the left at x = 8, every pixel from x = 20 to 195 on row 60 must be blue.
            // With the header on the right, x = 4 to 179 must be blue.
            group.Size = new Size(200, 120);
            using (Ui.Show(group))
            {
                group.HeaderPosition = HeaderPosition.Left;
                Bitmap left = Ui.Snap(group);
                Ui.Near(Color.Red, left.GetPixel(8, 60));
                for (int x = 20; x < 196; x++)
                    Ui.Near(Color.Blue, left.GetPixel(x, 60));

                group.HeaderPosition = HeaderPosition.Right;
                Bitmap right = Ui.Snap(group);
                Ui.Near(Color.Red, right.GetPixel(191, 60));
                for (int x = 4; x < 180; x++)
                    Ui.Near(Color.Blue, right.GetPixel(x, 60));
            }
        }

        [Fact]
        public void PaintsIconSeparatorBorderAndDisabledStyle()
        {
            Group group = Solid();
            group.Icon = Ui.Image(Color.Lime);
            group.Text = "Header";
            using (Ui.Show(group))
            {
                Bitmap plain = Ui.Snap(group);
                Ui.Near(Color.Lime, plain.GetPixel(10, 8));
                Ui.Near(Color.Black, plain.GetPixel(0, 40));
                Assert.True(Ui.Dark(plain, new Rectangle(20, 2, 70, 14)), "the header text is drawn");

                group.StyleNormal.ShowSeparator = true;
                group.Invalidate();
                // Row 17, just under the header, is where the separator line is expected.
                Ui.Near(Color.Black, Ui.Snap(group).GetPixel(50, 17));

                group.Enabled = false;
                Ui.Near(Color.Gray, Ui.Snap(group).GetPixel(50, 50));
            }
        }

        [Fact]
        public void EachGroupHasCornersOfItsOwn()
        {
            // Changing one new group's corners must leave a fresh Group and a fresh Button at
            // their value of 3. So Corners cannot be one shared instance.
            new Group().Corners.TopLeft = 0;
            Assert.Equal(3, new Group().Corners.TopLeft);
            Assert.Equal(3, new Button().Corners.TopLeft);
        }

        [Fact]
        public void FocusedElementLooksIntoANestedGroup()
        {
            Group outer = Solid();
            Group inner = new Group();
            TextBox text = new TextBox();
            Button button = new Button();
            inner.Controls.Add(text);
            outer.Controls.Add(inner);
            outer.Controls.Add(button);
            using (Ui.Show(outer))
            {
                text.Focus();
                Assert.Same(text, outer.FocusedElement);
                button.Focus();
                Assert.Same(button, outer.FocusedElement);
            }
        }
    }
}
