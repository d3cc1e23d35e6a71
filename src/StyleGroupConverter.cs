/*
 * Lets a style object expand into its sub-properties in a property grid while its collapsed row
 * shows an empty string instead of text.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Globalization;

#endregion Using Directives

namespace DrasaNix
{
    internal class StyleGroupConverter : ExpandableObjectConverter
    {
        #region Constructors

        public StyleGroupConverter()
        {
        }

        #endregion Contructors

        #region TypeConverter Overrides

        public override object ConvertTo(ITypeDescriptorContext context
					, CultureInfo culture
					, object value
					, Type destinationType)
        {
            // Only conversion to string is replaced, giving a blank summary; every other target
            // type goes to the base converter.
            if (destinationType == typeof(string))
            {
                return string.Empty;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion TypeConverter Overrides
    }
}
