/*
 * Holds the application's shared bitmaps, each loaded once from the project resources into a
 * static field with one background colour made transparent. Four images (closecur, delete and the
 * two explorer images) key out black and every other one keys out white. Icon resources are
 * converted to bitmaps first. Because MakeTransparent alters and returns the bitmap it is given,
 * each field holds the very object the resource property or ToBitmap produced. A helper paints a
 * vertical gradient onto a button as its image.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    public static class WelnetixResources
    {
        /// <summary>
        /// Static initializers run in textual order when the class is first used, so an exception
        /// while loading any resource surfaces as a TypeInitializationException at that first use.
        /// </summary>
        public static Bitmap arrowLeft = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.arrowLeft, Color.White);
        public static Bitmap arrowRight = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.arrowRight, Color.White);
        public static Bitmap check = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.check, Color.White);
        public static Bitmap circle = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.circle, Color.White);
        public static Bitmap close = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.close, Color.White);
        public static Bitmap closecur = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.closecur, Color.Black);
        public static Bitmap delete = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.delete, Color.Black);
        public static Bitmap minus = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.minus, Color.White);
        public static Bitmap plus = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.plus, Color.White);
        public static Bitmap checkmark = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.checkmark, Color.White);
        public static Bitmap error = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.error, Color.White);
        public static Bitmap explorerCollapse = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.explorerCollapse, Color.Black);
        public static Bitmap explorerExpand = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.explorerExpand, Color.Black);
        public static Bitmap host = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.host, Color.White);
        public static Bitmap hostOffline = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.hostoffline, Color.White);
        public static Bitmap folder = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.folder, Color.White);
        public static Bitmap environment = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.environment, Color.White);
        public static Bitmap envOffline = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.envoffline, Color.White);
        public static Bitmap database = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.database, Color.White);
        public static Bitmap table = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.table, Color.White);
        /// <summary>
        /// ToBitmap produces a new Bitmap from the icon, which can then go through the same
        /// MakeTransparent step as the plain bitmaps.
        /// </summary>
        public static Bitmap hosticon = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.hosticon.ToBitmap(), Color.White);
        public static Bitmap queryicon = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.queryicon.ToBitmap(), Color.White);
        public static Bitmap envicon = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.envicon.ToBitmap(), Color.White);
        public static Bitmap bullet = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.bullet, Color.White);
        public static Bitmap welnetixLogo = MakeTransparent(global::Welnetix.Administrator.Properties.Resources.welnetix_logo, Color.White);

        /// <summary>
        /// Fills a bitmap sized to the button with a top-to-bottom blend from color1 to color2 and
        /// assigns it to Image, so the gradient is drawn as the button image rather than its
        /// BackColor. The size is taken once, so a later resize of the button leaves the image at
        /// the old size.
        /// </summary>
        public static void SetButtonBackgroundColor(Button button, Color color1, Color color2)
        {
            Bitmap image = new Bitmap(button.Width, button.Height);
            // The Graphics and brush are disposed here, but the bitmap is not, because the button
            // keeps using it.
            using (Graphics g = Graphics.FromImage(image))
            {
                Rectangle rc = new Rectangle(0, 0, image.Width, image.Height);
                using (LinearGradientBrush brush = new LinearGradientBrush(rc, color1, color2, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, rc);
                }
            }
            button.Image = image;
        }

        /// <summary>
        /// Changes the bitmap in place so every pixel of the given colour becomes transparent, and
        /// returns the same instance for use in the field initializers.
        /// </summary>
        private static Bitmap MakeTransparent(Bitmap bm, Color color)
        {
            bm.MakeTransparent(color);
            return bm;
        }

    }
}
