using System.Drawing;

namespace SharpCrossSection.Models
{
    /// <summary>
    /// One mouse position on the section in every frame the drawing needs. Fields, not
    /// properties, so callers can write the X and Y of a coordinate one by one.
    /// </summary>
    public class MouseInfo
    {
        /// <summary>Map coordinate.</summary>
        public PointF _coordinate;
        /// <summary>X is the distance along the section.</summary>
        public PointF _realcoordinate;
        /// <summary>Elevation.</summary>
        public float _z;
        /// <summary>Screen point.</summary>
        public PointF _pixel;

        /// <summary>
        /// All members are value types, so the copy is independent of this instance.
        /// </summary>
        public MouseInfo Clone()
        {
            return (MouseInfo)MemberwiseClone();
        }
    }
}
