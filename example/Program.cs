/*
 * Builds and runs a demo window with one of each library control: a glass toolbar with two docked
 * buttons, a button with an icon and drop-down arrow, a combo box with icons and a separator, a
 * group holding a button, and a progress bar. CreateIcon makes the small round images, and
 * CreateForm sets each control's bounds and style before adding it to the form that Main runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrasaNix.Example
{
    /// <summary>
    /// One form with each of the library's controls.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread for features such as
        /// the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(CreateForm());
        }

        static Image CreateIcon(Color color)
        {
            // The 14-pixel circle drawn at (1, 1) leaves a one-pixel margin inside the 16 by 16
            // bitmap.
            Bitmap icon = new Bitmap(16, 16);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(icon))
            {
                g.FillEllipse(new SolidBrush(color), 1, 1, 14, 14);
            }
            return icon;
        }

        static Form CreateForm()
        {
            Form form = new Form();
            form.Text = "DrasaNix";
            form.ClientSize = new Size(420, 330);
            form.BackColor = Color.White;

            Toolbar toolbar = new Toolbar();
            toolbar.Height = 30;
            toolbar.StyleToolBar.GradientInfo.Style = GradientStyle.Glass;
            Button save = new Button();
            save.Text = "Save";
            save.Width = 64;
            // With Dock Left, docking takes children from the back of the z-order first, so open,
            // added after save, ends up leftmost and save sits to its right.
            save.Dock = DockStyle.Left;
            Button open = new Button();
            open.Text = "Open";
            open.Width = 64;
            open.Dock = DockStyle.Left;
            toolbar.Controls.Add(save);
            toolbar.Controls.Add(open);

            Button menu = new Button();
            menu.Text = "Menu";
            menu.Icon = CreateIcon(Color.SeaGreen);
            // The offset 8 centres the 16-pixel icon in the 32-pixel height set below: 8 + 16 + 8
            // = 32.
            menu.IconLocation = new Point(6, 8);
            menu.DropDownVisible = true;
            menu.DropDownLocation = new Point(100, 13);
            menu.SetBounds(12, 44, 116, 32);
            menu.Click += delegate { form.Text = "Menu clicked"; };

            ComboBox combo = new ComboBox();
            combo.SetBounds(150, 48, 180, 24);
            form.Controls.Add(combo);
            combo.AddItem("Red", "red", CreateIcon(Color.Red));
            combo.AddItem("Green", "green");
            combo.AddSeparator(Color.LightSteelBlue);
            combo.AddItem("Blue", "blue", CreateIcon(Color.Blue));
            combo.SelectItem("red");

            Group group = new Group();
            group.Text = "Group";
            group.Icon = CreateIcon(Color.Orange);
            group.StyleNormal.ShowSeparator = true;
            // This leaves a 12-pixel margin on each side, since 12 + 396 = 408 of the 420-pixel
            // client width.
            group.SetBounds(12, 90, 396, 150);
            Button inside = new Button();
            inside.Text = "Inside";
            inside.SetBounds(16, 40, 100, 28);
            group.Controls.Add(inside);

            ProgressBar progress = new ProgressBar();
            progress.SetBounds(12, 260, 396, 30);
            progress.Percentage = 60;
            progress.Text = "60 %";
            progress.TextAlign = ContentAlignment.MiddleCenter;
            progress.Interval = 50;
            progress.StyleNormal.Bar.Color1 = Color.SteelBlue;
            progress.StyleNormal.Bar.Color2 = Color.LightSkyBlue;

            form.Controls.Add(menu);
            form.Controls.Add(group);
            form.Controls.Add(progress);
            form.Controls.Add(toolbar);
            return form;
        }
    }
}
