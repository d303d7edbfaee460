using System.Drawing;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// Writes each interval's code beside it along the hole.
    /// </summary>
    public class IntervalText : IntervalFile
    {
        public override void Draw(Graphics g, float angle)
        {
            if (!Visible)
                return;

            ForEachInterval(angle, (from, to, code) =>
                g.DrawString(code, Font, Brushes.Black, (from.X + to.X) / 2 + TextureWidth / 2f, (from.Y + to.Y) / 2));
        }

        /// <summary>
        /// Text intervals have no codes, so they add no legend entries.
        /// </summary>
        public override void DrawLegend(Graphics g, ref int top, ref int left, ref int bottom, ref int right, int startx, int starty)
        {
        }
    }
}
