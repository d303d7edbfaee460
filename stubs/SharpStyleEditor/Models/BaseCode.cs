// Small stand-in for the SharpStyleEditor style library, written for SharpCrossSection.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharpStyleEditor.Models
{
    /// <summary>
    /// One entry of a style file: how an interval or polygon is drawn. Style files are JSON lists
    /// of these written with TypeNameHandling.All, so this class and its subclasses hold only
    /// primitives, strings, enums and Color.
    /// </summary>
    [Serializable]
    public abstract class BaseCode
    {
        /// <summary>How a code is drawn. The names and their order are stored in section files.</summary>
        public enum IntervalType
        {
            NoLithiology,
            LithologyWithText,
            Graphic,
            GraphicBackground,
            PatternBrush,
            Column,
            Square,
            Bar,
            Triangle,
            Text
        }

        private const int PatternTileSize = 8;

        public IntervalType Type { get; set; }

        /// <summary>The code's main colour, used by every brush and by MemoryImage.</summary>
        public Color Color { get; set; } = Color.Gray;

        /// <summary>Second colour behind the hatch and pattern brushes.</summary>
        public Color BackColor { get; set; } = Color.White;

        /// <summary>Hatch used by HatchBrush.</summary>
        public HatchStyle Hatch { get; set; } = HatchStyle.DiagonalCross;

        public string Label { get; set; }

        /// <summary>
        /// A width x height bitmap filled with Color, with Label centred on it in black or white,
        /// whichever stands out more.
        /// </summary>
        public Image MemoryImage(int width, int height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentOutOfRangeException(width <= 0 ? nameof(width) : nameof(height), "Image size must be positive.");

            var bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color);
                if (!string.IsNullOrEmpty(Label))
                {
                    Color textColor = Color.GetBrightness() < 0.5f ? Color.White : Color.Black;
                    float fontSize = Math.Max(1f, Math.Min(height / 4f, 12f));
                    using (var font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
                    using (var brush = new SolidBrush(textColor))
                    using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    {
                        g.DrawString(Label, font, brush, new RectangleF(0, 0, width, height), format);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>A hatch of Hatch in Color over BackColor.</summary>
        public Brush HatchBrush()
        {
            return new HatchBrush(Hatch, Color, BackColor);
        }

        public Brush SolidBrush()
        {
            return new SolidBrush(Color);
        }

        /// <summary>
        /// A texture of small tiles, each BackColor with a dot and a diagonal stroke in Color.
        /// </summary>
        public Brush PatternBrush()
        {
            using (var tile = new Bitmap(PatternTileSize, PatternTileSize))
            {
                using (Graphics g = Graphics.FromImage(tile))
                using (var brush = new SolidBrush(Color))
                using (var pen = new Pen(Color))
                {
                    g.Clear(BackColor);
                    g.FillRectangle(brush, 1, 1, 2, 2);
                    g.DrawLine(pen, 4, PatternTileSize - 1, PatternTileSize - 1, 4);
                }
                // The brush keeps its own copy of the tile, so the tile can be disposed here.
                return new TextureBrush(tile, WrapMode.Tile);
            }
        }

        /// <summary>The label; the drawing toolbar stores this as the symbol name.</summary>
        public override string ToString()
        {
            return Label ?? string.Empty;
        }
    }
}
