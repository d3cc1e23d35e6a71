namespace DrasaNix
{
    /// <summary>
    /// TypeAllowed
    /// </summary>
    public enum TypeAllowed
    {
        /// <summary>
        /// Decimal and IntegerOnly are the two numeric kinds of allowed input.
        /// </summary>
        Decimal,
        IntegerOnly,
        Alphanumeric,
        FileName
    }
}
