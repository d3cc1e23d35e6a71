/*
 * Lets the property grid edit a Corners as text. A string is split at commas, and its first four
 * parts are parsed as integers and passed in that order to the Corners constructor; any other
 * source goes to the expandable base converter.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Globalization;

#endregion Using Directives

namespace DrasaNix
{
    /// <summary>
    /// Shows a Corners as the text Corners.ToString() writes, "TL,TR,BL,BR", and reads it back.
    /// </summary>
    internal class CornersConverter : ExpandableObjectConverter
    {
        #region TypeConverter Overrides

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context
					, CultureInfo culture
					, object value)
        {
            if (value is string)
            {
                // Fewer than four parts throw IndexOutOfRangeException, a non-integer part throws
                // FormatException, and parts past the fourth are ignored.
                string[] radii = ((string)value).Split(',');
                return new Corners(int.Parse(radii[0]), int.Parse(radii[1]),
                    int.Parse(radii[2]), int.Parse(radii[3]));
            }
            return base.ConvertFrom(context, culture, value);
        }

        #endregion TypeConverter Overrides
    }
}
