using System;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// A line of the drop-down list, filled with BackColour, that is never selected.
    /// </summary>
    [Serializable]
    public class SeparatorItem : ImageComboItem
    {
        private Color _backColour;

        public Color BackColour
        {
            get { return _backColour; }
            set { _backColour = value; }
        }
    }
}
