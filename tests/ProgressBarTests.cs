/*
 * Tests ProgressBar painting on a 200 by 20 bar with a flat white background. The filled width
 * must follow Percentage and the text must follow TextAlign. A timer-driven highlight must move
 * only while enabled and stay inside the border, and painting must not fail at zero width. The
 * private timer_Tick and OnPaint are called through reflection to drive the control directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DrasaNix.Tests
{
    public class ProgressBarTests
    {
        static ProgressBar Bar()
        {
            ProgressBar bar = new ProgressBar();
            bar.SetBounds(10, 40, 200, 20);
            bar.StyleNormal.Background.Style = GradientStyle.None;
            bar.StyleNormal.Background.Color1 = Color.White;
            bar.StyleNormal.Bar.Color1 = Color.Blue;
            bar.StyleNormal.Bar.Color2 = Color.Lime;
            return bar;
        }

        [Fact]
        public void PaintsPercentageAsThatShareOfItsWidth()
        {
            ProgressBar bar = Bar();
            using (Ui.Show(bar))
            {
                Ui.Near(Color.White, Ui.Snap(bar).GetPixel(50, 10));
                // At 50 percent, x = 60 must show the bar's blue and x = 140 the white background.
                bar.Percentage = 50;
                Bitmap half = Ui.Snap(bar);
                Ui.Near(Color.Blue, half.GetPixel(60, 10));
                Ui.Near(Color.White, half.GetPixel(140, 10));
                bar.Percentage = 100;
                Ui.Near(Color.Blue, Ui.Snap(bar).GetPixel(190, 10));
            }
        }

        [Fact]
        public void PlacesItsTextByTextAlign()
        {
            ProgressBar bar = Bar();
            bar.Text = "MM";
            using (Ui.Show(bar))
            {
                bar.TextAlign = ContentAlignment.MiddleLeft;
                // "MM" is looked for in two strips of the band from y 5 to 15: x 3 to 40 and x 160
                // to 196. Left alignment may darken only the first strip, right alignment only the
                // second.
                Assert.True(Dark(Ui.Snap(bar), 3, 40) && !Dark(Ui.Snap(bar), 160, 196));
                bar.TextAlign = ContentAlignment.MiddleRight;
                Assert.True(!Dark(Ui.Snap(bar), 3, 40) && Dark(Ui.Snap(bar), 160, 196));
            }
        }

        static bool Dark(Bitmap bitmap, int from, int to)
        {
            return Ui.Dark(bitmap, new Rectangle(from, 5, to - from, 10));
        }

        [Fact]
        public void MovesAHighlightWhileEnabledAndStopsWhenDisabled()
        {
            ProgressBar bar = Bar();
            bar.Percentage = 100;
            bar.Interval = 10;
            using (Ui.Show(bar))
            {
                // With Interval at 10, two snapshots taken 200 ms apart while enabled must differ.
                Ui.Wait(100);
                Bitmap before = Ui.Snap(bar);
                Ui.Wait(200);
                Assert.False(Ui.Same(before, Ui.Snap(bar)));

                // Once disabled, x = 100 shows white where the full bar was. Two snapshots 200 ms
                // apart must then match, because the highlight has stopped.
                bar.Enabled = false;
                Ui.Wait(50);
                before = Ui.Snap(bar);
                Ui.Near(Color.White, before.GetPixel(100, 10));
                Ui.Wait(200);
                Assert.True(Ui.Same(before, Ui.Snap(bar)));
            }
        }

        [Fact]
        public void ClipsTheHighlightToTheBarsShape()
        {
            ProgressBar bar = Bar();
            bar.StyleNormal.BorderColor = Color.Red;
            bar.Percentage = 100;
            using (Form form = Ui.Show(bar))
            {
                // A hundred direct ticks move the highlight across the bar. Row 17 lies outside
                // the red border on row 16, so it must still show only the form's back colour.
                for (int i = 0; i < 100; i++)
                    Ui.Call(bar, "timer_Tick", bar, EventArgs.Empty);
                Bitmap bitmap = Ui.Snap(bar);
                for (int x = 5; x < 195; x++)
                    Ui.Near(form.BackColor, bitmap.GetPixel(x, 17));
                Ui.Near(Color.Red, bitmap.GetPixel(90, 16));
            }
        }

        [Fact]
        public void PaintsWithNoWidth()
        {
            ProgressBar bar = Bar();
            bar.Width = 0;
            using (Ui.Show(bar))
            using (Bitmap bitmap = new Bitmap(1, 20))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
            {
                // Painting into a one-pixel bitmap only checks that OnPaint throws nothing on a
                // zero-width bar.
                Ui.Call(bar, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 1, 20)));
            }
        }
    }
}
