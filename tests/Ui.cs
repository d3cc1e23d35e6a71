/*
 * Helpers shared by all the test classes. They show controls on a fixed 300 by 200 form, reach
 * private members and WndProc through reflection, simulate clicks, keys and waiting, and read or
 * create pixels. The assembly attribute turns off parallel test runs, so tests and their forms run
 * one after another.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrasaNix.Tests
{
    /// <summary>
    /// Puts controls on a shown form and drives them as the window system does: through
    /// messages to their WndProc, and reads what they paint through DrawToBitmap.
    /// </summary>
    internal static class Ui
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;

        public static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(10, 10);
            form.ClientSize = new Size(300, 200);
            // The text box takes the focus, so that the controls show their unfocused styles.
            form.Controls.Add(new TextBox());
            form.Controls.AddRange(controls);
            form.Show();
            // DoEvents lets the form handle its show and first paint messages before the test
            // reads from it.
            Application.DoEvents();
            return form;
        }

        public static object Call(object target, string method, params object[] args)
        {
            // The overload is matched by the runtime types of the arguments, so a null argument
            // throws. A private method declared only on a base class is not found with these
            // flags.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance,
                null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
        }

        public static void Send(Control control, int msg, int wParam, int x = 0, int y = 0)
        {
            // lParam puts y in the high 16 bits and x in the low 16 bits, so x = 50, y = 10 gives
            // 10 × 65536 + 50 = 655410. The control's own WndProc override still runs through
            // virtual dispatch.
            object[] args = { Message.Create(control.Handle, msg, new IntPtr(wParam), new IntPtr((y << 16) | x)) };
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        }

        public static void Click(Control control, int x, int y)
        {
            // A wParam of 1 marks the left button held on the down message, and 0 releases it on
            // the up message.
            Send(control, WM_LBUTTONDOWN, 1, x, y);
            Send(control, WM_LBUTTONUP, 0, x, y);
        }

        public static void Key(Control control, Keys key)
        {
            Send(control, WM_KEYDOWN, (int)key);
            Send(control, WM_KEYUP, (int)key);
        }

        public static void Wait(int milliseconds)
        {
            // Pumps messages in 10 ms steps so timers can fire during the wait. The time is
            // rounded down to a multiple of 10, so under 10 ms there is no wait at all.
            for (int i = 0; i < milliseconds / 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static Bitmap Snap(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        public static bool Same(Bitmap a, Bitmap b)
        {
            // Compares each pixel of a with the same position in b, so b must be at least as large
            // as a.
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        public static bool Dark(Bitmap bitmap, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.3f)
                        return true;
            return false;
        }

        public static void Near(Color expected, Color actual, int tolerance = 12)
        {
            // Alpha is ignored, and each colour channel may differ by up to 12 to allow for
            // smoothed edges.
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + ", painted " + actual);
        }

        public static Bitmap Image(Color color)
        {
            Bitmap image = new Bitmap(8, 8);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }
    }
}
