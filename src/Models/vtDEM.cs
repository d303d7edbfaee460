using Triangulator.Geometry;

namespace SharpCrossSection.Models
{
    /// <summary>
    /// One triangle of the ground model with its mean elevation.
    /// </summary>
    public class vtDEM
    {
        public Point<float> p1 { get; set; }
        public Point<float> p2 { get; set; }
        public Point<float> p3 { get; set; }
        public float Elevation { get; set; }
        public string WellKnownText { get; set; }
    }
}
