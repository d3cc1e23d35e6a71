/*
 * Lists where a header may sit: nowhere, or one of four sides.
 */
namespace DrasaNix.Enums
{
    public enum HeaderPosition
    {
        None,        
        Top,
        Bottom,
        Left,
        Right,
    }
}
