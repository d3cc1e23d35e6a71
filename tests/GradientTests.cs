/*
 * Paints one shown Toolbar with each GradientStyle and reads a column of its pixels. Every style
 * must give a distinct column, and swapping GlassVariant's two colours must turn its top-to-bottom
 * brightness around. Column changes the shared toolbar's gradient before each snapshot, so its
 * calls must run one after another on the same toolbar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace DrasaNix.Tests
{
    public class GradientTests
    {
        static string Column(Toolbar toolbar, GradientStyle style, Color color1, Color color2)
        {
            toolbar.StyleToolBar.GradientInfo.Style = style;
            toolbar.StyleToolBar.GradientInfo.Color1 = color1;
            toolbar.StyleToolBar.GradientInfo.Color2 = color2;
            Bitmap bitmap = Ui.Snap(toolbar);
            string column = "";
            // Samples every second row at x = 50 and skips two pixels at each edge, so a 40-pixel
            // toolbar gives rows 2 to 36. Red divided by 8 leaves 32 levels, so small shading
            // differences do not make a new fill.
            for (int y = 2; y < bitmap.Height - 2; y += 2)
                column += bitmap.GetPixel(50, y).R / 8 + " ";
            return column;
        }

        [Fact]
        public void EachStyleGivesItsOwnFill()
        {
            Toolbar toolbar = new Toolbar();
            toolbar.Height = 40;
            using (Ui.Show(toolbar))
            {
                HashSet<string> fills = new HashSet<string>();
                foreach (GradientStyle style in Enum.GetValues(typeof(GradientStyle)))
                    Assert.True(fills.Add(Column(toolbar, style, Color.Black, Color.White)), style + " repeats another fill");
            }
        }

        [Fact]
        public void SwappedColorsLookPressed()
        {
            Toolbar toolbar = new Toolbar();
            toolbar.Height = 40;
            using (Ui.Show(toolbar))
            {
                string[] normal = Column(toolbar, GradientStyle.GlassVariant, Color.White, Color.Gray).Trim().Split(' ');
                string[] pressed = Column(toolbar, GradientStyle.GlassVariant, Color.Gray, Color.White).Trim().Split(' ');
                Assert.True(int.Parse(normal[0]) > int.Parse(normal[normal.Length - 1]));
                Assert.True(int.Parse(pressed[0]) < int.Parse(pressed[pressed.Length - 1]));
            }
        }
    }
}
