// Small stand-in for the "Triangulator" library, written for SharpCrossSection.
namespace Triangulator.Geometry
{
    /// <summary>A triangle given by three indexes into the point list that was triangulated.</summary>
    public class Triangle
    {
        public Triangle(int point1, int point2, int point3)
        {
            p1 = point1;
            p2 = point2;
            p3 = point3;
        }

        public int p1 { get; set; }

        public int p2 { get; set; }

        public int p3 { get; set; }

        public override string ToString()
        {
            return "(" + p1 + ", " + p2 + ", " + p3 + ")";
        }
    }
}
