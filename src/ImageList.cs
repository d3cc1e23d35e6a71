/*
 * Owner-draws the rows of the combo box's drop-down list. A separator row is filled with its own
 * color and never drawn as selected; other rows get the system background and selection, then the
 * item's image and text, vertically centred. The nested editor makes the designer create
 * ImageComboItem objects when items are added.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// The owner-drawn list of the ComboBox's drop-down: each item's image, then its text.
    /// </summary>
    public class ImageList : ListBox
    {
        public ImageList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            BorderStyle = BorderStyle.None;
            // Without IntegralHeight the list can take any height, not only a whole number of
            // 18-pixel rows.
            IntegralHeight = false;
            ItemHeight = 18;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A ListBox can ask to draw index -1, for example when it has no items; such calls
            // draw nothing.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;

            ImageComboItem item = Items[e.Index] as ImageComboItem;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            if (item is SeparatorItem)
            {
                using (SolidBrush back = new SolidBrush(((SeparatorItem)item).BackColour))
                {
                    e.Graphics.FillRectangle(back, e.Bounds);
                }
                // Clearing the flag keeps the separator's text in ForeColor even when that row is
                // the selected one.
                selected = false;
            }
            else
            {
                e.DrawBackground();
            }

            int x = e.Bounds.X + 2;
            if (item != null && item.Image != null)
            {
                // With an 18-pixel row and a 16-pixel image the offset is 1; x then moves past the
                // image and a 2-pixel gap, from 2 to 20 when Bounds.X is 0.
                e.Graphics.DrawImage(item.Image, x, e.Bounds.Y + (e.Bounds.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                x += item.Image.Width + 2;
            }

            Rectangle text = new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height);
            using (SolidBrush brush = new SolidBrush(selected ? SystemColors.HighlightText : ForeColor))
            using (StringFormat format = Graphics.SetStringFormat(ContentAlignment.MiddleLeft))
            {
                e.Graphics.DrawString(Items[e.Index].ToString(), Font, brush, text, format);
            }
        }

        /// <summary>
        /// The designer's editor of ComboBox.Items: it makes ImageComboItems.
        /// </summary>
        public class ImageComboItemEditor : CollectionEditor
        {
            public ImageComboItemEditor(Type type) : base(type)
            {
            }

            protected override Type CreateCollectionItemType()
            {
                return typeof(ImageComboItem);
            }
        }
    }
}
