// Small stand-in for the "ArcShapeFile" library, written for SharpCrossSection.
using System.Collections;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace ArcShapeFile
{
    /// <summary>One vertex of a shape.</summary>
    public class Vertice
    {
        public double X_Cord { get; set; }

        public double Y_Cord { get; set; }

        internal double? Z { get; set; }

        internal double? M { get; set; }
    }

    /// <summary>
    /// One ring or line of a shape, as inclusive indexes into <see cref="ShapeFile.Vertices"/>.
    /// </summary>
    public class Part
    {
        public int Begins { get; set; }

        public int Ends { get; set; }
    }

    /// <summary>
    /// The vertices of the current record: those read by <see cref="ShapeFile.MoveTo"/>, or those
    /// added for the next <see cref="ShapeFile.WriteShape"/>.
    /// </summary>
    public class VerticeCollection : IEnumerable<Vertice>
    {
        private readonly List<Vertice> _vertices = new List<Vertice>();

        public Vertice this[int index] => _vertices[index];

        /// <summary>Adds every coordinate of a WKT geometry, e.g. "POINT (x y)".</summary>
        public void Add(string wkt)
        {
            Geometry geometry = new WKTReader().Read(wkt);
            foreach (Coordinate c in geometry.Coordinates)
            {
                double z = c.Z;
                double m = c.M;
                Add(c.X, c.Y, double.IsNaN(m) ? (double?)null : m, double.IsNaN(z) ? (double?)null : z);
            }
        }

        public void Add(double x, double y)
        {
            Add(x, y, null, null);
        }

        public void Add(double x, double y, double? m, double? z)
        {
            _vertices.Add(new Vertice { X_Cord = x, Y_Cord = y, M = m, Z = z });
        }

        public IEnumerator<Vertice> GetEnumerator()
        {
            return _vertices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal int Count => _vertices.Count;

        internal void Clear()
        {
            _vertices.Clear();
        }
    }
}
