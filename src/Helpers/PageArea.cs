using System.Drawing;
using System.Drawing.Printing;

namespace SharpCrossSection.Helpers
{
    public static class PageArea
    {
        /// <summary>
        /// The printable area in hundredths of an inch, or the paper size where the platform
        /// leaves it empty (Mono always does), so the page is never 0 x 0. Like PrintableArea,
        /// it is not turned for landscape.
        /// </summary>
        public static RectangleF PrintableOrPaperArea(this PageSettings settings)
        {
            RectangleF area = settings.PrintableArea;
            if (area.Width <= 0 || area.Height <= 0)
                area = new RectangleF(0, 0, settings.PaperSize.Width, settings.PaperSize.Height);
            return area;
        }
    }
}
