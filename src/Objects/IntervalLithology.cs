/*
 * Fills one shape per lithology interval, with the shape chosen by Type and the brush made from
 * the matching LithologyCode; the legend column uses the same brush choice. ForEachInterval
 * supplies each interval's two end points and its code. An interval whose code matches no Label is
 * left undrawn, and SingleColor replaces every code's fill with one colour.
 */
using System.Drawing;
using System.Linq;
using SharpStyleEditor.Models;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// Draws lithology intervals along each hole as bars, squares or triangles (Type), filled with
    /// the fill of the LithologyCode whose Label equals the interval's code.
    /// </summary>
    public class IntervalLithology : IntervalFile
    {
        public override void Draw(Graphics g, float angle)
        {
            if (!Visible || LithologyCodes == null)
                return;

            // TextureWidth sets the shape size: bars are that wide, squares are that wide on each
            // side, and triangles are that wide at the base.
            float half = TextureWidth / 2f;
            ForEachInterval(angle, (from, to, code) =>
            {
                LithologyCode lithology = LithologyCodes.OfType<LithologyCode>().FirstOrDefault(m => m.Label == code);
                if (lithology == null)
                    return;

                PointF middle = new PointF((from.X + to.X) / 2, (from.Y + to.Y) / 2);
                PointF[] shape;
                // Example with TextureWidth 10, from (100, 20) and to (100, 40): the default bar
                // spans x 95 to 105 and y 20 to 40. A Square centred at (100, 30) spans 95 to 105
                // and 25 to 35. A Triangle has its apex at (100, 25) and its base from 95 to 105
                // at y 35.
                switch (Type)
                {
                    case "Square":
                        shape = new[] { new PointF(middle.X - half, middle.Y - half), new PointF(middle.X + half, middle.Y - half),
                            new PointF(middle.X + half, middle.Y + half), new PointF(middle.X - half, middle.Y + half) };
                        break;
                    case "Triangle":
                        shape = new[] { new PointF(middle.X, middle.Y - half), new PointF(middle.X + half, middle.Y + half),
                            new PointF(middle.X - half, middle.Y + half) };
                        break;
                    default:
                        shape = new[] { new PointF(from.X - half, from.Y), new PointF(from.X + half, from.Y),
                            new PointF(to.X + half, to.Y), new PointF(to.X - half, to.Y) };
                        break;
                }
                // Each brush is disposed right after its polygon is filled, so one brush exists
                // per interval at a time.
                using (Brush fill = Fill(lithology))
                    g.FillPolygon(fill, shape);
            });
        }

        /// <summary>
        /// SingleColor paints every code in Single; otherwise the code's own fill by its type.
        /// </summary>
        private Brush Fill(LithologyCode code)
        {
            if (SingleColor)
                return new SolidBrush(Single);
            switch (code.Type)
            {
                case BaseCode.IntervalType.LithologyWithText:
                    return new TextureBrush(code.MemoryImage(50, 50));
                case BaseCode.IntervalType.Graphic:
                    return code.HatchBrush();
                case BaseCode.IntervalType.PatternBrush:
                    return code.PatternBrush();
                default:
                    return code.SolidBrush();
            }
        }

        public override void DrawLegend(Graphics g, ref int top, ref int left, ref int bottom, ref int right, int startx, int starty)
        {
            if (!Visible || LithologyCodes == null)
                return;

            var codes = LithologyCodes.OfType<LithologyCode>().ToList();
            if (codes.Count == 0)
                return;

            DrawLegendColumn(g, "Lithology", codes, Fill, ref top, ref left, ref bottom, ref right, starty);
        }
    }
}
