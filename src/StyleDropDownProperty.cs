using System;

namespace DrasaNix
{
    /// <summary>
    /// The style of a ComboBox and of its drop-down list: the members of StyleTextBoxProperty.
    /// </summary>
    [Serializable]
    [System.ComponentModel.TypeConverter(typeof(StyleConverter))]
    public class StyleDropDownProperty : StyleTextBoxProperty
    {
    }
}
