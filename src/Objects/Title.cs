using System.Drawing;
using System.IO;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// The section's title block, drawn in pixels at the clicked point: the logo, then the caption
    /// with the author and date under it.
    /// </summary>
    public class Title : SectionObject
    {
        public string Caption { get; set; }
        public Font SubCaption { get; set; }
        public string Author { get; set; }
        public string Date { get; set; }
        /// <summary>Path of the logo image.</summary>
        public string FileName { get; set; }

        public void Draw(Graphics g)
        {
            if (!ReadyToDrawing()) return;

            float x = Location._pixel.X;
            float y = Location._pixel.Y;
            if (File.Exists(FileName))
            {
                using (Image logo = Image.FromFile(FileName))
                    g.DrawImage(logo, x, y, 48, 48);
                x += 52;
            }
            g.DrawString(Caption, Font, Brushes.Black, x, y);
            y += g.MeasureString(Caption, Font).Height;
            g.DrawString(Author, SubCaption, Brushes.Black, x, y);
            y += g.MeasureString(Author, SubCaption).Height;
            g.DrawString(Date, SubCaption, Brushes.Black, x, y);
        }
    }
}
