namespace DrasaNix
{
    /// <summary>
	/// Point
	/// </summary>
	internal struct POINT 
	{
		public int x; 
		public int y; 
	}
}
