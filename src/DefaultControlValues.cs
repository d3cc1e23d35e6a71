using System.Drawing;
using DrasaNix;

namespace DrasaNix
{
	internal static class DefaultControlValues
	{
		#region Public Values
		
		// Constants; each control gets Corners of its own, since a Corners changes in place
		public static Corners Corners { get { return new Corners(3,3,3,3); } }

		// Fields
		public static readonly Color BorderColor = Color.Black;
		public static readonly GradientStyle Gradient = GradientStyle.Normal;

		public static readonly int BorderWidth = 1;
		public static readonly bool DrawInnerButton = Gradient != GradientStyle.Flat;

		public static readonly Font Font = new Font("Microsoft Sans Serif", 8.25f);
		public static readonly Color TextColor = Color.Black;

		public static readonly Color DropDownColor = Color.Black;
		public static readonly int TextPadding = 6;

		#endregion
	}
}
