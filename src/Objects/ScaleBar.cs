using System.Drawing;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// A bar of alternating black and white segments, drawn in section coordinates from the
    /// clicked point along the section.
    /// </summary>
    public class ScaleBar : SectionObject
    {
        public Region StartArea { get; set; }
        /// <summary>Ground metres a segment.</summary>
        public float Meter { get; set; } = 50;
        /// <summary>Number of segments.</summary>
        public int Number { get; set; } = 1;

        /// <summary>
        /// scaleX is pixels per metre; the bar is 5 pixels high at any scale.
        /// </summary>
        public void Render(Graphics g, float azimuth, float scaleX)
        {
            if (!ReadyToDrawing()) return;

            float x = Location._realcoordinate.X;
            float y = Numericfunctions.Inverse(Location._z);
            float height = 5 / scaleX;
            using (Pen outline = new Pen(Color.Black, 1 / scaleX))
                for (int i = 0; i < Number; i++)
                {
                    g.FillRectangle(i % 2 == 0 ? Brushes.Black : Brushes.White, x + i * Meter, y, Meter, height);
                    g.DrawRectangle(outline, x + i * Meter, y, Meter, height);
                }
            for (int i = 0; i <= Number; i++)
                g.DrawString((i * Meter).ToString(), Font, Brushes.Black, x + i * Meter, y + height);
        }
    }
}
