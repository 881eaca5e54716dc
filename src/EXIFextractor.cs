/*
 * Looks up a few named EXIF tags in a System.Drawing image and converts the item's value to text
 * according to its EXIF type code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace CameraConnect
{
    /// <summary>
    /// Reads EXIF tags of an image by name, e.g. exif["Orientation"] gives "1" to "8".
    /// </summary>
    public class EXIFextractor
    {
        /// <summary>
        /// EXIF type codes: 2 is a NUL-terminated ASCII string, 3 an unsigned 16-bit integer and 4
        /// an unsigned 32-bit integer.
        /// </summary>
        private const short TYPE_ASCII = 2;
        private const short TYPE_SHORT = 3;
        private const short TYPE_LONG = 4;
        private static readonly Dictionary<string, int> tagIds = new Dictionary<string, int>
        {
            { "Make", 0x010F },
            { "Model", 0x0110 },
            { "Orientation", 0x0112 },
            { "DateTime", 0x0132 },
        };
        private Image image;

        public EXIFextractor(Image image)
        {
            this.image = image;
        }

        /// <summary>The tag's value as a string, null when the image has none.</summary>
        public object this[string name]
        {
            get
            {
                int id;
                // A name outside tagIds, or a tag the image lacks, gives null before
                // GetPropertyItem is called.
                if (!tagIds.TryGetValue(name, out id) || Array.IndexOf(image.PropertyIdList, id) < 0)
                    return null;
                PropertyItem item = image.GetPropertyItem(id);
                switch (item.Type)
                {
                    case TYPE_ASCII:
                        return Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
                    case TYPE_SHORT:
                        // BitConverter reads in the machine's byte order and takes only the first
                        // value of the item.
                        return BitConverter.ToUInt16(item.Value, 0).ToString();
                    case TYPE_LONG:
                        return BitConverter.ToUInt32(item.Value, 0).ToString();
                    default:
                        // Other types come back as dash-separated hex bytes, such as "01-00".
                        return BitConverter.ToString(item.Value);
                }
            }
        }
    }
}
