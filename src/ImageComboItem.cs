using System;
using System.Drawing;

namespace DrasaNix
{
    /// <summary>
    /// An item of the ComboBox: its text, its key and an optional image.
    /// </summary>
    [Serializable]
    public class ImageComboItem
    {
        private string _item = string.Empty;
        private string _key = string.Empty;
        private Image _image;

        public string Item
        {
            get { return _item; }
            set { _item = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public override string ToString()
        {
            return _item;
        }
    }
}
