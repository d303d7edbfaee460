/*
 * Supplies toolbar images. Every property calls Blank on each read, so each read returns a new 24
 * by 24 bitmap cleared to Gainsboro. The caller owns that bitmap and may dispose of it without
 * affecting any other image.
 */
using System.Drawing;

namespace SharpCrossSection
{
    /// <summary>
    /// Toolbar images. The art is missing, so each image is a blank placeholder: a plain light
    /// square the size of a toolbar button image.
    /// </summary>
    internal static class ResourceIcon
    {
        /// <summary>
        /// The Graphics is disposed before the bitmap is returned, so drawing on it is finished.
        /// The bitmap itself stays undisposed for the caller.
        /// </summary>
        private static Bitmap Blank()
        {
            Bitmap bitmap = new Bitmap(24, 24);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.Gainsboro);
            return bitmap;
        }

        /// <summary>
        /// Reading the same property twice gives two distinct Bitmap objects with equal pixels,
        /// never a shared instance.
        /// </summary>
        internal static Bitmap redraw => Blank();
        internal static Bitmap zoom_extent => Blank();
        internal static Bitmap earth => Blank();
        internal static Bitmap back => Blank();
        internal static Bitmap forward => Blank();
        internal static Bitmap top => Blank();
        internal static Bitmap bottom => Blank();
        internal static Bitmap line => Blank();
        internal static Bitmap plugin => Blank();
        internal static Bitmap cursor => Blank();
        internal static Bitmap layers => Blank();
        internal static Bitmap point_create => Blank();
        internal static Bitmap line_create => Blank();
        internal static Bitmap polygon_create => Blank();
        internal static Bitmap select_icon => Blank();
        internal static Bitmap style => Blank();
        internal static Bitmap shape_square_edit => Blank();
        internal static Bitmap shape_square_delete => Blank();
        internal static Bitmap shape_move_back => Blank();
        internal static Bitmap shape_move_front => Blank();
        internal static Bitmap save => Blank();
        internal static Bitmap printer_print => Blank();
        internal static Bitmap _params => Blank();
        internal static Bitmap Folder => Blank();
        internal static Bitmap Image => Blank();
        internal static Bitmap Import => Blank();
        internal static Bitmap contour_32 => Blank();
    }
}
