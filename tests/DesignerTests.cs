/*
 * Checks, through TypeDescriptor, the converters a property grid would use. Corners must
 * round-trip through comma-separated text, and each style class must show empty text while
 * offering sub-properties to expand.
 */
using System.ComponentModel;
using Xunit;

namespace DrasaNix.Tests
{
    public class DesignerTests
    {
        [Fact]
        public void CornersTurnIntoTextAndBack()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Corners));
            Assert.Equal("1,2,3,4", converter.ConvertToString(new Corners(1, 2, 3, 4)));
            // The input has uneven spacing, so parsing must accept spaces after commas. The four
            // numbers map in order to TopLeft, TopRight, BottomLeft and BottomRight.
            Corners corners = (Corners)converter.ConvertFromString("4, 3,2,1");
            Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { corners.TopLeft, corners.TopRight, corners.BottomLeft, corners.BottomRight });
            Assert.True(converter.GetPropertiesSupported());
        }

        [Fact]
        public void StylesShowAsExpandableObjectsWithEmptyText()
        {
            object[] styles = { new StyleButtonProperty(), new StyleDropDownProperty(), new StyleProgressProperty(),
                new StyleToolBarProperty(), new GradientInfo(), new StyleGroupProperty() };
            foreach (object style in styles)
            {
                TypeConverter converter = TypeDescriptor.GetConverter(style);
                Assert.Equal("", converter.ConvertToString(style));
                Assert.True(converter.GetPropertiesSupported());
            }
        }
    }
}
