// Small stand-in for the "Triangulator" library, written for SharpCrossSection.
namespace Triangulator.Geometry
{
    /// <summary>A 2D point carrying a value of type T (for example an elevation).</summary>
    public class Point<T>
    {
        public Point(double x, double y, T attribute)
        {
            X = x;
            Y = y;
            Attribute = attribute;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public T Attribute { get; set; }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Attribute + ")";
        }
    }
}
