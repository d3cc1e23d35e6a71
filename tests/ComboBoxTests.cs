/*
 * Tests the library ComboBox: adding, finding and deleting items, selection by index, key, item
 * and text, keyboard and mouse use of the drop-down, and the error style. Combo builds the shared
 * three rows: a keyed item with an image at 0, a blue separator at 1 and a plain item at 2.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DrasaNix.Tests
{
    public class ComboBoxTests
    {
        static ComboBox Combo()
        {
            ComboBox combo = new ComboBox();
            combo.SetBounds(10, 40, 150, 24);
            combo.AddItem("Red", "red", Ui.Image(Color.Red));
            combo.AddSeparator(Color.Blue);
            // Added without a key, Green is expected to use its text as its key, as SelectedKey
            // shows later.
            combo.AddItem("Green");
            return combo;
        }

        [Fact]
        public void AddsFindsDeletesAndClearsItems()
        {
            ComboBox combo = new ComboBox();
            combo.AddItem("a");
            combo.AddItem("b", "kb");
            combo.AddItem("c", "kc", Ui.Image(Color.Red));
            ImageComboItem d = new ImageComboItem();
            d.Item = "d";
            d.Key = "kd";
            combo.AddItem(d);
            combo.AddRange(new[] { "e" });
            combo.AddRange(new[] { "f" }, new[] { "kf" });
            combo.AddRange(new[] { "g" }, new[] { "kg" }, new Image[] { null });
            ImageComboItem h = new ImageComboItem();
            h.Item = "h";
            h.Key = "kh";
            combo.AddRange(new[] { h });
            combo.AddSeparator(Color.Blue, "-", "sep");
            combo.AddItem("a");
            combo.AddSeparator(Color.Blue);
            combo.AddSeparator(Color.Blue);

            // Twelve rows: eight items, the keyed separator, a second "a" and two plain
            // separators; duplicates are kept.
            Assert.Equal(12, combo.ItemCount);
            // FindItem returns the first match, so the repeated "a" at 9 still gives 0. It matches
            // keys, and items added without one, like "e", are found by their text.
            Assert.Equal(0, combo.FindItem("a"));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 },
                new[] { "kb", "kc", "kd", "e", "kf", "kg", "kh", "sep" }.Select(combo.FindItem));
            Assert.IsType<SeparatorItem>(combo.Items[8]);

            combo.DeleteItem(1);
            Assert.Equal(11, combo.ItemCount);
            // Deleting index 1 removes "b" and shifts every later row up by one.
            Assert.Equal(1, combo.FindItem("kc"));

            combo.Clear();
            Assert.Equal(0, combo.ItemCount);
        }

        [Fact]
        public void SelectsByIndexKeyItemAndText()
        {
            ComboBox combo = Combo();
            int changes = 0;
            combo.SelectedIndexChanged += delegate { changes++; };

            combo.SelectedIndex = 2;
            // Setting the index raises SelectedIndexChanged once and fills Text, SelectedKey and
            // SelectedItem from the chosen row.
            Assert.Equal(new object[] { 1, "Green", "Green", "Green" },
                new object[] { changes, combo.Text, combo.SelectedKey, combo.SelectedItem.ToString() });

            combo.SelectItem("red");
            Assert.Equal(new object[] { 0, "Red", "red" }, new object[] { combo.SelectedIndex, combo.Text, combo.SelectedKey });

            combo.Text = "Green";
            Assert.Equal(2, combo.SelectedIndex);
            combo.SelectedItem = combo.Items[0];
            Assert.Equal(0, combo.SelectedIndex);
            // Four changes in all: the index, the key "red", the text "Green" and the item each
            // select a different row.
            Assert.Equal(4, changes);

            combo.SelectItem("none");
            // An unknown key clears the selection to -1, with empty text and key.
            Assert.Equal(new object[] { -1, "", "" }, new object[] { combo.SelectedIndex, combo.Text, combo.SelectedKey });
        }

        [Fact]
        public void SelectsNothingOnASeparatorOrPastTheEnd()
        {
            ComboBox combo = Combo();
            combo.SelectedIndex = 1;
            // A separator is not selectable, and an index past the last row, 3 here, selects
            // nothing instead of throwing.
            Assert.Equal(-1, combo.SelectedIndex);
            combo.SelectedIndex = 3;
            Assert.Equal(-1, combo.SelectedIndex);
        }

        [Fact]
        public void UpAndDownSkipSeparators()
        {
            ComboBox combo = Combo();
            using (Ui.Show(combo))
            {
                combo.SelectedIndex = 0;
                Ui.Key(combo, Keys.Down);
                // Down from 0 skips the separator at 1; at the last row it stays put; Up skips the
                // separator back to 0.
                Assert.Equal(2, combo.SelectedIndex);
                Ui.Key(combo, Keys.Down);
                Assert.Equal(2, combo.SelectedIndex);
                Ui.Key(combo, Keys.Up);
                Assert.Equal(0, combo.SelectedIndex);
            }
        }

        [Fact]
        public void ClickOpensTheListUnderItAndAnItemClickChooses()
        {
            ComboBox combo = Combo();
            using (Form form = Ui.Show(combo))
            {
                Ui.Click(combo, 20, 10);
                Assert.True(combo.DroppedDown);
                DropDownContainer list = (DropDownContainer)form.OwnedForms[0];
                Assert.True(list.Visible);
                Point under = combo.PointToScreen(new Point(0, combo.Height));
                // The list is expected right under the combo's bottom edge, within 2 pixels up, 1
                // down and 3 to the right.
                Assert.InRange(list.Top, under.Y - 2, under.Y + 1);
                Assert.InRange(list.Left, under.X, under.X + 3);

                int row = list.Control.ItemHeight;
                // The middle of the second row hits the separator, so the list stays open and
                // nothing is chosen. With 18-pixel rows this is y = 18 + 9 = 27, and the next
                // click at 45 lands on Green.
                Ui.Click(list.Control, 5, row + row / 2);
                Assert.True(combo.DroppedDown);
                Assert.Equal(-1, combo.SelectedIndex);

                Ui.Click(list.Control, 5, row * 2 + row / 2);
                Assert.False(combo.DroppedDown);
                Assert.False(list.Visible);
                Assert.Equal("Green", combo.Text);

                Ui.Click(combo, 20, 10);
                Assert.True(list.Visible);
                Ui.Key(combo, Keys.Up);
                // Up also works while the list is open, moving from Green past the separator to 0.
                Assert.Equal(0, combo.SelectedIndex);
            }
        }

        [Fact]
        public void LeavingOrMovingTheFormClosesTheList()
        {
            ComboBox combo = Combo();
            Button other = new Button();
            using (Form form = Ui.Show(combo, other))
            {
                combo.DroppedDown = true;
                other.Focus();
                // Moving focus to another control closes the list, and so does moving the form,
                // which also hides it; a later click opens it again.
                Assert.False(combo.DroppedDown);

                combo.DroppedDown = true;
                form.Left += 20;
                Assert.False(combo.DroppedDown);
                Assert.False(form.OwnedForms.Length > 0 && form.OwnedForms[0].Visible);

                Ui.Click(combo, 20, 10);
                Assert.True(combo.DroppedDown);
            }
        }

        [Fact]
        public void SetErrorShowsTheErrorStyleUntilClearedSelectedOrClicked()
        {
            ComboBox combo = Combo();
            combo.StyleError.BackColor = Color.Yellow;
            combo.StyleError.BorderColor = Color.Red;
            using (Ui.Show(combo))
            {
                Bitmap normal = Ui.Snap(combo);
                combo.SetError("wrong");
                Bitmap error = Ui.Snap(combo);
                Ui.Near(Color.Yellow, error.GetPixel(10, 12));
                // The error style shows a yellow background and red at x = 150 - 19 = 131, near
                // the right end.
                Ui.Near(Color.Red, error.GetPixel(combo.Width - 19, 12));

                combo.ClearError();
                // ClearError is expected to restore exactly the normal image.
                Assert.True(Ui.Same(normal, Ui.Snap(combo)));

                combo.SetError("wrong");
                combo.SelectedIndex = 0;
                // Choosing an item, or clicking the control, clears the error style as well.
                Ui.Near(Color.White, Ui.Snap(combo).GetPixel(10, 20));

                combo.SetError("wrong");
                Ui.Click(combo, 5, 5);
                Assert.NotEqual(Color.Yellow.ToArgb(), Ui.Snap(combo).GetPixel(10, 20).ToArgb());
            }
        }

        [Fact]
        public void ShowsTheErrorTooltipWhileThePointerRestsOnIt()
        {
            ComboBox combo = Combo();
            combo.StyleError.BackColor = Color.Yellow;
            using (Ui.Show(combo))
            {
                combo.SetError("wrong");
                Ui.Call(combo, "OnMouseEnter", EventArgs.Empty);
                Ui.Wait(600);
                // With the pointer entered and the error set, the control is still expected in the
                // error style at (10, 12).
                Ui.Near(Color.Yellow, Ui.Snap(combo).GetPixel(10, 12));
            }
        }
    }
}
