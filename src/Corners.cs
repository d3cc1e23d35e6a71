/*
 * Holds four integer corner values (top-left, top-right, bottom-left, bottom-right) for a
 * control's rounded outline. The designer attributes let a property grid edit each corner as a
 * sub-property. Group passes an instance to its path and border drawing helpers.
 */
#region Using Directives

using System;
using System.Drawing.Design;
using System.ComponentModel;

#endregion Using Directives

namespace DrasaNix
{
    [Serializable]
    [TypeConverter(typeof(CornersConverter))]
    public class Corners
    {
        public Corners()
        {

		}
		public Corners( int topleft, int topright, int bottomleft, int bottomright )
		{
			p_TopLeft=topleft;
			p_TopRight=topright;
			p_BottomLeft=bottomleft;
			p_BottomRight=bottomright;
		}

        /// <summary>
        /// All corners default to 0. The setters below store any int, negatives included, without
        /// validation and without raising any change notification, so an owning control must
        /// repaint itself.
        /// </summary>
        private int p_TopLeft=0;
        private int p_TopRight=0;
        private int p_BottomLeft=0;
        private int p_BottomRight=0;

        /// <summary>
        /// In a property grid, changing one corner refreshes every property shown and marks the
        /// parent property as changed too.
        /// </summary>
        [RefreshProperties (RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int TopLeft
        {
            get { return p_TopLeft; }
            set
            { p_TopLeft = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int TopRight
        {
            get { return p_TopRight; }
            set
            { p_TopRight = value; }
        }

        [RefreshProperties (RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int BottomLeft
        {
            get { return p_BottomLeft; }
            set
            { p_BottomLeft = value; }
        }

        [RefreshProperties(RefreshProperties.All)]
        [NotifyParentProperty(true)]
        public int BottomRight
        {
            get { return p_BottomRight; }
            set
            { p_BottomRight = value; }
        }

        /// <summary>
        /// Joins the four values with commas in top-left, top-right, bottom-left, bottom-right
        /// order, e.g. new Corners(4, 4, 0, 0) gives "4,4,0,0".
        /// </summary>
        public override string ToString()
        {
            return this.TopLeft.ToString () + "," +
                this.TopRight.ToString () + "," +
                this.BottomLeft.ToString () + "," +
                this.BottomRight.ToString ();
        }
    }
}
