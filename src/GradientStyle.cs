/*
 * Names gradient fill styles; None is zero and the rest count upward from one.
 */
namespace DrasaNix
{
    /// <summary>
    /// Gradient styles
    /// </summary>
    public enum GradientStyle
    {
        None = 0,
        Normal,
        Bottom,
        Middle,
        Glass,
        GlassVariant,
        Flat,
    }
}
