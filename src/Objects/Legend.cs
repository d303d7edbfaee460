using System.Drawing;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// The legend frame, drawn in pixels at the clicked point; the interval files draw their
    /// entries under its caption.
    /// </summary>
    public class Legend : SectionObject
    {
        public string Title { get; set; } = "LEGEND";
        public bool Border { get; set; }
        /// <summary>Border width.</summary>
        public int Width { get; set; } = 1;
        /// <summary>Border colour.</summary>
        public Color Color { get; set; }
        public Color Background { get; set; }

        public Legend()
        {
            Size = new PointF(50, 50);
        }

        public void Draw(Graphics g)
        {
            if (!ReadyToDrawing()) return;

            RectangleF box = new RectangleF(Location._pixel.X, Location._pixel.Y, Size.X, Size.Y);
            using (SolidBrush background = new SolidBrush(Background))
                g.FillRectangle(background, box);
            if (Border)
                using (Pen border = new Pen(Color, Width))
                    g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
            g.DrawString(Title, Font, Brushes.Black, box.X, box.Y);
        }

        public SizeF GetCaptionSize(Graphics g)
        {
            return g.MeasureString(Title, Font);
        }
    }
}
