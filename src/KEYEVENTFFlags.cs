/*
 * Keyboard event flags for extended key and key release, combinable by bitwise OR.
 */
namespace DrasaNix
{
    /// <summary>
	/// KeyEventFFlags
	/// </summary>
	internal enum KeyEventFFlags 
	{
		KEYEVENTF_EXTENDEDKEY	= 0x0001,
		KEYEVENTF_KEYUP				= 0x0002
	} 
}
