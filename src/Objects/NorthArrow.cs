using System;
using System.Drawing;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;

namespace SharpCrossSection.Objects
{
    /// <summary>
    /// An arrow drawn in section coordinates at the clicked point, pointing to north as seen
    /// along the section: with the section running to the right at azimuth degrees from east,
    /// north lies 90 - azimuth degrees anticlockwise from the right.
    /// </summary>
    public class NorthArrow : SectionObject
    {
        public NorthArrow()
        {
            Size = new PointF(50, 50);
        }

        public void Render(Graphics g, float azimuth)
        {
            if (!ReadyToDrawing()) return;

            double angle = (90 - azimuth) * Numericfunctions.DEGREEStoRADIANS;
            // Section Y grows downward (it is the negated elevation), so "up" is -Y.
            PointF direction = new PointF((float)Math.Cos(angle), (float)-Math.Sin(angle));
            PointF side = new PointF(-direction.Y, direction.X);
            PointF tail = new PointF(Location._realcoordinate.X, Numericfunctions.Inverse(Location._z));
            PointF head = new PointF(tail.X + direction.X * Size.X, tail.Y + direction.Y * Size.X);
            float half = Size.Y / 4;
            PointF baseCenter = new PointF(head.X - direction.X * half * 2, head.Y - direction.Y * half * 2);

            using (Pen pen = new Pen(Color.Black, Size.Y / 25))
                g.DrawLine(pen, tail, baseCenter);
            g.FillPolygon(Brushes.Black, new[]
            {
                head,
                new PointF(baseCenter.X + side.X * half, baseCenter.Y + side.Y * half),
                new PointF(baseCenter.X - side.X * half, baseCenter.Y - side.Y * half)
            });
            g.DrawString("N", Font, Brushes.Black, head.X + direction.X * half, head.Y + direction.Y * half);
        }
    }
}
