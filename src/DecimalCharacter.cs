/*
 * Names the decimal separator; each member's value is that character's code.
 */
namespace DrasaNix
{
    public enum DecimalCharacter
    {
        Comma = ',',
        Dot = '.',
    }
}
