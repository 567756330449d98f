/*
 * Every image and icon the administrator asks for is built in code as a blank object. Bitmaps come
 * from Image, and icons from Icon, which writes one 16x16 32-bit .ico into memory on first use and
 * then loads a new Icon from those bytes on each read. The nested FormMain resource manager
 * answers the form designer's lookups by name with the same two helpers. Designer-loaded images
 * and the static properties therefore come from one source and behave alike.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace Welnetix.Administrator.Properties
{
    /// <summary>
    /// The images and icons of the administrator. The art is not available, so each is a blank
    /// placeholder made in code. Every read returns a new object, as a generated resource class
    /// does, because callers change (MakeTransparent) and dispose what they get.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the first Icon call fills it; after that every icon property reads from these
        /// same bytes.
        /// </summary>
        private static byte[] _iconBytes;

        /// <summary>
        /// Defaults to 16x16, the size of the menu and toolbar images; each call hands the caller a
        /// bitmap of its own to change or dispose.
        /// </summary>
        private static Bitmap Image(int width = 16, int height = 16)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// A blank 16x16 icon; the .ico bytes are built once and kept.
        /// </summary>
        private static Icon Icon()
        {
            if (_iconBytes == null)
            {
                var stream = new MemoryStream();
                var w = new BinaryWriter(stream);
                // ICONDIR, one ICONDIRENTRY, then a 32-bit BITMAPINFOHEADER (double height), the
                // pixels and the AND mask.
                w.Write((short)0); w.Write((short)1); w.Write((short)1);
                // ICONDIRENTRY: width 16, height 16, no palette, reserved byte.
                w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
                // Image size is 40 + 1024 + 64 = 1128 bytes (header, 16x16 pixels at 4 bytes,
                // mask); its offset 22 is the 6-byte ICONDIR plus the 16-byte entry.
                w.Write((short)1); w.Write((short)32); w.Write(40 + 16 * 16 * 4 + 16 * 4); w.Write(22);
                w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
                w.Write(0); w.Write(16 * 16 * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                w.Write(new byte[16 * 16 * 4]);
                // AND mask: 16 rows of 16 bits, each row padded to 4 bytes.
                w.Write(new byte[16 * 4]);
                w.Flush();
                _iconBytes = stream.ToArray();
            }
            // A fresh stream over the cached bytes per call, so each caller gets a distinct Icon
            // while the .ico is built only once.
            return new Icon(new MemoryStream(_iconBytes));
        }

        /// <summary>
        /// The objects WelnetixFormMain.Designer.cs reads by name: its icon and its menu and tool
        /// images.
        /// </summary>
        internal class FormMain : ComponentResourceManager
        {
            public override object GetObject(string name)
            {
                // Only "$this.Icon" yields an icon; every other name, the menu and tool images
                // alike, gets a 16x16 bitmap.
                return name == "$this.Icon" ? (object)Icon() : Image();
            }
        }

        /// <summary>
        /// The one image not 16x16; the 600x60 size sets the banner's layout.
        /// </summary>
        public static Bitmap WizardBanner { get { return Image(600, 60); } }
        public static Bitmap arrowLeft { get { return Image(); } }
        public static Bitmap arrowRight { get { return Image(); } }
        public static Bitmap blank { get { return Image(); } }
        public static Bitmap bullet { get { return Image(); } }
        public static Bitmap check { get { return Image(); } }
        public static Bitmap checkmark { get { return Image(); } }
        public static Bitmap circle { get { return Image(); } }
        public static Bitmap close { get { return Image(); } }
        public static Bitmap closecur { get { return Image(); } }
        public static Bitmap copy { get { return Image(); } }
        public static Bitmap cut { get { return Image(); } }
        public static Bitmap database { get { return Image(); } }
        public static Bitmap defIcon { get { return Image(); } }
        public static Bitmap delete { get { return Image(); } }
        public static Bitmap edit { get { return Image(); } }
        public static Bitmap envProgress { get { return Image(); } }
        public static Bitmap environment { get { return Image(); } }
        public static Bitmap envoffline { get { return Image(); } }
        public static Bitmap error { get { return Image(); } }
        public static Bitmap explorerCollapse { get { return Image(); } }
        public static Bitmap explorerExpand { get { return Image(); } }
        public static Bitmap folder { get { return Image(); } }
        public static Bitmap format { get { return Image(); } }
        public static Bitmap host { get { return Image(); } }
        public static Bitmap hostoffline { get { return Image(); } }
        public static Bitmap minus { get { return Image(); } }
        public static Bitmap paste { get { return Image(); } }
        public static Bitmap plus { get { return Image(); } }
        public static Bitmap progress { get { return Image(); } }
        public static Bitmap query { get { return Image(); } }
        public static Bitmap queryoffline { get { return Image(); } }
        public static Bitmap save { get { return Image(); } }
        public static Bitmap selectAll { get { return Image(); } }
        public static Bitmap table { get { return Image(); } }
        public static Bitmap welnetix_logo { get { return Image(); } }
        /// <summary>
        /// All six icons share the cached .ico bytes, each read making a new Icon.
        /// </summary>
        public static Icon envicon { get { return Icon(); } }
        public static Icon hosticon { get { return Icon(); } }
        public static Icon queryicon { get { return Icon(); } }
        public static Icon schema { get { return Icon(); } }
        public static Icon welcome { get { return Icon(); } }
        public static Icon odxnet { get { return Icon(); } }
    }
}
