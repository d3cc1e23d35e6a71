/*
 * Holds one window message: handle, message id, two parameters, time and a POINT.
 */
using System;

namespace DrasaNix
{
    /// <summary>
	/// Msg
	/// </summary>
	internal struct MSG 
	{
		public IntPtr hwnd; 
		public uint message; 
		public IntPtr wParam; 
		public IntPtr lParam; 
		public uint time; 
		public POINT pt; 
	}
}
