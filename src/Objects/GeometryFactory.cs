/*
 * Provides the point-in-polygon test used to hit-test drawing objects against a selection
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SharpCrossSection.Objects
{
    public static class GeometryFactory
    {
        /// <summary>
        /// Even-odd ray casting: each edge from j to i that straddles testPoint.Y flips the result
        /// when its crossing X lies left of the point. The strict/non-strict Y pair counts a shared
        /// vertex once and skips horizontal edges, so the divisor is never zero.
        /// </summary>
        public static bool IsPointInPolygon4(PointF[] polygon, PointF testPoint)
        {
            bool result = false;
            int j = polygon.Count() - 1;
            for (int i = 0; i < polygon.Count(); i++)
            {
                if (polygon[i].Y < testPoint.Y && polygon[j].Y >= testPoint.Y || polygon[j].Y < testPoint.Y && polygon[i].Y >= testPoint.Y)
                {
                    if (polygon[i].X + (testPoint.Y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) * (polygon[j].X - polygon[i].X) < testPoint.X)
                    {
                        result = !result;
                    }
                }
                j = i;
            }
            return result;
        }
    }

}
