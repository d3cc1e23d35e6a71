namespace DrasaNix
{
    /// <summary>
    /// MouseState
    /// </summary>
    internal enum MouseState
    {
        Normal,
        Over,
        Click,
    }
}
